using System;
using System.Collections;
using System.Collections.Generic;

namespace SocialNetworks
{
    /// <summary>
    /// What SocialManager asks of each network component: Init, Login and GetSocialToken are
    /// coroutines that fill a Ref, the requests answer through callbacks.
    /// </summary>
    public interface ISocialNetwork
    {
        bool IsInitialized { get; }

        bool IsLoggedIn { get; }

        string UserId { get; }

        IEnumerator Init(Ref<bool> success);

        IEnumerator Login(Ref<bool> success, bool allowUI);

        IEnumerator GetSocialToken(Ref<SocialToken> socialToken);

        void Logout();

        void RequestUserInfo(string id, Action<bool, UserInfo> callback);

        void RequestUserPic(string id, int width, int height, bool thunbail, Action<bool, SocialUserAvatar> callback);

        void RequestFriendsList(Action<bool, List<UserInfo>> callback);

        void RequestFriendsToInviteList(Action<bool, List<UserInfo>> callback);

        void ShowInviteFriendsDialog(string message, string[] excludeIds, Action<bool, string, Params> callback);
    }
}
