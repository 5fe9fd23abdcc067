/*
 * Hosts the invited-friends window with a rewards tab and a friends list tab. On start it asks the
 * session controller to update friends data and enables the reward claim buttons when that
 * finishes. While enabled it listens for new messages and refreshes both tabs when a friends
 * message arrives. On disable it also clears the friends notification if one is set.
 */
using UnityEngine;
using Balance;
using UnityEngine.UI;
using NetworkProtocol.Server;
using NetworkProtocol;
using System.Collections.Generic;
using SocialNetworks;
using NetworkProtocol.Inventory;
using System;

public class SocialFriendsWindow : ControlModal {

    [SerializeField]
    protected SocialFriendsInviteRewardsTab rewardsTab;

    [SerializeField]
    protected SocialFriendsListTab friendsTab;

    [SerializeField]
    protected Button rewardsButton;

    [SerializeField]
    protected Button friendsButton;

    private void Start() {
        R.sessionController.UpdateSocialFriends(false, true, EnableGetRewardsButtons);
        OnRewardsTab();
    }

    private void EnableGetRewardsButtons() {
        // The callback can run after this window is gone; the Unity null checks stop it from
        // touching a destroyed tab.
        if (this && rewardsTab) {
            rewardsTab.EnableGetRewardsButtons();
        }
    }

    private void OnEnable() {
        R.messageBox.onAdd += OnAddMessages;
    }

    private void OnDisable() {
        R.messageBox.onAdd -= OnAddMessages;
        // The notification is cleared only when the profile flag is set.
        if (R.profile.SocialFriends.ShowNotification) {
            R.services.progressService.HideFriendsNotification();

        }
    }

    private void OnAddMessages(List<MessageToClient> messages) {
        // Only a message whose type is the friends message triggers a refresh; one match refreshes
        // both tabs.
        var message = messages.Find(m => typeof(SocialFriendsClientMessage).Equals(m.MessageType));

        if (message != null) {
            friendsTab.Refresh();
            rewardsTab.Refresh();
        }
    }

    public void OnRewardsTab() {
        friendsTab.SetActive(false);
        rewardsTab.SetActive(true);

        // The button of the open tab is disabled and the other one is enabled.
        rewardsButton.interactable = false;
        friendsButton.interactable = true;
    }

    public void OnFriendsTab() {
        rewardsTab.SetActive(false);
        friendsTab.SetActive(true);

        friendsButton.interactable = false;
        rewardsButton.interactable = true;
    }
}
