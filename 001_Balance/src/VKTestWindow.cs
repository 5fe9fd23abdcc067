/*
 * Debug window for testing VK login, the profile photo and info, the friends lists and the invite
 * dialog through SocialManager. Login fills the loggedIn reference, which Update polls each frame;
 * on a change it toggles the buttons and requests the photo. The photo callback sets a flag, so
 * the info request runs in a later Update. Each button handler sends one SocialManager request,
 * and its callback prints the result or an error into debugFriendsText.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SocialNetworks;
using System.Collections.Generic;

public class VKTestWindow : MonoBehaviour {

    [SerializeField]
    protected Button loginButton;
    [SerializeField]
    protected Button getFriendsButton;
    [SerializeField]
    protected Button inviteFriendsButton;
    [SerializeField]
    protected Button inviteFriendsDialogButton;
    [SerializeField]
    protected GameObject friendsParent;
    [SerializeField]
    protected Text debugFriendsText;
    [SerializeField]
    protected FacebookUserInfoPlate playerFBInfo;

    /// <summary>
    /// The last login state applied to the UI; Update compares it with loggedIn to find changes.
    /// </summary>
    private bool loginState;

    /// <summary>
    /// Filled by SocialManager.Login through an out parameter and read every frame in Update.
    /// </summary>
    private Ref<bool> loggedIn = new Ref<bool>();

    /// <summary>
    /// These request flags carry work from callbacks into the next Update frame.
    /// </summary>
    private bool needRequestUserPhoto;

    private bool needRequestUserInfo;

    private void Start() {
        // The first layout uses the default false state, so only the login button shows until
        // login reports success.
        loginButton.SetActive(!loginState);
        getFriendsButton.SetActive(loginState);
        inviteFriendsButton.SetActive(loginState);
        inviteFriendsDialogButton.SetActive(loginState);
        friendsParent.SetActive(loginState);
        // Called with false here and with true in OnLogin.
        SingletonComponent<SocialManager>.Instance.Login(SocialNetworkType.Vk, out loggedIn, false);
    }

    private void Update() {
        if (loginState != loggedIn) {
            loginState = loggedIn;
            loginButton.SetActive(!loginState);
            getFriendsButton.SetActive(loginState);
            inviteFriendsButton.SetActive(loginState);
            inviteFriendsDialogButton.SetActive(loginState);
            friendsParent.SetActive(loginState);
            // The photo request runs on login and also when the state changes to logged out, where
            // it sends false, so it is skipped.
            needRequestUserPhoto = loginState;
        }

        if (needRequestUserPhoto) {
            needRequestUserPhoto = false;

            string userId = SingletonComponent<SocialManager>.Instance.GetUserId(SocialNetworkType.Vk);

            SingletonComponent<SocialManager>.Instance.RequestUserPic(SocialNetworkType.Vk, userId, 100, 100, true, (bool success, SocialUserAvatar avatar) => {
                // The info request is queued whether or not the photo request succeeded.
                needRequestUserInfo = true;
                if (!success) {
                    debugFriendsText.text = "Unable to request the user photo.";
                    return;
                }
                if (avatar.texture == null) {
                    debugFriendsText.text = "The user photo is not porvided as texture";
                    return;
                }
                // The sprite covers the whole texture with a centred pivot.
                playerFBInfo.photo = Sprite.Create(avatar.texture, new Rect(0.0f, 0.0f, avatar.texture.width, avatar.texture.height), new Vector2(0.5f, 0.5f));
            });
        }

        if (needRequestUserInfo) {
            needRequestUserInfo = false;

            string userId = SingletonComponent<SocialManager>.Instance.GetUserId(SocialNetworkType.Vk);

            SingletonComponent<SocialManager>.Instance.RequestUserInfo(SocialNetworkType.Vk, userId, (bool success, UserInfo userInfo) => {
                // The user info is assigned even when the request failed.
                playerFBInfo.userInfo = userInfo;

                if (!success) {
                    debugFriendsText.text = "Unable to request the user information.";
                }
            });
        }
    }

    public void OnLogin() {
        SingletonComponent<SocialManager>.Instance.Login(SocialNetworkType.Vk, out loggedIn, true);
    }

    public void OnGetFriends() {

        Action<bool, List<UserInfo>> action = delegate (bool success, List<UserInfo> users) {
            if (!success) {
                debugFriendsText.text = "Unable to request friends list.";
                return;
            }

            string text = string.Empty;

            foreach (UserInfo user in users) {
                // One brace-wrapped line per friend with the id, name, birthday, gender and
                // location.
                text += "{id:" + user.id + ";name:" + user.name + ";birthday:" + user.birthday + ";gender:" + user.gender + ";location:" + user.location + "}\n";
            }

            // An empty but successful list gets an explicit message instead of blank text.
            if (users.Count == 0) {
                text += "Friends list is empty.";
            }

            debugFriendsText.text = text;
        };

        SingletonComponent<SocialManager>.Instance.RequestFriendsList(SocialNetworkType.Vk, action);
    }

    public void OnInviteFriends() {
        LogModule<LogModuleConfigs.Global>.i("OnInviteFriends...");

        Action<bool, List<UserInfo>> action = delegate (bool success, List<UserInfo> users) {
            LogModule<LogModuleConfigs.Global>.i("OnInviteFriends - finished");

            if (!success) {
                debugFriendsText.text = "Unable to request invitable friends list.";

                // On failure, any ids that came back are still appended under the error.
                if (users != null) {
                    string textIds = "\n";
                    foreach (UserInfo user in users) {
                        textIds += user.id + "\n";
                    }
                    debugFriendsText.text += textIds;
                }

                return;
            }

            string text = string.Empty;

            foreach (UserInfo user in users) {
                text += user.id + "\n";
            }

            debugFriendsText.text = text;
        };

        SingletonComponent<SocialManager>.Instance.RequestFriendsToInviteList(SocialNetworkType.Vk, action);
    }

    public void OnInviteFriendsDialog() {
        LogModule<LogModuleConfigs.Global>.i("OnInviteFriendsDialog...");

        Action<bool, string, Params> action = delegate (bool success, string requestId, Params ids) {
           
            LogModule<LogModuleConfigs.Global>.i("OnInviteFriendsDialog - finished");

            if (!success) {
                debugFriendsText.text = "Unable to invite friends.";
                return;
            }

            string text = string.Empty;

            // Prints each entry of the returned map, one per line.
            foreach (var id in ids.map) {
                text += id + "\n";
            }

            debugFriendsText.text = text;
        };

        SingletonComponent<SocialManager>.Instance.ShowInviteFriendsDialog(SocialNetworkType.Vk, "Let's play Cradle of Flames with me!", null, action);
    }
}
