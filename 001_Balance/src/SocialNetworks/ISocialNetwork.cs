/*
 * Declares the supported network kinds and the contract each network client implements.
 */
using System.Collections.Generic;

namespace SocialNetworks.Legacy {
/// <summary>
/// No explicit values, so Facebook, VK and OK are 0, 1 and 2.
/// </summary>
public enum SocialNetworkType
{
    Facebook,

    VK,

    OK
}
}

namespace SocialNetworks.Legacy
{
    /// <summary>
    /// Asynchronous calls report back through optional callbacks; in FBSocialNetwork the first bool
    /// is the success flag.
    /// </summary>
    public interface ISocialNetwork
    {
        SocialNetworkType GetSocialNetworkType();

        bool IsAuthorized();

        void Init(System.Action<bool> callback);

        void Login(System.Action<bool> callback, bool allowUI);
        
        void Logout(System.Action<bool> callback);
        
        void RequestFriendsList(System.Action<bool, List<UserInfo>> callback);

        void RequestFriendsToInviteList(System.Action<bool, List<UserInfo>> callback);
        
        void RequestUserInfo(string id, System.Action<bool, UserInfo> callback);
        
        void RequestUserPic(string id, int width, int height, System.Action<bool, SocialUserAvatar> callback);

        void RequestUserLikesGroup(string id, string groupId, System.Action<bool, bool> callback);

        void SendAppRequestToUsers(List<UserInfo> users, string message, string picture, string name, string link, string description, System.Action<bool, List<UserInfo>> callback);
        
        void RequestReadPermissions(List<string> permissions, System.Action<bool> callback);
        
        void RequestPublishPermissions(List<string> permissions, System.Action<bool> callback);
        
        void SendFeedMessageToUser(string user_id, string message, string picture, string name, string link, string description, System.Action<bool> callback);
        
        void ShowFeedMessageDialog(string user_id, string message, string picture, string name, string link, string description, System.Action<bool> callback);

        void PublishOpenGraphStory(string objectName, string objectType, string objectPicture, string objectTitle, string objectLink, string objectDescription, string actionType);

        void ShowDialog(string dialog, Params parameters, System.Action<bool, Params> callback);

		/// <summary>
		/// These defaults apply whenever Pay is called through an ISocialNetwork reference. C#
		/// takes default values from the compile-time type, so an implementation's own defaults are
		/// used only when it is called directly.
		/// </summary>
		void Pay
		(
			string product,
			string action = "purchaseitem",
			int quantity = 1,
			int? quantityMin = null,
			int? quantityMax = null,
			string requestId = null,
			string pricepointId = null,
			string testCurrency = null,
			System.Action<bool> callback = null
		);

        void JoinGroup(string groupId, System.Action<bool> callback);

        void PostOnTheWall(string id, string message, string imageUrl, string link, System.Action<bool> callback);
    }
}
