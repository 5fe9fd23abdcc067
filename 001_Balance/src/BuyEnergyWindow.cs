/*
 * Modal for buying energy: Start fills the title with the price for the current purchase count and
 * the amount granted, plus a line with today's purchases against the VIP daily cap, and
 * BuyEndurance checks currency, calls the store service and closes.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class BuyEnergyWindow : ControlModal
{
	[SerializeField]
	protected Text title;
	[SerializeField]
	protected Text boughtTimes;

	protected void Start()
	{
		title.text = LC.T("window_buy_endurance_title",
			B.gameSettings.shops.endurance.price.Get(R.profile.EnergyShop.EnergyBuyCountRestoreTimer.Consumed).Amount,
			B.gameSettings.shops.endurance.amount);

		boughtTimes.text = LC.T("window_buy_endurance_bought",
			R.profile.EnergyShop.TodayEnergyBoughtTimes,
			R.profile.EnergyShop.MaxEnergyBoughtTimesPerDay(R.profile.VipStatus));
	}

	public void BuyEndurance()
	{
		if (!StoreWindow.CheckHasEnoughCurrency(B.gameSettings.shops.endurance.price.Get(R.profile.EnergyShop.EnergyBuyCountRestoreTimer.Consumed)))
		{
			return;
		}

		R.services.storeService.BuyEndurance();
		Close();
	}

	/// <summary>
	/// Returns true when current energy covers the cost; otherwise it shows a confirm box whose
	/// accept action goes to adding energy, and returns false.
	/// </summary>
	public static bool CheckHasEnoughEnergy(int energy)
	{
		if (R.profile.Energy.Value < energy)
		{
            MessageBox.ShowSystemConfirmMessage(LC.T("not_enought_energy"),
                delegate{ SingletonComponent<GameGoTo>.Instance.AddEnegry(); }, delegate{});
				return false;
		}

		return true;
	}
}
