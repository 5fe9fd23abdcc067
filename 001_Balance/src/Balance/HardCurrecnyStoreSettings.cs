/*
 * Store settings holding the subscription offer, entries that map a game id to store ids, and the
 * hard-currency items on sale.
 */
using System;

namespace Balance
{
	public class HardCurrecnyStoreSettings : BalanceObject<HardCurrecnyStoreSettings>
	{
		[Serializable]
		public class ItemId
		{
			public string gameId;
			public StoreId[] storeIds;
		}


		public SubscriptionItem subscription;

		public ItemId[] itemIds;

		public HardCurrecnyItem[] items;

		public HardCurrecnyItem GetHardCurrency(string id)
		{
			// Matches items on purchaseID only, not on gameId.
			return items.Find(i => i.purchaseID == id);
		}
	}
}
