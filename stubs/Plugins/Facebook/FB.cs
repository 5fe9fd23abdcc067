// Stand-in for the Facebook SDK for Unity: one local account stands for the player's. Init calls back at once, and
// nobody is signed in until the login dialog (LogInWithReadPermissions) signs that account in; it stays signed in, as
// the SDK keeps its token on the device (here in PlayerPrefs), until LogOut. For it the Graph API answers: "/me" (or its id) its id and name,
// its app requests none, its friends to invite none, its friends the game's emulated social friend list
// (Resources/SocialNetworks/EmulatedSocialFriendList, which the game's own editor path answers); anything else
// (pictures) and every request while nobody is signed in answer with an error. The invite dialogs answer cancelled.
// The older SDK's calls answer that Facebook is not available.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IFacebookCallbackHandler { }

    public interface IFacebookLogger
    {
        void Log(string msg);
        void Info(string msg);
        void Warn(string msg);
        void Error(string msg);
    }

    public static class FacebookLogger
    {
        public static IFacebookLogger Instance { get; set; }
    }

    public interface IAppInviteResult : IResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken
        {
            get { return FB.IsLoggedIn ? new AccessToken { UserId = FB.LocalUserId, TokenString = "local-facebook-token" } : null; }
        }
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
    }

    // The answer to a request: its text, an error, or a cancelled dialog.
    class Answer : ILoginResult, IGraphResult, IAppRequestResult, IAppInviteResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
        public string RawResult { get; set; }
        public AccessToken AccessToken { get { return AccessToken.CurrentAccessToken; } }
        public IList<object> ResultList { get { return null; } }
        public Texture2D Texture { get { return null; } }
        public string RequestID { get { return null; } }
        public IEnumerable<string> To { get { return null; } }
    }

    public static class FB
    {
        public const string LocalUserId = "local-facebook-user";
        const string LocalUserName = "Local Player";
        const string LoggedInKey = "FacebookStandInLoggedIn";

        public static bool IsLoggedIn { get { return PlayerPrefs.GetInt(LoggedInKey, 0) == 1; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            PlayerPrefs.SetInt(LoggedInKey, 1);
            if (callback != null) callback(new Answer { RawResult = "{\"user_id\":\"" + LocalUserId + "\"}" });
        }

        public static void LogOut() { PlayerPrefs.DeleteKey(LoggedInKey); }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            var answer = IsLoggedIn ? Graph(query.Replace("/" + LocalUserId, "/me")) : null;
            if (callback != null) callback(answer == null ? new Answer { Error = "Facebook is not available here" } : new Answer { RawResult = JsonSerializer.Serialize(answer) });
        }

        // What the Graph API answers at a path for the local account; null where it has nothing here (pictures).
        static object Graph(string path)
        {
            if (path == "/me")
                return new Dictionary<string, string> { { "id", LocalUserId }, { "name", LocalUserName } };
            if (path == "/me/apprequests" || path == "/me/invitable_friends")
                return new Dictionary<string, object[]> { { "data", new object[0] } };
            if (path == "/me/friends")
                return new Dictionary<string, object> { { "data", SocialNetworks.EmulatedSocialFriendList.Instance.users.Select(u => new Dictionary<string, string>
                    { { "id", u.id }, { "name", u.name }, { "gender", u.gender }, { "birthday", u.birthday }, { "location", u.location } }) } };
            return null;
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null,
            int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null) callback(new Answer { Cancelled = true });
        }

        // Its callback takes the older SDK's FBResult, which both generations of the game's Facebook code read.
        public static void GameGroupJoin(string id, FacebookDelegate callback = null)
        {
            if (callback != null) callback(new FBResult());
        }

        // The older SDK's login and logout.
        public static void Login(string scope = "", FacebookDelegate callback = null)
        {
            if (callback != null) callback(new FBResult());
        }

        public static void Logout() { }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                if (callback != null) callback(new Answer { Cancelled = true });
            }
        }
    }
}

// The older Facebook SDK's result, delegate and settings.
public class FBResult
{
    public string Error { get { return "Facebook is not available here"; } }
}

public delegate void FacebookDelegate(FBResult result);

public static class FBSettings
{
    public static string GetScope() { return ""; }
}
