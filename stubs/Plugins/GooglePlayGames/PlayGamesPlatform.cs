// Stand-in for the Google Play Games plug-in and its Android GMS binding: Play Games is not available here, so
// sign-in fails, nobody is signed in and requests answer that the service is missing.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void Authenticate(Action<bool> callback, bool silent)
        {
            if (callback != null) callback(false);
        }

        public bool IsAuthenticated() { return false; }

        public string GetUserId() { return null; }

        public string GetLocalUserId() { return null; }

        public void GetServerAuthCode(Action<BasicApi.CommonStatusCodes, string> callback)
        {
            if (callback != null) callback(BasicApi.CommonStatusCodes.ServiceMissing, null);
        }

        public void SignOut() { }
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
