using OnePF;

public partial class InAppPurchaseManager
{
	public partial class PurchaseResult
	{
		/// <summary>
		/// The result of a purchase the store already holds as bought (an unconsumed one), so it
		/// goes on to validation as a successful purchase.
		/// </summary>
		public static PurchaseResult Create(Purchase purchase)
		{
			return new PurchaseResult { successful = true, purchase = purchase };
		}
	}
}
