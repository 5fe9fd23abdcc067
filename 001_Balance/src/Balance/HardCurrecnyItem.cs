/*
 * Balance data for one hard-currency purchase: store purchase id, base and bonus amounts, icon,
 * and caption and description keys passed to LC.T.
 */
using UnityEngine;

namespace Balance
{
	public class HardCurrecnyItem : BalanceObject<HardCurrecnyItem>
	{
		public NetworkProtocol.CurrencyType type = NetworkProtocol.CurrencyType.Crystals;

		[SerializeField] protected string captionKey = string.Empty;


		[SerializeField] protected string descriptionKey = string.Empty;


		public string purchaseID;

		public int baseAmount;

		public int bonusAmount;

		public AssetRef<Sprite> icon;

		public string caption
		{
			get { return LC.T(captionKey); }
		}

		public string description
		{
			get { return LC.T(descriptionKey); }
		}

		public int Amount(NetworkProtocol.VipStatus vipStatus)
		{
			// Adds the VIP bonus percentage on top of base plus bonus, then truncates; e.g. base
			// 100, bonus 20 and 10 percent give 120 + 12 = 132.
			return baseAmount + bonusAmount +
			       (int) ((baseAmount + bonusAmount) * B.gameSettings.vip[vipStatus].bonusAmberPersent / 100.0);
		}
	}
}
