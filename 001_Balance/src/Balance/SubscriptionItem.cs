/*
 * Balance data for a subscription offer: purchase id, a base amount defaulting to 120, remideDays
 * defaulting to 5, duration, icon, and caption and description keys passed to LC.T.
 */
using UnityEngine;

namespace Balance
{
	public class SubscriptionItem : BalanceObject<SubscriptionItem>
	{
		public int baseAmount = 120;

		public double remideDays = 5.0;

		[SerializeField] protected string captionKey = string.Empty;

		[SerializeField] protected string descriptionKey = string.Empty;

		public string purchaseID;

		public TimeSpanContainer duration;

		public AssetRef<Sprite> icon;

		public string caption
		{
			get { return LC.T(captionKey); }
		}

		public string description
		{
			get { return LC.T(descriptionKey); }
		}
	}
}
