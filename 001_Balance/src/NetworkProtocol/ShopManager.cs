/*
 * Refreshes the profile's shops on their own schedules and owns the timer that restores energy
 * purchases. Each shop decides against the trusted time whether it is due. A due shop gets a new
 * seed derived from the profile's CurrentRandomSeed, the timestamp of its next refresh, an empty
 * bought list and an OnRefreshed call. The nested timer reads its counter from the profile's
 * energy shop and its limits from the endurance shop settings.
 */
using System.Collections.Generic;
using NetworkProtocol.Shops;

namespace NetworkProtocol
{

    public class ShopManager : ManagerBase, ITimeBasedManager
    {
        /// <summary>
        /// Ther is only 1 timer for all shop types so its not in array
        /// </summary>
        public EnergyBuyCountRestoreTimer energyBuyCountRestoreTimer;

        public ShopManager(ILocalServicesEnvironment env) : base(env)
        {
            energyBuyCountRestoreTimer = new EnergyBuyCountRestoreTimer(env);
        }

        bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
        {
            foreach (var shop in shops)
            {
                if (shop.ShouldRefresh(env.TrustedTime))
                {
                    return true;
                }
            }

            return false;
        }

        void ITimeBasedManager.RefreshTimeBasedManager()
        {
            foreach (var shop in shops)
            {
                if (shop.ShouldRefresh(env.TrustedTime))
                {
                    // A fresh Random is seeded from the profile counter and the counter then
                    // advances, so shops refreshed in the same pass get different seeds derived
                    // from the stored profile state.
                    var random = new System.Random(env.Profile.CurrentRandomSeed);
                    env.Profile.CurrentRandomSeed += 1;

					shop.Seed = random.Next();
                	// Timestamp holds the next refresh time, not the time of this refresh.
                	shop.Timestamp = shop.NextRefreshTime(env.TrustedTime).ToUnixTimestamp();
                	shop.BoughtItmes = new List<int>();
                	shop.OnRefreshed();
                }
            }
        }

        public class EnergyBuyCountRestoreTimer : ConsumptionTimerManager
        {
            public EnergyBuyCountRestoreTimer(ILocalServicesEnvironment env) : base(env)
            {
            }

            public override ConsumptionTimer Timer => env.Profile.EnergyShop.EnergyBuyCountRestoreTimer;
            public override int MaxValue => B.gameSettings.shops.endurance.maxAvailableCount;
            public override TimeSpanContainer RestorationPeriod => B.gameSettings.shops.endurance.restorationPeriod;
            /// <summary>
            /// Refills lock while Consumed is at or above maxAvailableCount, so 5 consumed out of 5
            /// locks them.
            /// </summary>
            public override bool IsRefillLocked => Timer.Consumed >= B.gameSettings.shops.endurance.maxAvailableCount;
        }

        public IEnumerable<IShop> shops
        {
            get
            {
                // Yields from the profile's list on each enumeration, so callers see the shops the
                // profile holds at that moment.
                foreach (var s in env.Profile.Shops.shops)
                {
                    yield return s;
                }
            }
        }

        public IShop GetShopByType(string type)
        {
            foreach (var shop in shops)
            {
                // The type argument must be the plain runtime class name without its namespace;
                // null is returned when no shop matches.
                if (shop.GetType().Name == type)
                    return shop;
            }
            return null;
        }
    }
}
