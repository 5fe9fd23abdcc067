/*
 * Defines purchasable store items and the settings that map them to store ids and USD tracking
 * prices. HardCurrencyItem builds its granted amount from a base amount and a bonus. The bonus can
 * be scaled for a one-time offer, and the sum gets a VIP percentage from the vip entry that
 * matches the profile's VipStatus. HardStoreSettings.itemIds is the single list. The item queries
 * filter it by runtime type or by productId.
 */
using NetworkProtocol;
using System;
using System.Linq;
using UnityEngine;

namespace Balance
{
	public class HardCurrencyItem : HardStoreItem
	{
		[SerializeField]
		protected int baseAmount;

		[SerializeField]
		protected int bonusAmount;

		public AssetRef<Sprite> icon;

		[SerializeField]
		private float oneTimeOfferMultiplier = 2f;

		[SerializeField]
		protected string captionKey = string.Empty;

		public CurrencyType type = CurrencyType.Crystals;

		/// <summary>
		/// The multiplied bonus is truncated toward zero: a bonus of 15 with multiplier 2 gives 30,
		/// and with 1.5 gives 22.
		/// </summary>
		public int BonusAmount(bool oneTimeOffer)
		{
			return (!oneTimeOffer) ? this.bonusAmount : ((int)((float)this.bonusAmount * this.oneTimeOfferMultiplier));
		}

		public virtual int BaseAmount(PlayerProfile profile)
		{
			return this.baseAmount;
		}

		/// <summary>
		/// The VIP percent is applied to base plus bonus and truncated. Base 100, bonus 20 and 10
		/// percent give 120 + (int)12.0 = 132.
		/// </summary>
		public virtual int FullAmount(PlayerProfile profile, bool oneTimeOffer)
		{
			int bonus = this.BonusAmount(oneTimeOffer);
			return this.BaseAmount(profile) + bonus + (int)((this.BaseAmount(profile) + bonus) * B.gameSettings.vip[(int)profile.VipStatus].bonusAmberPersent / 100.0);
		}

		/// <summary>
		/// This is the VIP share alone, worked out as the full amount minus base and bonus. With
		/// the numbers above, 132 − 100 − 20 = 12. Subclass overrides of FullAmount change this
		/// figure too.
		/// </summary>
		public int VipBonusAmount(PlayerProfile profile, bool oneTimeOffer)
		{
			int bonus = this.BonusAmount(oneTimeOffer);
			return this.FullAmount(profile, oneTimeOffer) - this.BaseAmount(profile) - bonus;
		}

		public string caption
		{
			get
			{
				return LC.T(this.captionKey);
			}
		}

		public string Description(PlayerProfile profile, bool oneTimeOffer)
		{
			// Chooses the format key by the offer flag and passes FullAmount as its argument, so
			// the text already includes the VIP share.
			return LC.T((!oneTimeOffer) ? "amber_N_description" : "amber_N_description_one_time_offer", this.FullAmount(profile, oneTimeOffer));
		}
	}

	public class HardHeroPackItem : HardStoreItem
	{
		public HardHeroPackItem.Reward reward;

		[Serializable]
		public class Reward
		{
			public int soulgemsCount;
			public ItemStack[] items;
			public EquipmentPackForRankItem[] equipmentPacks;
		}
	}

	public class HardStoreItem : BalanceObject<HardStoreItem>
	{
		public string productId;
	}

	public class HardStoreSettings : BalanceObject<HardStoreSettings>
	{
        [Serializable]
        public class ItemId
        {
			public HardStoreItem item;
            public StoreId[] storeIds;
            public double USDTrackingPrice;
        }

        public int subscriptionRemindDays = 5;

        public ItemId[] itemIds;
	
		/// <summary>
		/// HardSubscriptionItem derives from HardCurrencyItem, so it has to be excluded here
		/// explicitly. Without that exclusion, subscriptions would also appear among the plain
		/// currency packs.
		/// </summary>
		public System.Collections.Generic.IEnumerable<HardCurrencyItem> hardCurrencyItems
		{
			get
			{
                return ArrayExtensions.FindAll<ItemId>(itemIds, itemId => itemId.item is HardCurrencyItem
					&& !(itemId.item is HardSubscriptionItem))
					.Select(itemId => itemId.item as HardCurrencyItem);
			}
		}
		
		public System.Collections.Generic.IEnumerable<HardSubscriptionItem> subscriptions
		{
			get
			{
                return ArrayExtensions.FindAll<ItemId>(itemIds, (i) => i.item is HardSubscriptionItem)
					.Select(itemId => itemId.item as HardSubscriptionItem);
			}
		}
		
		/// <summary>
		/// Matches by the item's productId and returns null when no entry is found.
		/// </summary>
		public HardStoreItem GetHardStoreItem(string productId)
		{
            var itemId = ArrayExtensions.Find<ItemId>(itemIds, i => i.item.productId == productId);
            if (itemId == null)
                return null;
            return itemId.item;
		}

        /// <summary>
        /// Returns 0, not an error, for an unknown productId, so callers can't tell a missing id
        /// from a zero price.
        /// </summary>
        public double GetUSDTrackingPrice(string productId)
        {
            var itemId = ArrayExtensions.Find<ItemId>(itemIds, i => i.item.productId == productId);
            if (itemId == null)
                return 0;
            return itemId.USDTrackingPrice;
        }
	}

}
