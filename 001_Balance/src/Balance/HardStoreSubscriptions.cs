/*
 * Defines two subscription variants. The mini item switches its base amount to
 * prolongationBaseAmount once the subscription sale has been bought, and its visibility follows
 * SubscriptionSaleSettings.CanShowSale. The upgrade item is shown only to subscribers whose
 * upgrade level is exactly one below its own.
 */
using System;
using NetworkProtocol;

namespace Balance
{	
	public class HardSubscriptionMiniItem : HardSubscriptionItem
	{
        [UnityEngine.SerializeField]
        private int prolongationBaseAmount;

		public override int BaseAmount(PlayerProfile profile)
		{
            // BoughtTimes of zero yields the first-purchase baseAmount; any other count yields
            // prolongationBaseAmount.
            return profile.Sales.SubscriptionSale.BoughtTimes != 0 ? prolongationBaseAmount : baseAmount;
		}

        public override bool CanShow(DateTime time)
        {
            return B.gameSettings.sales.subscriptionSale.CanShowSale(R.profile, time);
        }
	}

    public class HardSubscriptionUpgradeItem : HardSubscriptionItem
    {
        [UnityEngine.SerializeField]
        private int additionalDailyAmount;

        public int upgradeLevel;

		public override string GetDescription(int level)
		{
			// Ignores level and always formats descriptionKey with additionalDailyAmount.
			return LC.T(descriptionKey, additionalDailyAmount);
		}

        public override bool CanShow(DateTime time)
        {
            if (!R.profile.VipStatus.HasSubscription)
                return false;
            // Only the next step qualifies: at current level 1, only the item with upgradeLevel 2
            // is shown.
            if (upgradeLevel - R.profile.VipStatus.UpgradeLevel != 1)
                return false;

            return true;
        } 
    }
}
