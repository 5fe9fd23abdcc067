/*
 * Invite rewards tab: Refresh walks the configured social friends rewards in order and initializes
 * the matching plate for each, taking progress from the latest SocialFriendsClientMessage. Only
 * the first reward not yet received drives the slider and can be marked claimable. InviteFriends
 * opens the Facebook invite dialog, or a connect window when not logged in, and its handler
 * reports the sent invitations to the server.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using NetworkProtocol.Server;
using SocialNetworks;

public class SocialFriendsInviteRewardsTab : Control
{
	/// <summary>
	/// Indexed in step with B.gameSettings.friends.socialFriendsRewards, one plate per configured
	/// reward.
	/// </summary>
	[SerializeField]
	private SocialFriendsRewardPlate[] rewards;

	[SerializeField]
	private Slider slider;

	[SerializeField]
	private Text sliderText;

	private void Awake()
	{
		Refresh();
	}

	public void EnableGetRewardsButtons()
	{
		Refresh();

		foreach (var reward in rewards)
		{
			reward.UpdateRewardButton();
		}
	}

	public void Refresh()
	{
		int sliderValue = 0;
		int sliderMax = 0;
		
		var message = R.messageBox.GetLatest<SocialFriendsClientMessage>();
		// Without the message Refresh still runs: progress is 0 and no reward is marked claimable.
		if (message == null)
		{
			LogModule<LogModuleConfigs.UISystem>.e("Can't correct init SocialFriendsInviteRewardsTab becuase no SocialFriendsClientMessage");
		}
		
		var index = 0;
		bool progressBarSet = false;
		foreach (var reward in B.gameSettings.friends.socialFriendsRewards)
		{
			// Local copy captured by the Find lambda below.
			var r = reward;

			bool isRewardTaken = null != R.profile.SocialFriends.RecievedRewards.Find(x => x.obj == r);

			var isSetProgressBar = false;
			// Example: with reward A taken and B and C not, B gets the slider (current amount over
			// B.count) and may be claimable, while C gets neither.
			if (!isRewardTaken && !progressBarSet)
			{
				sliderValue = null != message ? r.condition.CurrentAmount(message.m.Friends) : 0;
				sliderMax = r.count;
				progressBarSet = true;
				isSetProgressBar = true;
			}

			rewards[index].Init(
				r,
				isRewardTaken,
				null != message ? r.condition.IsMet(message.m.Friends) && isSetProgressBar : false,
				isSetProgressBar,
				() => Refresh());

			index++;
		}

		// sliderMax stays 0 when every reward has been taken, which hides the slider and its text.
		if (sliderMax == 0)
		{
			slider.SetActive(false);
			sliderText.SetActive(false);
		}
		else
		{
			slider.SetActive(true);
			sliderText.SetActive(true);
			slider.maxValue = sliderMax;
			slider.value = sliderValue;
			sliderText.text = string.Format("{0}/{1}", sliderValue, sliderMax);
		}
	}
	
	public static void InviteFriends()
	{
		if (!SocialManager.Instance.IsLoggedIn(SocialNetworkType.Facebook))
		{
			Scene.Instantiate<SocialFriendsNeedConnectionWindow>(B.resources.windows.needConnectToSocialNetwork);
			return;
		}

		SocialManager.Instance.ShowInviteFriendsDialog(SocialNetworkType.Facebook, "Let's play the Cradle Of Flames", null, InviteFriendsDialogHandler);
	}

	public void OnInviteFriends()
	{
		InviteFriends();
	}

	private static void InviteFriendsDialogHandler(bool success, string requestId, Params invitedFriends)
	{
		if (!success)
		{
			LogModule<LogModuleConfigs.UISystem>.e("Unable to send invite app requests.");
			return;
		}

		// One invitation record per selected id, all sharing the dialog's request id and sender
		// id.
		var invites = new List<SocialFriendInvitationInfo>();
		var selfUserId = SocialManager.Instance.GetUserId(SocialNetworkType.Facebook);
		var invitedness = "{\"request_id\": \"" + requestId + "\", \"invited_ids\":[";
		foreach (var id in invitedFriends.map.Values)
		{
			invitedness += id + ",";

			invites.Add(new SocialFriendInvitationInfo
				{
					NetworkType = NetworkProtocol.Server.Social.SocialNetworkType.Facebook,
					Request = new NetworkProtocol.Server.Social.Request
					{
						RequestId = requestId,
						FromUserId = selfUserId,
						ToUserId = id,
						Unread = true
					}
				});
		}
		invitedness += "]}";

		LogModule<LogModuleConfigs.UISystem>.d("AppRequest invite has been sent: " + invitedness);

		// The invite is counted for progress, and the records are posted to the server.
		R.services.progressService.InviteFriendFacebook();
		R.server.socialFriendsService.postInvitationInfo(R.session, invites);
	}
}
