/*
 * Modal for the friends' experience buff. Awake refreshes the invited friends count, clears a
 * pending notification, and fills the collection slider and the per-invite reward texts. OnEnable
 * shows the active bonus percent and starts a once-per-second countdown, which OnDisable cancels.
 * OnApplyBuff applies the collected buff when none is running and shows any reward; otherwise a
 * tooltip gives the reason.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class WellWindow : ControlModal
{
	[SerializeField]
	protected Slider progress;

	[SerializeField]
	protected Button applyButton;

	[SerializeField]
	protected Button inviteButton;

	[SerializeField]
	protected Text expAmountText;

	[SerializeField]
	protected GameObject expAmountIcon;

	[SerializeField]
	protected Text timerText;

	[SerializeField]
	protected GameObject wellFull;

	[SerializeField]
	protected Text[] ticketsText;

	protected override void Awake()
	{
		base.Awake();
		R.sessionController.UpdateInvitedFriendsCount();
		if (R.profile.SocialFriends.ExpBuff.ShowNotification)
		{
			R.services.progressService.HideFriendExperienceBuffNotitication();
		}
		progress.maxValue = B.gameSettings.friends.maxExperienceBuffCount;
		progress.value = R.profile.SocialFriends.ExpBuff.Collected;
		wellFull.SetActive(R.profile.SocialFriends.ExpBuff.Collected > 0);
		for (int i = 0; i < ticketsText.Length; i++)
		{
			// Text i shows the reward for invite index i, matching the ticketsText order.
			ticketsText[i].text = string.Empty + B.gameSettings.friends.GetRewardsByInvite(i);
		}
	}

	/// <summary>
	/// Returns true when a buff is running or nothing is collected; either case blocks applying,
	/// e.g. Collected 0 with no active buff is still true.
	/// </summary>
	private bool HasExpModifier()
	{
		return B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime) || R.profile.SocialFriends.ExpBuff.Collected < 1;
	}

	/// <summary>
	/// With no active buff, no timer is scheduled and both texts show the no-bonus message.
	/// </summary>
	private void OnEnable()
	{
		if (B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
		{
			double experienceModifier = B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff);
			expAmountText.text = ((int)(experienceModifier * 100.0 - 100.0)).ToString() + "%";
			RefreshTimer();
			InvokeRepeating("RefreshTimer", 1f, 1f);
		}
		else
		{
			expAmountText.text = LC.T("well_no_bonus_text");
			expAmountIcon.SetActive(false);
			timerText.text = LC.T("well_no_bonus_text");
		}
	}

	private void OnDisable()
	{
		CancelInvoke();
	}

	private void RefreshTimer()
	{
		// When the buff ends, the window stays open and only the timer text changes.
		if (!B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
		{
			timerText.text = LC.T("well_no_bonus_text");
			return;
		}
		// Remaining time is the buff period minus the time elapsed since the buff timestamp.
		long secondsLeft = B.gameSettings.friends.experienceBuffPeriod.timeSpan.ToUnixTimestamp() - (R.time.TrustedTime.ToUnixTimestamp() - R.profile.SocialFriends.ExpBuff.Timestamp);
		DateTime dateTime = secondsLeft.ToDateTimeFromUnixTimestamp();
		timerText.text = $"{dateTime.Hour:00}:{dateTime.Minute:00}:{dateTime.Second:00}";
	}

	public void OnApplyBuff()
	{
		if (!HasExpModifier())
		{
			// A "default" profile snapshot is taken before the service changes the buff.
			R.profile.MakeSnapshot("default");
			R.services.progressService.ApplyFriendsExperienceBuff();
			// A reward window opens only when Applied is nonzero. A currency reward item is left
			// out, so the window can open with an empty list.
			if (R.profile.SocialFriends.ExpBuff.Applied != 0)
			{
				List<ItemInstance> userItemList = new List<ItemInstance>();
				if (!(B.gameSettings.friends.InviteRewardItem is CurrencyItem))
				{
					userItemList.Add(new ItemInstance
					{
						item = B.gameSettings.friends.InviteRewardItem,
						Amount = B.gameSettings.friends.GetRewardsByInvite(R.profile.SocialFriends.ExpBuff.Applied)
					});
				}
				global::Scene.Instantiate(B.resources.windows.rewardWindow).Init(LC.T("well_window_reward_ticket_caption"), userItemList);
			}
			Close();
		}
		else
		{
			// An active buff gives the end-of-boost text; otherwise the player is prompted to
			// invite friends.
			GlobalTextTooltip.Show(LC.T(B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime) ? "invite_friends_end_boost_notification" : "invite_friends_notification"));
		}
	}

	public void OnInvite()
	{
		SocialFriendsInviteRewardsTab.InviteFriends();
	}

	public void OnHelp()
	{
		B.resources.windows.helpWindow.asset.WellWindowHelp();
	}

	/// <summary>
	/// Cheat: adds one friend, then re-reads the slider range and value.
	/// </summary>
	public void OnAddFriendCheat()
	{
		if (CheatManager.Enabled)
		{
			R.services.cheatService.AddFriend(1);
			progress.maxValue = B.gameSettings.friends.maxExperienceBuffCount;
			progress.value = R.profile.SocialFriends.ExpBuff.Collected;
		}
	}

	public void ExpBuffReset()
	{
		R.services.cheatService.ResetExperienceBuff();
	}
}
