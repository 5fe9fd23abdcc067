/*
 * Modal confirming a paid shop refresh. Init stores the shop and a callback and fixes the price
 * for the shop's current refresh count; OnRefreshButton checks currency, closes, asks the store
 * service to refresh the shop by its type name, then runs the callback.
 */
using Balance;
using NetworkProtocol;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RefreshShopWindow : ControlModal
{
	[SerializeField]
	protected Text title;
	[SerializeField]
	protected Text refreshedTimes;

	NetworkProtocol.Shops.ShopItems shop;
	System.Action onRefresh;
	Currency refreshPrice;

	public void Init(NetworkProtocol.Shops.ShopItems shop, System.Action onRefresh)
	{
		this.shop = shop;
		this.onRefresh = onRefresh;
		refreshPrice = shop.iShop.Settings.refreshPrice.Get(shop.iShop.RefreshTimes);

		string refreshPriceCountable = ((Balance.CurrencyItem)refreshPrice.ToCurrencyItem().item).CountableCaption;

		title.text = LC.T("window_refresh_shop_title", refreshPrice.Amount, refreshPriceCountable);
		refreshedTimes.text = LC.T("window_refresh_shop_refreshed", shop.iShop.RefreshTimes);
	}

	public void OnRefreshButton()
	{
		if (!StoreWindow.CheckHasEnoughCurrency(refreshPrice))
		{
			return;
		}

		Close();
		R.services.storeService.RefreshStore(shop.GetType().Name);
		onRefresh();
	}
}
