/*
 * Stands in for ISocialNetwork when no social network is available. It reports itself
 * uninitialized and logged out with no user id. Init and Login report failure through their Ref
 * argument, and GetSocialToken yields a null token. Each coroutine finishes on its first step
 * without waiting a frame. Every request, dialog, payment and permission method has an empty body,
 * so its callback is never invoked. Callers that wait on a callback must not rely on ever hearing
 * back from this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SocialNetworks
{
	public class EmptySocialNetwork : MonoBehaviour, ISocialNetwork
	{
		#region ISocialNetwork implementation
		public SocialNetworkType SocialNetworkType
		{
			get
			{
				return SocialNetworkType.None;
			}
		}

		public bool IsInitialized
		{
			get
			{
				return false;
			}
		}

		public bool IsLoggedIn
		{
			get
			{
				return false;
			}
		}

		public string UserId
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Writes false into the shared Ref so a caller running this coroutine sees the failure
		/// once it completes.
		/// </summary>
		public IEnumerator Init(Ref<bool> success)
		{
			success.value = false;
			yield break;
		}

		/// <summary>
		/// allowUI is ignored, and the result is always a failed login.
		/// </summary>
		public IEnumerator Login(Ref<bool> success, bool allowUI)
		{
			success.value = false;
			yield break;
		}

		public IEnumerator GetSocialToken(Ref<SocialToken> socialToken)
		{
			socialToken.value = null;
			yield break;
		}

		public void Logout()
		{
		}

		/// <summary>
		/// The callback is dropped, so neither a friend list nor a failure signal ever arrives.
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
		#endregion
	}
}
