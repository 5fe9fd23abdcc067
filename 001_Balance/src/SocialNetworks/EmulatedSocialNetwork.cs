/*
 * Imitates a social network login from preset data instead of a real service.
 * SetEmulatedSocialNetworkData supplies a token and takes the reported network type from it. Init
 * then marks the instance initialized, and Login copies the preset token so UserId and
 * GetSocialToken return it. Logout clears the token again. Init, Login and GetSocialToken each
 * finish without waiting a frame. Every request, dialog, payment and permission method has an
 * empty body and never calls its callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SocialNetworks
{
	public class EmulatedSocialNetwork : MonoBehaviour, ISocialNetwork
	{		
		/// <summary>
		/// Null until Login and again after Logout; UserId and GetSocialToken read their values
		/// from it.
		/// </summary>
		SocialToken socialToken;
		EmulatedSocialNetworkData socialNetworkData;
			
		#region ISocialNetwork implementation
		public SocialNetworkType SocialNetworkType { get; private set; }

		public bool IsInitialized { get; private set; }

		public bool IsLoggedIn { get; private set; }
		
		public string UserId
		{
			get
			{
				return socialToken == null ? null : socialToken.userId;
			}
		}
		#endregion
		
		/// <summary>
		/// Must be called before Login, because Login reads socialNetworkData. The data's
		/// socialToken must be non-null, since its network type is read here.
		/// </summary>
		public void SetEmulatedSocialNetworkData(EmulatedSocialNetworkData socialNetworkData)
		{
			this.socialNetworkData = socialNetworkData;
			this.SocialNetworkType = socialNetworkData.socialToken.socialNetworkType;
		}
		
		public IEnumerator Init(Ref<bool> success)
		{
			success.value = true;
			IsInitialized = true;
			yield break;			
		}

		/// <summary>
		/// Succeeds whatever the state: it does not check IsInitialized, and allowUI has no effect.
		/// </summary>
		public IEnumerator Login(Ref<bool> success, bool allowUI)
		{
			success.value = true;
			IsLoggedIn = true;
			// The token is shared by reference with the data object and not copied.
			socialToken = socialNetworkData.socialToken;
			yield break;			
		}
		
		/// <summary>
		/// Yields null before Login or after Logout.
		/// </summary>
		public IEnumerator GetSocialToken(Ref<SocialToken> socialToken)
		{
			socialToken.value = this.socialToken;
			yield break;			
		}

		public void Logout()
		{
			IsLoggedIn = false;
			socialToken = null;
		}

		/// <summary>
		/// The callback is dropped, so no friend data ever arrives.
		/// </summary>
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
		
		public void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, Action<bool> callback = null)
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
	}
}
