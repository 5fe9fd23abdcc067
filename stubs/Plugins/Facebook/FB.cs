// Stand-in for the Facebook SDK for Unity: Facebook cannot be reached here. Init calls back at once, nobody is
// ever logged in, and every request answers through its callback with an error.
using System;
using System.Collections.Generic;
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
        public static AccessToken CurrentAccessToken { get { return null; } }
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
    }

    // The answer to every request: the service is not available.
    class UnavailableResult : ILoginResult, IGraphResult, IAppRequestResult, IAppInviteResult
    {
        public string Error { get { return "Facebook is not available here"; } }
        public bool Cancelled { get { return false; } }
        public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
        public string RawResult { get { return null; } }
        public AccessToken AccessToken { get { return null; } }
        public IList<object> ResultList { get { return null; } }
        public Texture2D Texture { get { return null; } }
        public string RequestID { get { return null; } }
        public IEnumerable<string> To { get { return null; } }
    }

    public static class FB
    {
        public static bool IsLoggedIn { get { return false; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            if (onInitComplete != null) onInitComplete();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (callback != null) callback(new UnavailableResult());
        }

        public static void LogOut() { }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            if (callback != null) callback(new UnavailableResult());
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null,
            int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            if (callback != null) callback(new UnavailableResult());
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
                if (callback != null) callback(new UnavailableResult());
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
