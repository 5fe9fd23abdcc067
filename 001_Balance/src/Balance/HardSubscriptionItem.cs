/*
 * A currency item with a duration and a daily amount. Its icon, caption and description depend on
 * an upgrade level that indexes per-level arrays. Its amount adds a VIP share of the daily total
 * on top of the base currency calculation.
 */
using System;
using NetworkProtocol;
using UnityEngine;

namespace Balance
{
	public class HardSubscriptionItem : HardCurrencyItem
	{
		public TimeSpanContainer duration;

		public int dailyAmount;

		[SerializeField]
		protected string descriptionKey;

		[SerializeField]
		protected AssetRef<Sprite>[] iconUpgrades;

		[SerializeField]
		protected string[] captionUpgradesKeys;

		[SerializeField]
		protected string[] descriptionUpgradeKeys;

        public bool canShowNotification = true;

		/// <summary>
		/// Level 0 or an empty array falls back to the base icon. Other levels read index level−1
		/// clamped to the array: with 3 icons, level 5 reads index 2 and level −1 reads index 0.
		/// The caption and description lookups below use the same rule.
		/// </summary>
		public Sprite GetIcon(int level)
		{
			if (level == 0 || this.iconUpgrades.Length == 0)
			{
				return this.icon.Asset;
			}
			return this.iconUpgrades[Mathf.Clamp(level - 1, 0, this.iconUpgrades.Length - 1)].Asset;
		}

		public string GetCaption(int level)
		{
			if (level == 0 || this.captionUpgradesKeys.Length == 0)
			{
				return this.caption;
			}
			return LC.T(this.captionUpgradesKeys[Mathf.Clamp(level - 1, 0, this.captionUpgradesKeys.Length - 1)]);
		}

		public virtual string GetDescription(int level)
		{
			if (level == 0 || this.descriptionUpgradeKeys.Length == 0)
			{
				// The format argument is the duration in whole days, truncated; 30.9 days passes
				// 30.
				return LC.T(this.descriptionKey, (int)this.duration.timeSpan.TotalDays);
			}
			return LC.T(this.descriptionUpgradeKeys[Mathf.Clamp(level - 1, 0, this.descriptionUpgradeKeys.Length - 1)], (int)this.duration.timeSpan.TotalDays);
		}

		public virtual bool CanShow(DateTime time)
		{
			return R.profile.VipStatus.CanShowSubscriptionReminder(time);
		}

		/// <summary>
		/// Only the VIP percentage of the daily total is added, not the total itself. With
		/// dailyAmount 10, 30 days and 10 percent, (int)(300 × 0.1) = 30 is added to the base
		/// result.
		/// </summary>
		public override int FullAmount(PlayerProfile profile, bool oneTimeOffer)
		{
			var days = dailyAmount * (int)duration.timeSpan.TotalDays;
			int added = (int)(days * (B.gameSettings.vip[(int)profile.VipStatus].bonusAmberPersent / 100.0));
			return base.FullAmount(profile, oneTimeOffer) + added;
		}
	}
}
