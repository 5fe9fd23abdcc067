/*
 * Modal that shows one hard-currency store item and buys it. Init fills the caption, icon and
 * amounts, or hands subscription items to InitSubscription. Both paths store the item, the
 * one-time-offer flag and the callback, then start SetPrice, which waits for billing and inventory
 * before showing a localized price. Buy sends the purchase through PurchaseController, and on
 * completion the window closes and runs the stored callback.
 */
using System;
using System.Collections;
using Balance;
using OnePF;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemWindow : ControlModal
{
	[SerializeField]
	private Text caption;

	[SerializeField]
	private Text price;

	[SerializeField]
	private Image icon;

	[SerializeField]
	private Text basic;

	[SerializeField]
	private Text bonus;

	[SerializeField]
	private Text vipBonus;

	[SerializeField]
	private Text total;

	[SerializeField]
	private Text totalInfo;

	[SerializeField]
	private Text subscription;

	[SerializeField]
	private Text description;

	private Action onBought;

	[System.NonSerialized]
	private HardCurrencyItem item;

	private bool oneTimeOffer;

	public void Init(HardCurrencyItem item, bool oneTimeOffer, Action onBought)
	{
		// Subscriptions take their own path, which shows the subscription text and adds the daily
		// payout to the total.
		if (item is HardSubscriptionItem)
		{
			InitSubscription(item as HardSubscriptionItem, oneTimeOffer, onBought);
			return;
		}
		subscription.SetActive(false);
		this.item = item;
		this.oneTimeOffer = oneTimeOffer;
		this.onBought = onBought;
		caption.text = item.caption;
		icon.sprite = (Sprite)item.icon;
		basic.text = item.BaseAmount(R.profile).ToString();
		bonus.text = item.BonusAmount(oneTimeOffer).ToString();
		total.text = item.FullAmount(R.profile, oneTimeOffer).ToString();
		vipBonus.text = item.VipBonusAmount(R.profile, oneTimeOffer).ToString();
		subscription.gameObject.SetActive(false);
		StartCoroutine(SetPrice());
	}

	private void InitSubscription(HardSubscriptionItem item, bool oneTimeOffer, Action onBought)
	{
		this.item = item;
		this.oneTimeOffer = oneTimeOffer;
		this.onBought = onBought;
		caption.text = item.GetCaption(R.profile.VipStatus.UpgradeLevel);
		icon.sprite = item.GetIcon(R.profile.VipStatus.UpgradeLevel);
		basic.text = item.BaseAmount(R.profile).ToString();
		// These null checks let the subscription layout leave optional texts unassigned.
		if (subscription != null)
		{
			subscription.gameObject.SetActive(true);
		}
		// The cast truncates TotalDays before multiplying, e.g. 30.5 days with dailyAmount 10
		// gives 30 * 10 = 300.
		int totalDailyPayout = (int)item.duration.timeSpan.TotalDays * item.dailyAmount;
		if (subscription != null)
		{
			subscription.text = LC.T("subscription_amber_for_month_description", (int)item.duration.timeSpan.TotalDays, totalDailyPayout);
		}
		if (bonus != null)
		{
			bonus.text = $"{item.dailyAmount}x{(int)item.duration.timeSpan.TotalDays}";
		}
		if (totalInfo != null)
		{
			totalInfo.text = LC.T("total_for_subscription", (int)item.duration.timeSpan.TotalDays);
		}
		if (total != null)
		{
			// The total includes the whole duration's payout, e.g. FullAmount 100 plus payout 300
			// shows 400.
			total.text = (item.FullAmount(R.profile, oneTimeOffer) + totalDailyPayout).ToString();
		}
		if (vipBonus != null)
		{
			vipBonus.text = item.VipBonusAmount(R.profile, oneTimeOffer).ToString();
		}
		if (description != null)
		{
			description.text = item.GetDescription(R.profile.VipStatus.UpgradeLevel);
		}
		StartCoroutine(SetPrice());
	}

	/// <summary>
	/// Shows a placeholder, polls each frame until billing is available, then animates every
	/// quarter second until the inventory is Available, and finally shows the price from the SKU
	/// details.
	/// </summary>
	private IEnumerator SetPrice()
	{
		price.text = LC.T("price_not_available");
		while (!InAppPurchaseManager.Instance.IsBillingAvailable)
		{
			yield return null;
		}
		int cnt = 0;
		while (InAppPurchaseManager.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available)
		{
			Text text = price;
			int dotCharCode = 46;
			int nextCnt = cnt + 1;
			cnt = nextCnt;
			// The counter is incremented before the modulo, so the run length cycles 2, 3, 1: cnt
			// 1 gives 1 % 3 + 1 = 2.
			text.text = new string((char)dotCharCode, nextCnt % 3 + 1);
			yield return new WaitForSeconds(0.25f);
		}
		// With no SKU details for the product id, an error is logged and the last text shown
		// (placeholder or dots) stays.
		SkuDetails purchaseInfo = InAppPurchaseManager.Instance.GetPurchaseInfo(item.productId);
		if (purchaseInfo != null)
		{
			price.text = LC.T("buy_cost_button", purchaseInfo.Price);
		}
		else
		{
			LogModule<LogModuleConfigs.UISystem>.e("Can't find puchase detail for {0}", item.productId);
		}
	}

	/// <summary>
	/// Without billing a message box explains why; while inventory is still loading the tap is
	/// ignored.
	/// </summary>
	public void Buy()
	{
		if (!InAppPurchaseManager.Instance.IsBillingAvailable)
		{
			MessageBox.ShowMessage(LC.T(InAppPurchaseManager.Instance.BillingNotAvailableMessageKey), delegate
			{
			});
		}
		else
		{
			if (InAppPurchaseManager.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available)
			{
				return;
			}
			PurchaseController.Instance.BuyItem(item, oneTimeOffer, delegate
			{
				// Unity's overloaded equality makes a destroyed window compare to null, so Close
				// and the callback are skipped if the window was destroyed before the purchase
				// completed.
				if (this != null)
				{
					Close();
					onBought();
				}
			});
		}
	}
}
