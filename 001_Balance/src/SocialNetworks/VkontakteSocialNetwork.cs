/*
 * Implements ISocialNetwork for VK through the Vkontakte.Unity VK API, supporting only init,
 * login, logout and token retrieval. Init and Login turn VK callbacks into coroutines by polling a
 * local flag every frame. The token built at login is the only state: it backs IsLoggedIn, UserId
 * and GetSocialToken and is cleared on logout. The friend, user, invite and group requests report
 * failure at once, and the remaining methods do nothing and never invoke their callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SocialNetworks;
using Vkontakte.Unity;

namespace SocialNetworks
{
	public class VkontakteSocialNetwork : MonoBehaviour, ISocialNetwork
    {		
		public SocialNetworkType SocialNetworkType { get { return SocialNetworkType.Vk; } }

		public bool IsInitialized { get; private set; }
		/// <summary>
		/// Both a VK session and a token from this component's own Login are required. A VK session
		/// without a Login here counts as logged out.
		/// </summary>
		public bool IsLoggedIn { get { return VK.IsLoggedIn && socialToken != null; } }

		public string UserId { get { return socialToken == null ? null : socialToken.userId; } }

		public IEnumerator Init(Ref<bool> success) {
            if(IsInitialized) {
				success.value = true;
                yield break;
            } 

			bool completed = false;
            VK.Init(() => {
                completed = true;
            });
            while (!completed) {
		        yield return null;
		    }
            // Success is reported unconditionally once VK's init callback fires.
            success.value = true;
            IsInitialized = true;
        }

		
		public IEnumerator Login(Ref<bool> success, bool allowUI) {			
            bool completed = false;
            // Requests these scopes and forwards allowUI. The loop below resumes the caller only
            // after VK's callback sets completed.
            VK.LogIn("friends,photos,offline", allowUI, result => {
                success.value = result.Success;
				// The token is replaced only on success, so a failed login keeps any earlier
				// token.
				if (success) {
					socialToken = new VkontakteToken {
						userId = result.UserId,
                        token = result.AccessToken
                    };
				}
                completed = true;
            });
            while (!completed) {
                yield return null;
            }
        }

		public void Logout() {
            VK.LogOut();
			// Clearing the token makes IsLoggedIn and UserId report logged out whatever VK's own
			// state is.
			socialToken = null;
		}

		public IEnumerator GetSocialToken(Ref<SocialToken> socialToken){        
			// Hands back the stored token itself, null when not logged in, and finishes without
			// waiting a frame.
			socialToken.value = this.socialToken;
            yield break;
        }	

	/// <summary>
	/// Always fails synchronously with a null list.
	/// </summary>
	public void RequestFriendsList(Action<bool, List<UserInfo>> callback){
		callback(false, null);
	}

	public void RequestFriendsToInviteList(Action<bool, List<UserInfo>> callback){
		callback(false, null);
	}

	public void ShowInviteFriendsDialog(string message, string[] excludeIds, Action<bool, string /* requestId */, Params> callback){
		callback(false, null, null);
	}

	public void RequestUserInfo(string id, Action<bool, UserInfo> callback){
		callback(false, null);
	}

	public void RequestUserPic(string id, int width, int height, bool thunbail, Action<bool, SocialUserAvatar> callback){
		callback(false, null);
	}

	public void RequestUserLikesGroup(string id, string groupId, Action<bool, bool> callback){
        callback(false, false);
	}

	public void SendAppRequestToUsers(List<UserInfo> users, string message, string picture,
                                      string name, string link, string description, Action<bool, List<UserInfo>> callback){
	}

	public void PublishOpenGraphStory(string objectName, string objectType, string objectPicture, string objectTitle, string objectLink, string objectDescription, string actionType){
		
		}

		public void Pay(string product, string action="purchaseitem", int quantity=1, int? quantityMin=null, int? quantityMax=null, string requestId=null, string pricepointId=null, string testCurrency=null, Action<bool> callback=null){
		}

		public void RequestReadPermissions(List<string> permissions, Action<bool> callback){
		}

		public void RequestPublishPermissions(List<string> permissions, Action<bool> callback){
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

        public void JoinGroup(string groupId, Action<bool> callback) {
        }

        public void PostOnTheWall(string id, string message, string imageUrl, string link, Action<bool> callback) {
		}

		/// <summary>
		/// Set by a successful Login and cleared by Logout.
		/// </summary>
		private SocialToken socialToken;
	}
}
