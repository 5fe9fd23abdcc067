/*
 * Facebook implementation of ISocialNetwork over the SDK's static FB class. Init, Login and
 * JoinGroup forward to the SDK and report success through an optional bool callback once the SDK
 * answers. Logout reports success at once. Login requests the permission scope given by
 * FBSettings.GetScope(). IsAuthorized reads the SDK's logged-in state at the moment of the call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

namespace SocialNetworks.Legacy
{
public class FBSocialNetwork : ISocialNetwork
{
    public FBSocialNetwork()
    {

    }

    public SocialNetworkType GetSocialNetworkType()
    {
        return SocialNetworkType.Facebook;
    }

    public bool IsAuthorized()
    {
        return FB.IsLoggedIn;
    }

    /// <summary>
    /// The callback runs from FB.Init's completion delegate and always receives true; the other two
    /// FB.Init arguments are passed as null.
    /// </summary>
    public void Init(System.Action<bool> callback)
    {
        FB.Init(
            delegate()
            {
                if (callback != null)
                {
                    callback(true);
                }
                return;
            }, null, null);
    }

    public void Login(System.Action<bool> callback, bool allowUI)
    {
        FB.Login(
            FBSettings.GetScope(),
            delegate(FBResult result)
            {
                // Every callback parameter is optional; a null callback is simply not invoked.
                if (callback != null)
                {
                    // Success means the result has a null or empty Error string; any error text
                    // yields false.
                    if (result.Error == null || result.Error == string.Empty)
                    {
                        callback(true);
                    }
                    else
                    {
                        callback(false);
                    }
                }
                return;
            });
    }

    public void Logout(System.Action<bool> callback)
    {
        // The callback fires right after FB.Logout returns, without waiting for any SDK response.
        FB.Logout();
        if (callback != null)
        {
            callback(true);
        }
    }

    public void RequestFriendsList(System.Action<bool, List<UserInfo>> callback)
    {
        
    }

    public void RequestFriendsToInviteList(System.Action<bool, List<UserInfo>> callback)
    {
        
    }

    public void RequestUserInfo(string id, System.Action<bool, UserInfo> callback)
    {
        
    }

    public void RequestUserPic(string id, int width, int height, System.Action<bool, SocialUserAvatar> callback)
    {
        
    }

    public void RequestUserLikesGroup(string id, string groupId, System.Action<bool, bool> callback)
    {
        
    }

    public void SendAppRequestToUsers(List<UserInfo> users, string message, string picture, string name, string link, string description, System.Action<bool, List<UserInfo>> callback)
    {
        
    }
    
    public void PublishOpenGraphStory(string objectName, string objectType, string objectPicture, string objectTitle, string objectLink, string objectDescription, string actionType)
    {
        
    }

    public void Pay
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
    )
    {
        
    }

    public void RequestReadPermissions(List<string> permissions, System.Action<bool> callback)
    {
        
    }

    public void RequestPublishPermissions(List<string> permissions, System.Action<bool> callback)
    {
        
    }

    public void SendFeedMessageToUser(string user_id, string message, string picture, string name, string link, string description, System.Action<bool> callback)
    {
        
    }

    public void ShowFeedMessageDialog(string user_id, string message, string picture, string name, string link, string description, System.Action<bool> callback)
    {
        
    }

    public void ShowDialog(string dialog, Params parameters, System.Action<bool, Params> callback)
    {

    }

    public void JoinGroup(string groupId, System.Action<bool> callback)
    {
        // Same success rule as Login: true when the SDK result carries no error text.
        FB.GameGroupJoin(groupId, delegate(FBResult result)
            {
                if (callback != null)
                {
                    if (result.Error == null || result.Error == string.Empty)
                    {
                        callback(true);
                    }
                    else
                    {
                        callback(false);
                    }
                }
                return;
            });
    }

    public void PostOnTheWall(string id, string message, string imageUrl, string link, System.Action<bool> callback)
    {
        Debug.LogError("FBSocialNetwork hasn't PostOnTheWall method implementtion");
    }
}
}
