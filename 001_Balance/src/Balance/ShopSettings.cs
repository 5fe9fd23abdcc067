/*
 * Groups shop and sale balance data. SalesSettings bundles the hero pack sale and subscription
 * sale settings. ShopsSettings bundles one ShopSettings per shop plus endurance and ticket data.
 * RefreshPrice turns a refresh count into a Currency through a ValueModifierTable.
 * SubscriptionSaleSettings decides from profile state and a trusted time whether the subscription
 * sale may start or be shown.
 */
using System;
using FullInspector;
using UnityEngine;
using NetworkProtocol;

namespace Balance
{
	public class SalesSettings : BalanceObject<SalesSettings>
	{
		public HeroPackSaleSettings heroPackSale;

		public SubscriptionSaleSettings subscriptionSale;
	}

	public class ShopSettings : BalanceObject<ShopSettings>
	{
		public CurrencyType currencyType;

		public int[] refreshHours;

		public ItemProbabilityTable[] places;

		public RefreshPrice refreshPrice;
		
		public AssetRef<Sprite> seller;

		public AssetRef<Sprite> shopIcon;
		
		public double convertRate = 2.0;

		[Serializable]
		public class RefreshPrice
		{
			[SerializeField]
			protected CurrencyType currency;

			[SerializeField]
			protected ValueModifierTable price;

			/// <summary>
			/// Looks up position refreshTimes+1, so the first refresh (0 done so far) reads
			/// position 1. The modifier is rounded to an int and stored as the Free amount of the
			/// configured currency.
			/// </summary>
			public Currency Get(int refreshTimes)
			{
				int position = refreshTimes + 1;
				return new Currency
				{
					Type = currency,
					Free = MathfExt.RoundToInt(this.price.GetModifier(position))
				};
			}
		}
	}
	
	public class ShopsSettings : BalanceObject<ShopsSettings>
	{
		[Serializable]
		public class EnduranceItem
		{
			public TimeSpanContainer restorationPeriod;
			public int maxAvailableCount;
			public int amount;
			public ShopSettings.RefreshPrice price;
		}
		
		public ShopSettings common;

		public ShopSettings arena;

		public ShopSettings grandArena;

		public ShopSettings goblin;

		public ShopSettings godfather;

		public ShopSettings crusade;

		public ShopSettings souls;

		public ShopSettings guild;

		public EnduranceItem endurance;

		public Currency ticketCurrency;

		public double commonItemCrystalPriceMultiplyer = 0.1;
		public double soulgemItemCrystalPriceMultiplyer = 0.1;
		public double soulgemItemGoldPriceMultiplayer = 0.1;
	}

	public class StoreItemInstance
	{
		public ItemStack item;

		public Currency price;

		public bool purchased;
	}

    public class SubscriptionSaleSettings : BalanceObject<SubscriptionSaleSettings>
   {
        public HardSubscriptionMiniItem subsription;

        public bool onlyNotPaidPlayers;

        public int dayInGame;

        public int dayOnMaxLevel;

        public int maxCrystalAmount;

		public int subscriptionRemindDays;

        public TimeSpanContainer saleTime;

        public bool disableProlongation;

        /// <summary>
        /// Checks run in order and the first failing one wins. A second purchase, or one purchase
        /// with prolongation disabled, blocks the sale. A first-time buyer blocks it when paid-only
        /// mode is on and their spend is above the unlock amount of vip entry 1. Too many crystals,
        /// too few days since game start, or a max-level player not yet dayOnMaxLevel days past the
        /// last level-up also block it.
        /// </summary>
        public bool CanStartAction(PlayerProfile profile, DateTime trustedTime)
        {
            if (disableProlongation && profile.Sales.SubscriptionSale.BoughtTimes == 1)
                return false;

            if (profile.Sales.SubscriptionSale.BoughtTimes > 1)
                return false;

            if (profile.Sales.SubscriptionSale.BoughtTimes == 0 && onlyNotPaidPlayers && profile.VipStatus.HardCurrencyAmount > B.gameSettings.vip[1].currencyForUnlock)
                return false;

            if (profile.Wallet[CurrencyType.Crystals].Amount > maxCrystalAmount)
                return false;

            var inGameTime = trustedTime - profile.Statistics.StartGameTimestamp.ToDateTimeFromUnixTimestamp();
            // Compares fractional days: with dayInGame 3, a player who started 2.5 days ago is
            // refused.
            if (inGameTime.TotalDays < dayInGame)
                return false;

            if (profile.Level == B.gameSettings.maxTeamLevel)
            {
                var onMaxLevelTime = trustedTime - profile.Statistics.LastLevelUpTimestamp.ToDateTimeFromUnixTimestamp();
                if (onMaxLevelTime.TotalDays < dayOnMaxLevel)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// StartTimestamp 0 means no sale was ever started. A subscriber who never bought the sale
        /// is not shown it. After one purchase while still subscribed, it shows only while the
        /// remaining days are strictly between 0 and subscriptionRemindDays: with 5, 3.2 days left
        /// shows and 0 or 5 does not.
        /// </summary>
        public bool CanShowSale(PlayerProfile profile, DateTime trustedTime)
        {
            if (profile.Sales.SubscriptionSale.StartTimestamp == 0)
                return false;

            if (profile.VipStatus.HasSubscription && profile.Sales.SubscriptionSale.BoughtTimes == 0)
                return false;

            if (profile.Sales.SubscriptionSale.BoughtTimes == 1 && profile.VipStatus.HasSubscription)
            {
                var daysRemain = (profile.VipStatus.SubsriptionTimestamp.ToDateTimeFromUnixTimestamp() - trustedTime).TotalDays;
                return 0 < daysRemain && daysRemain < subscriptionRemindDays;
            }

            // Past saleTime since the start, the sale is hidden. Within it, only players with zero
            // purchases see it; one purchase without an active subscription, or two or more
            // purchases, end at false.
            if (trustedTime - profile.Sales.SubscriptionSale.StartTimestamp.ToDateTimeFromUnixTimestamp() > saleTime.timeSpan)
                return false;

            return profile.Sales.SubscriptionSale.BoughtTimes == 0;
        }
   }
}
