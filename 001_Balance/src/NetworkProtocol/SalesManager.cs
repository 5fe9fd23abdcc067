/*
 * Starts and resets the profile's subscription sale and may launch hero pack sales when cards are
 * added. A subscription sale starts only if it has no start timestamp and the configured sale
 * allows it. The new timestamp and a cleared "MiniSubscriptionActivated" flag in local storage
 * then mark it as started. A hero pack sale must pass a chain of balance limits and a random roll
 * before it is appended to the profile's sale list.
 */
using System;

namespace NetworkProtocol
{
    public class SalesManager : ManagerBase
    {
        public SalesManager(ILocalServicesEnvironment env) : base(env)
        {
        }

        public void TryStartSubscriptionSale()
        {
            // Ignore if subscription sale is already started.
            if (env.Profile.Sales.SubscriptionSale.StartTimestamp != 0)
                return;

            if (B.gameSettings.sales.subscriptionSale.CanStartAction(env.Profile, env.TrustedTime))
            {
                // The statistics name depends on past purchases: zero BoughtTimes logs
                // "MiniSubscription", anything else "MiniSubscriptionProlongation".
                Statistics.GameProgress.ActivateSale(env.Profile.Sales.SubscriptionSale.BoughtTimes == 0 ? "MiniSubscription" : "MiniSubscriptionProlongation");
                env.Profile.Sales.SubscriptionSale.StartTimestamp = env.TrustedTime.ToUnixTimestamp();
                env.LocalStorage.SetBool("MiniSubscriptionActivated", false);
            }
        }

        public void ResetSubscriptionSale()
        {
            // The sale is cleared only at exactly maxTeamLevel; a StartTimestamp of 0 lets
            // TryStartSubscriptionSale start it again.
            if (env.Profile.Level == B.gameSettings.maxTeamLevel)
            {
                env.Profile.Sales.SubscriptionSale.StartTimestamp = 0;
                env.LocalStorage.SetBool("MiniSubscriptionActivated", false);
            }
        }

        public void OnAddCard(Cards.CardInstance cardInstance)
        {
            TryStartHeroPackSale(cardInstance);
        }

        private void TryStartHeroPackSale(Cards.CardInstance cardInstance)
        {
            var sale = B.gameSettings.sales.heroPackSale;

            // Cant start when account level too high.
            if (env.Profile.Level > sale.maxAccountLevel)
                return;

            // Only cards with low enough base stars can start a sale.
            if (cardInstance.card.baseStars > sale.maxHeroStars)
                return;

            // Only active when the profile has enough cards.
            if (env.Profile.Deck.Cards.Count < sale.minRequiredHeroesInProfile)
                return;

            // Limit the number of active Hero Pack sales.
            var activeAndPoseibleSales =
                env.Profile.Sales.HeroPackSales.FindAll(s => s.IsActive(env.TrustedTimeUtc) || s.CanBeClaimed);
            // Sales still active at the current UTC time and sales waiting to be claimed both
            // count toward maxActiveSalesCount.
            if (activeAndPoseibleSales.Count >= sale.maxActiveSalesCount)
                return;

            // Calculate the probability of sale launch.
            var chance = env.Profile.RandomGenerator.NextDouble();
            // Launches with probability startProbability: with 0.3, a roll of 0.25 goes on and a
            // roll of 0.31 returns.
            if (chance > sale.startProbability)
                return;

            // StartTimestamp uses TrustedTimeUtc, the same clock that IsActive is checked against
            // above.
            var newSale = new Sales.HeroPackSale
            {
                sale = sale,
                card = cardInstance.card,
                StartTimestamp = env.TrustedTimeUtc.ToUnixTimestamp()
            };
            Statistics.GameProgress.ActivateSale("HeroPack" + cardInstance.card.name);
            env.Profile.Sales.HeroPackSales.Add(newSale);
        }
    }
}
