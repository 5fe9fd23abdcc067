/*
 * Shows the friends' experience buff as a percentage and a countdown while the object is enabled.
 * OnEnable writes the percentage once and schedules RefreshTimer every second, and OnDisable
 * cancels that. When the buff is no longer active, RefreshTimer hides the whole object.
 */
using System;
using Balance;
using UnityEngine;
using UnityEngine.UI;

public class ExpModifierIcon : MonoBehaviour
{
	[SerializeField]
	protected Image icon;

	[SerializeField]
	protected Text timerText;

	[SerializeField]
	protected Text expAmountText;

	private void OnEnable()
	{
		double experienceModifier = B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff);
		// The multiplier is turned into a bonus percent and truncated by the int cast, e.g. 1.25
		// gives 25% and 1.257 gives 25%.
		expAmountText.text = ((int)(experienceModifier * 100.0 - 100.0)).ToString() + "%";
		RefreshTimer();
		InvokeRepeating("RefreshTimer", 1f, 1f);
	}

	private void OnDisable()
	{
		CancelInvoke();
	}

	private void RefreshTimer()
	{
		if (!B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
		{
			base.gameObject.SetActive(value: false);
			return;
		}
		// Remaining time is the buff period minus the time elapsed since the buff's stored
		// timestamp.
		long secondsLeft = B.gameSettings.friends.experienceBuffPeriod.timeSpan.ToUnixTimestamp() - (R.time.TrustedTime.ToUnixTimestamp() - R.profile.SocialFriends.ExpBuff.Timestamp);
		DateTime dateTime = secondsLeft.ToDateTimeFromUnixTimestamp();
		timerText.text = $"{dateTime.Hour:00}:{dateTime.Minute:00}:{dateTime.Second:00}";
	}
}
