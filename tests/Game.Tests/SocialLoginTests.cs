/*
 * Links the profile to a Facebook account from the profile window, then opens the friends window.
 * There the test checks the friends list and claims the first invite reward. It then logs out and
 * checks that the friends button leads to the need-connection window instead. Until steps frames
 * where the login, the confirmation box and the friends list only appear later.
 */
using System.Linq;
using NetworkProtocol;
using SocialNetworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Client;

// The profile's social link and the social friends screens, with the Facebook stand-in's local account.
public class SocialLoginTests
{
    [Fact]
    public void AFacebookLoginKeptOnTheProfileOpensTheSocialFriendsUntilLogout()
    {
        Online(() =>
        {
            var profile = (ProfileWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.TeamInfo);
            Frames();
            profile.OnFacebookButton();
            Until(() => Live<LoadLinkedProfileWindow>() != null);
            var linked = Live<LoadLinkedProfileWindow>();
            // Keeping the linked profile raises a yes/no box. After it is confirmed, the test
            // waits until the linked window's object tests null.
            linked.OnKeep();
            Until(() => Live<WindowYesNo>() != null);
            Live<WindowYesNo>().confirmBtn.onClick.Invoke();
            Until(() => linked == null);
            Assert.True(SocialManager.Instance.IsLoggedIn(SocialNetworkType.Facebook));
            Assert.Null(Live<WindowYesNo>());

            var actions = Live<ActionLayout>();
            actions.OnFriendsButton();
            Frames();
            var window = Live<SocialFriendsWindow>();
            // The friends tab lists the server's two friends its Facebook friends hold, side by side in one row.
            window.OnFriendsTab();
            var friends = Part<SocialFriendsListTab>(window, "friendsTab");
            // One cell holds both friend plates, so the cell count is 1 while two names are read.
            Until(() => friends.GetNumberOfCells(null) == 1);
            Assert.False(Part<GameObject>(friends, "noFriendsView").activeSelf);
            Assert.Equal(new[] { "Emulated Friend One", "Emulated Friend Two" },
                friends.GetComponentsInChildren<SocialFriendPlateControl>().Select(p => Part<Text>(p, "inGameNameField").text));

            window.OnRewardsTab();
            // Takes the first reward plate of the rewards tab; the first claim adds crystals and
            // shows a RewardWindow.
            var plate = Part<SocialFriendsRewardPlate[]>(Part<SocialFriendsInviteRewardsTab>(window, "rewardsTab"), "rewards")[0];
            var crystals = Money(CurrencyType.Crystals);
            plate.OnClaimReward();
            Frames();
            Assert.True(Money(CurrencyType.Crystals) > crystals);
            // The item template is hidden, so no blank icon shows beside the rewards.
            Assert.All(Live<RewardWindow>().GetComponentsInChildren<ItemIconCommon>(), icon => Assert.NotNull(icon.itemInstance));
            Live<RewardWindow>().Close();
            Frames();
            crystals = Money(CurrencyType.Crystals);
            // Claiming the same plate again leaves the crystals unchanged and opens no reward
            // window.
            plate.OnClaimReward();
            Frames();
            Assert.Equal(crystals, Money(CurrencyType.Crystals));
            Assert.Null(Live<RewardWindow>());
            window.Close();
            Frames();

            // Pressing the Facebook button again logs out, after which the friends button opens
            // the need-connection window and no friends window.
            profile.OnFacebookButton();
            Frames();
            actions.OnFriendsButton();
            Frames();
            Assert.NotNull(Live<SocialFriendsNeedConnectionWindow>());
            Assert.Null(Live<SocialFriendsWindow>());
        });
    }
}
