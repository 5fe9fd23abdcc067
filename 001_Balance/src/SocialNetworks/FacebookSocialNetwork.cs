/*
 * Wraps the Facebook Unity SDK behind ISocialNetwork: coroutines that poll a completion flag each
 * frame cover initialization and login, and callback methods issue Graph API calls and parse the
 * MiniJSON replies into UserInfo, AppRequest and SocialUserAvatar objects. The socialToken field
 * is the shared state. Init restores it from an existing SDK session, Login builds it only after
 * the user's app requests load, and Logout clears it. IsLoggedIn, UserId, GetSocialToken and the
 * "me" path choice all read it. Init must finish before Login or any Graph call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Facebook;
using Facebook.Unity;
using Facebook.MiniJSON;

namespace SocialNetworks
{
    public class FacebookSocialNetwork : MonoBehaviour, ISocialNetwork
    {
        /// <summary>
        /// Null means logged out as far as this class is concerned, even if the SDK still holds a
        /// session. Only Init and Login assign it, and only Logout clears it.
        /// </summary>
        private SocialToken socialToken;

        public SocialNetworkType SocialNetworkType
        {
            get { return SocialNetworkType.Facebook; }
        }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Both conditions are needed. An SDK session without a cached token (for example after a
        /// failed app-request fetch) counts as logged out, and so does a cached token whose SDK
        /// session has ended.
        /// </summary>
        public bool IsLoggedIn
        {
            get { return FB.IsLoggedIn && socialToken != null; }
        }

        public string UserId
        {
            get { return socialToken == null ? null : socialToken.userId; }
        }

        /// <summary>
        /// Repeat calls return at once with success set. On the first call, success is set true
        /// once the init callback has fired; the init outcome itself does not change it.
        /// </summary>
        public IEnumerator Init(Ref<bool> success)
        {
            if (IsInitialized)
            {
                success.value = true;
                yield break;
            }
            // Installed before FB.Init so that the SDK's own log output is routed through
            // LogFacebook from the start.
            Facebook.Unity.FacebookLogger.Instance = new FacebookLogger();
            var completed = false;
            // ActivateApp runs inside the callback, so it only runs after the SDK has finished
            // initializing.
            FB.Init(() => { FB.ActivateApp(); completed = true; });
            while (!completed) yield return null;
            // A token restored here carries no requests list, unlike the one Login builds.
            if (FB.IsLoggedIn && AccessToken.CurrentAccessToken != null)
            {
                socialToken = new FacebookToken
                {
                    userId = AccessToken.CurrentAccessToken.UserId,
                    token = AccessToken.CurrentAccessToken.TokenString,
                };
            }
            success.value = true;
            IsInitialized = true;
        }

        public IEnumerator GetSocialToken(Ref<SocialToken> socialToken)
        {
            socialToken.value = this.socialToken;
            yield break;
        }

        /// <summary>
        /// success stays false unless a token ends up cached. When allowUI is false, no dialog is
        /// shown, and the method succeeds only if the SDK already holds a session and the
        /// app-request fetch works.
        /// </summary>
        public IEnumerator Login(Ref<bool> success, bool allowUI)
        {
            success.value = false;
            // The early return means socialToken is null from here on, so UserId is null when
            // RequestUserFriendRequests runs below.
            if (IsLoggedIn)
            {
                success.value = true;
                yield break;
            }

            var completed = false;
            if (allowUI)
            {
                var perms = new List<string>() { "user_friends" };
                // The callback's result is ignored. The FB.IsLoggedIn check after it decides the
                // outcome, so a cancelled dialog ends with success still false.
                FB.LogInWithReadPermissions(perms, r => completed = true);
                while (!completed) yield return null;
            }
            if (FB.IsLoggedIn)
            {
                completed = false;
                // Because UserId is null at this point, the id never matches it, and the request
                // goes to "/<id>/apprequests" rather than "/me/apprequests".
                RequestUserFriendRequests(AccessToken.CurrentAccessToken.UserId,
                    (reqSuccess, requests) =>
                    {
                        if (reqSuccess)
                        {
                            socialToken = new FacebookToken
                            {
                                userId = AccessToken.CurrentAccessToken.UserId,
                                token = AccessToken.CurrentAccessToken.TokenString,
                                requests = requests,
                            };
                            success.value = true;
                        }
                        else
                        {
                            // Also ends the SDK session, so a failed fetch leaves the SDK and
                            // IsLoggedIn agreeing that nobody is logged in.
                            Logout();
                        }
                        completed = true;
                    }
                );
                while (!completed) yield return null;
            }
        }

        /// <summary>
        /// Clears both the SDK session and the cached token, so IsLoggedIn and UserId both fall
        /// back to false and null.
        /// </summary>
        public void Logout()
        {
            FB.LogOut();
            socialToken = null;
        }
        
        /// <summary>
        /// Returns true when the response is usable: non-null, no error text, not cancelled, and a
        /// non-empty raw body. Each rejection logs its own message to the global log.
        /// </summary>
        protected bool CheckResponseError(IResult result)
        {
            if (result == null)
            {
                LogModule<LogModuleConfigs.Global>.e("Facebook::CheckResponseError: result is null");
                return false;
            }
            if (!string.IsNullOrEmpty(result.Error))
            {
                LogModule<LogModuleConfigs.Global>.e("Facebook::CheckResponseError: result error: " + result.Error);
                return false;
            }
            if (result.Cancelled)
            {
                LogModule<LogModuleConfigs.Global>.e("Facebook::CheckResponseError: canceled");
                return false;
            }
            if (string.IsNullOrEmpty(result.RawResult))
            {
                LogModule<LogModuleConfigs.Global>.e("Facebook::CheckResponseError: raw result is empty");
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// A missing key or a null value gives an empty string. A value that is present but not a
        /// string makes the cast throw InvalidCastException.
        /// </summary>
        string GetString(Dictionary<string, object> dictionary, string key)
        {
            object value;
            dictionary.TryGetValue(key, out value);
            return value != null ? (string) value : string.Empty;
        }

        /// <summary>
        /// Any failed check, a non-object JSON body or a missing "data" key gives (false, null). If
        /// "data" is not a list, the result is (true, empty list). Entries that are not objects are
        /// skipped.
        /// </summary>
        public void RequestFriendsList(Action<bool, List<UserInfo>> callback)
        {
            var query = new Dictionary<string, string>();
            query["fields"] = "id,name,birthday,gender,location";
            FB.API("/me/friends", HttpMethod.GET, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null);
                    return;
                }
                var jsonObject = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
                if (jsonObject == null || !jsonObject.ContainsKey("data"))
                {
                    callback(false, null);
                    return;
                }
                var users = new List<UserInfo>();
                var friendsList = jsonObject["data"] as List<object>;
                if (friendsList == null)
                {
                    callback(true, users);
                    return;
                }

                users = new List<UserInfo>();
                foreach (var friend in friendsList)
                {
                    var dict = friend as Dictionary<string, object>;
                    if (dict == null) continue;
                    var user = new UserInfo()
                    {
                        id = GetString(dict, "id"),
                        name = GetString(dict, "name"),
                        gender = GetString(dict, "gender"),
                        birthday = GetString(dict, "birthday"),
                        location = GetString(dict, "location"),
                    };
                    users.Add(user);
                }
                callback(true, users);
            }, query);
        }

        /// <summary>
        /// The response is not parsed. The list always holds one UserInfo whose id is the whole raw
        /// response body, so the caller must do the parsing.
        /// </summary>
        public void RequestFriendsToInviteList(Action<bool, List<UserInfo>> callback)
        {
            FB.API("/me/invitable_friends", HttpMethod.GET, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null);
                    return;
                }
                var users = new List<UserInfo>();

                users.Add(new UserInfo() { id = result.RawResult });

                callback(true, users);
            }, null);
        }

        /// <summary>
        /// A null result or no recipients reports (false, null, null). Otherwise the map uses each
        /// recipient id as both key and value, so a repeated id collapses into one entry, and the
        /// request id is passed as the second argument.
        /// </summary>
        public void ShowInviteFriendsDialog(string message, string[] excludeIds, Action<bool, string, Params> callback)
        {
            FB.AppRequest(message: message, excludeIds: excludeIds, data: null, title: null, callback: result =>
            {
                if (result == null || result.To == null)
                {
                    callback(false, null, null);
                    return;
                }
                var data = new Params() { map = new Dictionary<string, string>() };
                foreach (var to in result.To)
                {
                    data.map[to] = to;
                }
                callback(true, result.RequestID, data);
            });
        }

        /// <summary>
        /// A null or empty image link becomes a null Uri. A malformed link makes the Uri
        /// constructor throw before the dialog opens. On success the raw response is stored under
        /// the "response" key, and the request id is null.
        /// </summary>
        public void ShowInviteFriendsDialog(string appLink, string appImageLink, Action<bool, string, Params> callback)
        {
            FB.Mobile.AppInvite(new Uri(appLink), !string.IsNullOrEmpty(appImageLink) ? new Uri(appImageLink) : null, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null, null);
                    return;
                }
                var data = new Params() { map = new Dictionary<string, string>() };
                data.map["response"] = result.RawResult;
                callback(true, null, data);
            });
        }

        /// <summary>
        /// An id equal to UserId is sent as "/me", and any other id as "/&lt;id&gt;". A null id
        /// while no token is cached also equals UserId and so becomes "/me".
        /// </summary>
        public void RequestUserInfo(string id, Action<bool, UserInfo> callback)
        {
            var query = new Dictionary<string, string>();
            query["fields"] = "id,name,birthday,gender,location";

            FB.API("/" + (id != this.UserId ? id : "me"), HttpMethod.GET, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null);
                    return;
                }
                LogModule<LogModuleConfigs.Global>.d("RequestUserInfo: " + result.RawResult);
                // Only a non-object body fails here. Missing fields come through as empty strings
                // via GetString.
                var jsonObject = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
                if (jsonObject == null)
                {
                    callback(false, null);
                    return;
                }
                var user = new UserInfo()
                {
                    id = GetString(jsonObject, "id"),
                    name = GetString(jsonObject, "name"),
                    gender = GetString(jsonObject, "gender"),
                    birthday = GetString(jsonObject, "birthday"),
                    location = GetString(jsonObject, "location"),

                };
                callback(true, user);
            }, query);
        }

        /// <summary>
        /// For example, width 100, height 50 and thunbail true give the fields
        /// "picture.width(100).height(50).type(small)". The id is used as given, with no "me"
        /// mapping. The callback receives the response texture, and the raw body as the url.
        /// </summary>
        public void RequestUserPic(string id, int width, int height, bool thunbail, Action<bool, SocialUserAvatar> callback)
        {
            var query = new Dictionary<string, string>();
            query["fields"] = "picture.width(" + width + ").height(" + height + ").type(" + (thunbail ? "small" : "large") + ")";

            FB.API("/" + id + "/picture", HttpMethod.GET, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null);
                    return;
                }
                var user = new SocialUserAvatar()
                {
                    userId = id,
                    texture = result.Texture,
                    url = result.RawResult,
                };
                callback(true, user);
            }, query);
        }

        /// <summary>
        /// Uses the same "me" mapping and failure rules as RequestUserInfo and RequestFriendsList.
        /// Each object entry in "data" becomes an AppRequest, and non-object entries are skipped.
        /// </summary>
        public void RequestUserFriendRequests(string id, Action<bool, List<AppRequest>> callback)
        {

            FB.API("/" + (id != this.UserId ? id : "me") + "/apprequests", HttpMethod.GET, result =>
            {
                if (!CheckResponseError(result))
                {
                    callback(false, null);
                    return;
                }
                LogModule<LogModuleConfigs.Global>.d("RequestUserFriendRequests: raw result: " + result.RawResult);
                var jsonObject = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
                if (jsonObject == null || !jsonObject.ContainsKey("data"))
                {
                    callback(false, null);
                    return;
                }
                var requests = new List<AppRequest>();
                var requestsList = jsonObject["data"] as List<object>;
                if (requestsList == null)
                {
                    callback(true, requests);
                    return;
                }

                foreach (var request in requestsList)
                {
                    var dict = request as Dictionary<string, object>;
                    if (dict == null) continue;
                    var appRequest = new AppRequest();
                    appRequest.id = GetString(dict, "id");
                    // A missing "from" or "to" leaves the matching user id unset.
                    var fromUser = dict.ContainsKey("from") ? dict["from"] as Dictionary<string, object> : null;
                    if (fromUser != null)
                    {
                        appRequest.fromUserId = GetString(fromUser, "id");
                    }
                    var toUser = dict.ContainsKey("to") ? dict["to"] as Dictionary<string, object> : null;
                    if (toUser != null)
                    {
                        appRequest.toUserId = GetString(toUser, "id");
                    }
                    appRequest.message = GetString(dict, "message");
                    requests.Add(appRequest);
                }
                callback(true, requests);
            }, null);
        }


        public void RequestUserLikesGroup(string id, string groupId, Action<bool, bool> callback)
        {
        }

        public void SendAppRequestToUsers(List<UserInfo> users, string message, string picture, string name, string link, string description, Action<bool, List<UserInfo>> callback)
        {
        }

        public void PublishOpenGraphStory(string objectName, string objectType, string objectPicture, string objectTitle, string objectLink, string objectDescription, string actionType)
        {
        }

        public void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null,
            int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, Action<bool> callback = null)
        {
        }

        public void RequestReadPermissions(List<string> permissions, Action<bool> callback)
        {
        }

        public void RequestPublishPermissions(List<string> permissions, Action<bool> callback)
        {
        }


        public void SendFeedMessageToUser(string user_id, string message, string picture, string name, string link, string description, Action<bool> callback)
        {
        }

        public void ShowFeedMessageDialog(string user_id, string message, string picture, string name, string link, string description, Action<bool> callback)
        {
        }

        public void ShowDialog(string dialog, Params parameters, Action<bool, Params> callback)
        {
        }

        /// <summary>
        /// The callback may be null. Only the error text decides the outcome, since this path does
        /// not go through CheckResponseError, so cancellation and an empty body are not examined.
        /// </summary>
        public void JoinGroup(string groupId, Action<bool> callback)
        {
            FB.GameGroupJoin(groupId, r =>
            {
                if (callback != null)
                {
                    if (r.Error == null || r.Error == string.Empty)
                    {
                        callback(true);
                    }
                    else
                    {
                        callback(false);
                    }
                }
            });
        }

        public void PostOnTheWall(string id, string message, string imageUrl, string link, Action<bool> callback)
        {
            Debug.LogError("FBSocialNetwork hasn't PostOnTheWall method implementtion");
        }

        /// <summary>
        /// Maps the SDK's four log levels onto LogFacebook's d, i, w and e. Init installs an
        /// instance as the SDK logger.
        /// </summary>
        public class FacebookLogger : IFacebookLogger
        {
            public void Log(string msg)
            {
                LogFacebook.d(msg);
            }

            public void Info(string msg)
            {
                LogFacebook.i(msg);
            }

            public void Warn(string msg)
            {
                LogFacebook.w(msg);
            }

            public void Error(string msg)
            {
                LogFacebook.e(msg);
            }

            /// <summary>
            /// Inside FacebookLogger, the name Facebook resolves to this nested type rather than
            /// the SDK namespace, because the nested type is found first during lookup.
            /// </summary>
            public class Facebook : LogModuleConfig<Facebook>
            {
            }

            private class LogFacebook : LogModule<Facebook>
            {
            }
        }
    }
}
