/*
 * Modal for trading crystals for coins a limited number of times per VIP tier. Refresh runs at
 * start and on every focus and shows uses left, the price for the next use and the coin reward,
 * both keyed by uses consumed. Exchange either offers a higher VIP tier once the limit is reached,
 * or checks currency, runs the exchange and opens a result window whose closing refreshes this one
 * again.
 */
using Balance;
using NetworkProtocol;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeAmberToSilverWindow : ControlModal
{
	[SerializeField]
	protected Text chancesText;
	[SerializeField]
	protected Text amberCountText;
	[SerializeField]
	protected Text coinsCountText;
	[SerializeField]
	protected CustomButton okButton;
	[SerializeField]
	protected ExchangeAmberToSilverResultWindow resultWindow;

	protected void Start()
	{
		Refresh();
	}

	protected override void OnFocus()
	{
		base.OnFocus();
		Refresh();
	}

	NetworkProtocol.Currency GetCurrentAmberPrice()
	{
		int price = B.gameSettings.midas.GetPrice(R.profile.Midas.Consumed);
		Currency priceCurrency;
		priceCurrency = new Currency { Type = CurrencyType.Crystals, Free = price };
		return priceCurrency;
	}

	void Refresh()
	{
		int midasTimes = B.gameSettings.vip[R.profile.VipStatus].midasTimes;
		int midasTimesLeft = midasTimes - R.profile.Midas.Consumed;
		// When no uses remain, the zero or negative count goes through a separate format string
		// instead of being shown as a plain number.
		string chancesLeft = midasTimesLeft > 0 ? midasTimesLeft.ToString() : LC.T("not_enough_value_format", midasTimesLeft);
		chancesText.text = LC.T("WindowExchangeAmberSilver_text_2", chancesLeft, midasTimes);
		amberCountText.text = StoreWindow.FormatPrice(GetCurrentAmberPrice());
		coinsCountText.text = B.gameSettings.midas.GetReward(R.profile.Level, R.profile.Midas.Consumed).ToString();
	}

	public void Exchange()
	{
		bool isMaxLevel = R.profile.Midas.Consumed >= B.gameSettings.vip[R.profile.VipStatus].midasTimes;
		if (isMaxLevel)
		{
			VipStatusOffers.OfferHigherVipStatusIfAvailable(
				b => b.midasTimes > R.profile.Midas.Consumed,
				alreadyHasBenefit: B.gameSettings.vip[R.profile.VipStatus].midasTimes > 1
			);
			return;
		}

		if (!StoreWindow.CheckHasEnoughCurrency(GetCurrentAmberPrice()))
		{
			return;
		}

		ExchangeAmberToSilverResultWindow resultWindow = Scene.Instantiate(this.resultWindow);
		resultWindow.Init(R.services.storeService.UseMidas());
		resultWindow.onClose += Refresh;
	}
}
