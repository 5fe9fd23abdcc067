/*
 * Shows a hero pack sale's hero icon with a countdown refreshed every second, and opens the sale
 * window on click. While the sale is claimable it shows the "bought" text, and it destroys itself
 * once the sale is neither active nor claimable.
 */
using System;
using NetworkProtocol;
using NetworkProtocol.Sales;
using UnityEngine;
using UnityEngine.UI;

public class HeroPackSaleIcon : MonoBehaviour {

	[SerializeField] protected Image heroIcon;
	[SerializeField] protected Text timerText;
	public HeroPackSale heroPackSale { get; private set; }

	public void Init(HeroPackSale heroPackSale) {
		this.heroPackSale = heroPackSale;
		heroIcon.sprite = heroPackSale.card.detail.icon;
		RefreshTimer();
		InvokeRepeating("RefreshTimer", 1f, 1f);
	}

	private void RefreshTimer() {
		// The end time is the sale start plus its configured duration. The remaining time is
		// clamped to zero so the countdown stops at 00:00:00.
		DateTime endSaleTime = DateTimeExtensions.ToDateTimeFromUnixTimestamp(heroPackSale.StartTimestamp) + heroPackSale.sale.activeSaleDuration.timeSpan;
		TimeSpan timeLeft = endSaleTime - R.time.TrustedTimeUtc;
		if (timeLeft < TimeSpan.Zero) {
			timeLeft = TimeSpan.Zero;
		}
		if (!heroPackSale.IsActive(R.time.TrustedTimeUtc) && !heroPackSale.CanBeClaimed) {
			Destroy(gameObject);
			return;
		}
		if (heroPackSale.CanBeClaimed) {
			timerText.text = LC.T("bought");
		} else {
			// Hours come from TotalHours, so a sale longer than a day shows, for example, 26:05:09
			// instead of wrapping at 24.
			timerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
		}
	}

	public void OnClick() {
		var window = Scene.Instantiate(B.resources.windows.heroPackSaleWindowPrefab);
		window.Init(heroPackSale);
	}

}
