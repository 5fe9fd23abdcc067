/*
 * Adapts the Google Play Games platform singleton to ISocialNetwork. Apart from IsInitialized, no
 * state is cached: IsLoggedIn and UserId query the platform each time. Init and Login both call
 * Authenticate and wait, polling a flag each frame until its callback fires; Init runs it
 * silently, and Login shows UI only when asked. GetSocialToken then fetches a server auth code and
 * packages it, together with the platform's user ids, into a GooglePlusToken. Results reach the
 * caller through Ref holders that are written inside the platform callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace SocialNetworks
{
    public class GooglePlusSocialNetwork : MonoBehaviour, ISocialNetwork
    {
        public SocialNetworkType SocialNetworkType
        {
            get { return SocialNetworkType.GooglePlus; }
        }

        public bool IsInitialized { get; private set; }

        public bool IsLoggedIn
        {
            get { return GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated(); }
        }

        public string UserId
        {
            get { return GooglePlayGames.PlayGamesPlatform.Instance.GetUserId(); }
        }

        /// <summary>
        /// The result of the silent sign-in is ignored, and success is set true regardless, so a
        /// player who is not signed in still counts as initialized. There is no early return, so
        /// each call authenticates again.
        /// </summary>
        public IEnumerator Init(Ref<bool> success)
        {
            var completed = false;
            GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(r => { completed = true; }, silent: true);
            while (!completed) yield return null;
            success.value = true;
            IsInitialized = true;
        }

        /// <summary>
        /// success is written only in the callback, with the platform's result. A false allowUI
        /// makes the attempt silent.
        /// </summary>
        public IEnumerator Login(Ref<bool> success, bool allowUI)
        {
            var completed = false;
            GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(r => { success.value = r; completed = true; }, silent: !allowUI);
            while (!completed) yield return null;
        }

        /// <summary>
        /// Success and SuccessCached both count as success. Any other status leaves a null token
        /// and logs the status. The user id and local user id are read when the callback runs, not
        /// when the call is made.
        /// </summary>
        public IEnumerator GetSocialToken(Ref<SocialToken> socialToken)
        {
            var completed = false;
            GooglePlayGames.PlayGamesPlatform.Instance.GetServerAuthCode((status, code) =>
            {
                if (status != GooglePlayGames.BasicApi.CommonStatusCodes.Success && status != GooglePlayGames.BasicApi.CommonStatusCodes.SuccessCached)
                {
                    socialToken.value = null;
                    Log.e("Failed to get server auth code, status: {0}", status);
                }
                else
                {
                    socialToken.value = new GooglePlusToken()
                    {
                        userId = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId(),
                        serverAuthCode = code,
                        localUserId = GooglePlayGames.PlayGamesPlatform.Instance.GetLocalUserId(),
                    };
                    Log.i("Server auth code get successful: {0}", code);
                }
                completed = true;
            });

            while (!completed) yield return null;
        }

        /// <summary>
        /// Only the platform needs signing out, because IsLoggedIn and UserId are read live and no
        /// token is kept here.
        /// </summary>
        public void Logout()
        {
            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        }

        public void RequestFriendsList(Action<bool, List<UserInfo>> callback)
        {
        }

        public void RequestFriendsToInviteList(Action<bool, List<UserInfo>> callback)
        {
        }

        public void RequestUserInfo(string id, Action<bool, UserInfo> callback)
        {
        }

        public void RequestUserPic(string id, int width, int height, bool thunbail, Action<bool, SocialUserAvatar> callback)
        {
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

        public void ShowInviteFriendsDialog(string message, string[] excludeIds, Action<bool, string, Params> callback)
        {
        }

        public void JoinGroup(string groupId, Action<bool> callback)
        {
        }

        public void PostOnTheWall(string id, string message, string imageUrl, string link, Action<bool> callback)
        {
        }

        /// <summary>
        /// Keyed by the Social log configuration, so messages from this network go under that
        /// module.
        /// </summary>
        private class Log : LogModule<LogModuleConfigs.Social>
        {
        }
    }
}
