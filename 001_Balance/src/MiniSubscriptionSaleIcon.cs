/*
 * Main-menu icon for the subscription sale. It is visible only while the sale can be shown, and a
 * countdown refreshed every second hides the icon once that stops being true. Clicking opens the
 * mini subscription window.
 */
using System;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class MiniSubscriptionSaleIcon : MonoBehaviour {
	[SerializeField] protected Image miniSubcriptionIcon;
	[SerializeField] protected Text timerText;

	
	public void Awake() {
		if (B.gameSettings.sales.subscriptionSale.CanShowSale(R.profile, R.time.TrustedTime))
		{
			gameObject.SetActive (true);
            RefreshTimer();
            InvokeRepeating("RefreshTimer", 1f, 1f);
        }
        else {
            gameObject.SetActive(false);
        }
    }

	private void RefreshTimer() {
        if (B.gameSettings.sales.subscriptionSale.CanShowSale(R.profile, R.time.TrustedTime)) {

            // Time left is the configured sale duration minus the time since the sale started.
            // After exactly one purchase (BoughtTimes == 1), it counts down to the VIP
            // subscription timestamp instead.
            TimeSpan timeLeft = B.gameSettings.sales.subscriptionSale.saleTime.timeSpan - (R.time.TrustedTime - DateTimeExtensions.ToDateTimeFromUnixTimestamp(R.profile.Sales.SubscriptionSale.StartTimestamp));
            if (R.profile.Sales.SubscriptionSale.BoughtTimes == 1) {
                timeLeft = DateTimeExtensions.ToDateTimeFromUnixTimestamp(R.profile.VipStatus.SubsriptionTimestamp) - R.time.TrustedTime;
            }
            timerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
        }
        else {
            gameObject.SetActive(false);
        }
	}

	public void OnClick() {
		var window = Scene.Instantiate(B.resources.windows.miniSubscriptionSaleWindowPrefab);
		window.Init();
	}
		

}
