// Stand-in for the Google Play Games plug-in and its Android GMS binding: one local account stands for the player's.
// Authenticate with the sign-in screen (not silent) signs it in, and it stays signed in, as the plug-in keeps it on the
// device (here in PlayerPrefs), until SignOut; a silent Authenticate signs nobody in (it answers whether the account is
// signed in), so at the game's start it finds nobody. For the signed-in account it answers its ids and a server auth
// code; with nobody signed in, no ids and that the service is missing.
using System;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        const string LocalUserId = "local-play-games-user";
        const string SignedInKey = "PlayGamesStandInSignedIn";

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback, bool silent)
        {
            if (!silent) PlayerPrefs.SetInt(SignedInKey, 1);
            if (callback != null) callback(IsAuthenticated());
        }

        public bool IsAuthenticated() { return PlayerPrefs.GetInt(SignedInKey, 0) == 1; }

        public string GetUserId() { return IsAuthenticated() ? LocalUserId : null; }

        public string GetLocalUserId() { return IsAuthenticated() ? LocalUserId : null; }

        public void GetServerAuthCode(Action<BasicApi.CommonStatusCodes, string> callback)
        {
            if (callback == null) return;
            if (IsAuthenticated()) callback(BasicApi.CommonStatusCodes.Success, "local-play-games-auth-code");
            else callback(BasicApi.CommonStatusCodes.ServiceMissing, null);
        }

        public void SignOut() { PlayerPrefs.DeleteKey(SignedInKey); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
        SuccessCached = -1,
        Success = 0,
        ServiceMissing = 1
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
}
