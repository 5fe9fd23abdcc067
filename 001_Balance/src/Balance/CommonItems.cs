/*
 * Shortcuts to the shared currency, ticket and energy items in the Item balance registry. Each
 * property looks its item up by access name on every read, with no caching.
 */
using System.Linq;

namespace Balance
{
	public static class CommonItems
	{
		public static Balance.CurrencyItem Coins { get { return BalanceObject<Item>.Get<CurrencyItem>("Coins"); } }
		public static Balance.CurrencyItem Crystals { get { return BalanceObject<Item>.Get<CurrencyItem>("Crystals"); } }
		public static Balance.CurrencyItem CoinsArena { get { return BalanceObject<Item>.Get<CurrencyItem>("CoinsArena"); } }
		public static Balance.CurrencyItem CoinsCrusade { get { return BalanceObject<Item>.Get<CurrencyItem>("CoinsCrusade"); } }
		public static Balance.CurrencyItem CoinsGrandArena { get { return BalanceObject<Item>.Get<CurrencyItem>("CoinsGrandArena"); } }
		public static Balance.CurrencyItem CoinsGuild { get { return BalanceObject<Item>.Get<CurrencyItem>("CoinsGuild"); } }
        public static Balance.CurrencyItem CoinsSoulShop { get { return BalanceObject<Item>.Get<CurrencyItem>("CoinsSoulShop"); } }
        /// <summary>
        /// Unlike the others, the ticket is fetched by a lowercase name and returned as a plain
        /// Item, with no typed lookup.
        /// </summary>
        public static Balance.Item Ticket { get { return BalanceObject<Item>.Get("ticket"); } }
		public static Balance.RenewableItem Energy { get { return BalanceObject<Item>.Get<RenewableItem>("Energy"); } }
	}
}
