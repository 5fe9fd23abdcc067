/*
 * Balance data for hero pack sales: the packs on offer, eligibility limits, a price multiplier,
 * the sale duration, and a start probability marked 0–1.
 */
using Balance;

namespace Balance
{
    public class HeroPackSaleSettings : BalanceObject<HeroPackSaleSettings>
	{
        public HardHeroPackItem[] hardHeroPackItems;

        public int minRequiredHeroesInProfile;

        public int maxAccountLevel;

        public int maxActiveSalesCount;

        public int maxHeroStars;

        public double saleMultiplyer = 1.5;

        public TimeSpanContainer activeSaleDuration;

        [UnityEngine.RangeAttribute(0.0f, 1.0f)]
        public double startProbability;
	}
}
