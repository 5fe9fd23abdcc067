/*
 * Modal offering the mini subscription, read from game settings on Init. Init starts the price
 * coroutine, fills in the VIP points, hides the level and VIP hints for players who already have
 * VIP status, and picks the prolong or first-purchase caption. It then starts a timer that ticks
 * every second. The window closes itself when the sale can no longer be shown or after a purchase
 * completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using NetworkProtocol.Sales;

using UnityEngine;
using UnityEngine.UI;

using OnePF;
using logger = LogModule<LogModuleConfigs.UISystem>;



public class MiniSubscriptionSaleWindow : ControlModal {
	[SerializeField] protected Text discriptionText;
	[SerializeField] protected Text costText;
	[SerializeField] protected Text timerText;
	[SerializeField] protected Text vipPointsText;
	[SerializeField] protected Text getLevelText;
	[SerializeField] protected Text getVipText;
	[SerializeField] protected Button buyButton;
	[SerializeField] protected Text title;
	private Balance.HardSubscriptionMiniItem miniSubscription;

	/// <summary>
	/// Fills the cost and description in three phases: a placeholder, then animated dots while the
	/// inventory loads, then the store price. Once the subscription has been bought at least once,
	/// the description uses the "prolong" text keys.
	/// </summary>
	private IEnumerator SetPrice() {
		string crystalsStr = miniSubscription.dailyAmount.ToString ();
		costText.text = LC.T ("price_not_available");
		discriptionText.text = R.profile.Sales.SubscriptionSale.BoughtTimes != 0
			? LC.T ("prolong_mini_subscription_description", crystalsStr, LC.T ("price_not_available"))
			: LC.T ("mini_subscription_description", crystalsStr, LC.T ("price_not_available"));
		while (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable) {
			yield return null;
		}
		int cnt = 0;
		while (SingletonComponent<InAppPurchaseManager>.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available) {
			// As cnt goes 1, 2, 3, the text shows 2, 3, 1 dots.
			string str = new string ('.', ++cnt % 3 + 1);
			costText.text = str;
			discriptionText.text =  R.profile.Sales.SubscriptionSale.BoughtTimes != 0
				? LC.T ("prolong_mini_subscription_description", crystalsStr, str)
				: LC.T ("mini_subscription_description", crystalsStr, str);
			yield return new WaitForSeconds (.25f);
		}
		// The price is looked up directly by productId. If no detail is found, the last dots stay
		// on screen and an error is logged.
		SkuDetails detail = SingletonComponent<InAppPurchaseManager>.Instance.GetPurchaseInfo (miniSubscription.productId);
		if (detail != null) {
			costText.text = LC.T ("buy_cost_button", detail.Price);
			discriptionText.text =  R.profile.Sales.SubscriptionSale.BoughtTimes != 0
				? LC.T ("prolong_mini_subscription_description", crystalsStr, detail.Price)
				: LC.T ("mini_subscription_description", crystalsStr, detail.Price);
		} else {
			logger.e ("Can't find puchase detail for " + miniSubscription.productId);
		}
	}

	public void Init() {
		miniSubscription = B.gameSettings.sales.subscriptionSale.subsription;
		StartCoroutine (SetPrice ());
		vipPointsText.text = miniSubscription.BaseAmount (R.profile).ToString();

		if (R.profile.VipStatus.Status > 0) {
			getLevelText.SetActive (false);
			getVipText.SetActive (false);
		}

		title.text = LC.T (R.profile.Sales.SubscriptionSale.BoughtTimes != 0 ? "prolong_mini_subscription_caption" : "mini_subscription_caption");

		RefreshTimer ();
		InvokeRepeating("RefreshTimer", 1f, 1f);
	}

	private void RefreshTimer() {
        if (B.gameSettings.sales.subscriptionSale.CanShowSale(R.profile, R.time.TrustedTime)) {
            // Same countdown rule as the sale icon: sale duration minus time elapsed since the
            // start, or time until the VIP subscription timestamp after exactly one purchase.
            TimeSpan timeLeft = B.gameSettings.sales.subscriptionSale.saleTime.timeSpan - (R.time.TrustedTime - DateTimeExtensions.ToDateTimeFromUnixTimestamp(R.profile.Sales.SubscriptionSale.StartTimestamp));
            if (R.profile.Sales.SubscriptionSale.BoughtTimes == 1) {
                timeLeft = DateTimeExtensions.ToDateTimeFromUnixTimestamp(R.profile.VipStatus.SubsriptionTimestamp) - R.time.TrustedTime;
            }
            timerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
        }
        else {
            // Stops the repeating refresh before closing so it doesn't fire on a closed window.
            CancelInvoke();
            Close();
        }
	}

	public void OnBuy() {
		if (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable) {
			MessageBox.ShowMessage(LC.T(SingletonComponent<InAppPurchaseManager>.Instance.BillingNotAvailableMessageKey),
					() => { });
			return;
		}
		
		if (SingletonComponent<InAppPurchaseManager>.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available) {
			return;
		}

		// The window may be gone by the time the purchase finishes, so `this` is checked before
		// closing.
		SingletonComponent<PurchaseController>.Instance.BuyItem(miniSubscription, false, () => {
			if (this) {
				Close();
			}
		});
	}
}
