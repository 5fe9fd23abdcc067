/*
 * Store modal with two panels chosen by a static flag: VIP benefits for a browsable level, and a
 * shop list of purchase plates. Refresh rebuilds everything from the profile and game settings
 * each call. It updates the VIP progress slider and texts, then rebuilds the benefit rows for
 * currentStatus. It also clones a hidden template plate per item and records the plates in
 * itemPlates for OpenBuyItemWindow. Plates receive Refresh as their bought callback, so a purchase
 * redraws the window. Static helpers check the wallet against a price and format it.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class StoreWindow : ControlModal
{
	[SerializeField]
	private GameObject benefitsPanel;

	[SerializeField]
	private GameObject storePanel;

	[SerializeField]
	private Text vipStatus;

	[SerializeField]
	private Text vipSliderText;

	[SerializeField]
	private Slider vipSlider;

	[SerializeField]
	private Text requiredForVipStatus;

	[SerializeField]
	private Text vipBenefits;

	[SerializeField]
	private Text prevVipStatus;

	[SerializeField]
	private Text nextVipStatus;

	[SerializeField]
	private Text benefitDescriptionText;

	[SerializeField]
	private GameObject benefitLine;

	[SerializeField]
	private Button nextVip;

	[SerializeField]
	private Button prevVip;

	[SerializeField]
	private StoreItemPlate storePlate;

	/// <summary>
	/// Cleared on every Refresh and filled only while the shop panel is active, so
	/// OpenBuyItemWindow finds nothing while benefits are shown.
	/// </summary>
	private Dictionary<HardStoreItem, StoreItemPlate> itemPlates = new Dictionary<HardStoreItem, StoreItemPlate>();

	/// <summary>
	/// Static, so the last chosen panel carries over to the next window instance.
	/// </summary>
	private static bool storeEnabled = true;

	/// <summary>
	/// VIP level whose benefits are shown; Awake and OnBenefits(int) clamp it to 1 through the last
	/// vip index, and Refresh hides the next/prev buttons at those bounds.
	/// </summary>
	private int currentStatus;

	/// <summary>
	/// Meant to be called on the prefab: the static flag is set to the shop before the copy is
	/// instantiated.
	/// </summary>
	public StoreWindow OpenStoreFromPrefab()
	{
		storeEnabled = true;
		return global::Scene.Instantiate(this);
	}

	public void OpenBuyItemWindow(HardStoreItem item)
	{
		StoreItemPlate plate = null;
		// A destroyed plate compares equal to null under Unity's equality and is skipped.
		if (itemPlates.TryGetValue(item, out plate) && plate != null)
		{
			plate.OnBuy();
		}
	}

	private void Refresh()
	{
		benefitsPanel.SetActive(!storeEnabled);
		storePanel.SetActive(storeEnabled);
		// Next level's unlock cost, clamped to the last entry, e.g. with 5 levels and status 4 the
		// index is min(5, 4) = 4.
		int currencyForUnlock = B.gameSettings.vip[Mathf.Min(R.profile.VipStatus.Status + 1, B.gameSettings.vip.Length - 1)].currencyForUnlock;
		vipSliderText.text = $"{R.profile.VipStatus.VipPointsAmount}/{currencyForUnlock}";
		requiredForVipStatus.SetActive(true);
		// At the top level the ratio text becomes the max label and the requirement hint is
		// hidden.
		if (R.profile.VipStatus.Status == B.gameSettings.vip.Length - 1)
		{
			vipSliderText.text = LC.T("max_amount");
			requiredForVipStatus.SetActive(false);
		}
		vipSlider.value = R.profile.VipStatus.VipPointsAmount;
		vipSlider.maxValue = currencyForUnlock;
		vipStatus.text = LC.T("game_panel_vip", R.profile.VipStatus.Status);
		// Points still needed are next unlock cost minus current points, e.g. 500 - 320 = 180 in
		// yellow, followed by the next level's name in red.
		requiredForVipStatus.text = LC.T("you_need_points_to", $"<color=yellow>{currencyForUnlock - R.profile.VipStatus.VipPointsAmount}</color>", "<color=red>" + LC.T("game_panel_vip", R.profile.VipStatus.Status + 1) + "</color>");
		GameSettings.VipStatus.Benefits benefits = B.gameSettings.vip[currentStatus];
		int currentStatusCurrencyForUnlock = benefits.currencyForUnlock;
		vipBenefits.text = LC.T("vip_benefits_text", currentStatus);
		benefitDescriptionText.text = LC.T("buy_ambres_to_get_benefits", currentStatusCurrencyForUnlock);
		prevVipStatus.text = LC.T("game_panel_vip", currentStatus - 1);
		nextVipStatus.text = LC.T("game_panel_vip", currentStatus + 1);
		nextVip.SetActive(currentStatus < B.gameSettings.vip.Length - 1);
		prevVip.SetActive(currentStatus > 1);
		if (benefitsPanel.activeSelf)
		{
			// Earlier benefit rows are removed, keeping only the template; Unity's Destroy takes
			// effect at frame end, so iterating the parent is not disturbed.
			foreach (Transform child in benefitLine.transform.parent)
			{
				if (child != benefitLine.transform)
				{
					Object.Destroy(child.gameObject);
				}
			}
			// The template is active only while cloning, so each clone starts active and the
			// template stays hidden.
			benefitLine.SetActive(value: true);
			foreach (string benefitText in Benefits(benefits))
			{
				GameObject benefitRow = UnityEngine.Object.Instantiate(benefitLine);
				benefitRow.SetParent(benefitLine.transform.parent);
				benefitRow.GetComponentInChildren<Text>().text = benefitText;
			}
			benefitLine.SetActive(value: false);
		}
		// Cleared before the early return, so the map is empty whenever the benefits panel shows.
		itemPlates.Clear();
		if (!storePanel.activeSelf)
		{
			return;
		}
		foreach (Transform child in storePlate.transform.parent)
		{
			if (child != storePlate.transform)
			{
				Object.Destroy(child.gameObject);
			}
		}
		storePlate.SetActive(true);
		// Plates are added in order: subscriptions passing CanShow for the trusted time, then
		// one-time offers, then regular offers.
		foreach (HardSubscriptionItem subscription in B.store.subscriptions)
		{
			if (subscription.CanShow(R.time.TrustedTime))
			{
				StoreItemPlate subscriptionPlate = UnityEngine.Object.Instantiate(storePlate);
				// Subscription plates are never one-time offers; Refresh redraws the store after a
				// purchase.
				subscriptionPlate.Init(subscription, false, Refresh);
				subscriptionPlate.SetParent(storePlate.transform.parent);
				itemPlates[subscription] = subscriptionPlate;
			}
		}
		// An item may get two plates; since itemPlates is keyed by item, the regular plate
		// replaces the one-time plate in the map.
		AddHardCurrencyItemPlates(oneTimeOffer: true);
		AddHardCurrencyItemPlates(oneTimeOffer: false);
		storePlate.SetActive(false);
	}

	private void AddHardCurrencyItemPlates(bool oneTimeOffer)
	{
		foreach (HardCurrencyItem hardCurrencyItem in B.store.hardCurrencyItems)
		{
			// Bought one-time offers are matched by productId and skipped; the regular pass skips
			// none.
			if (oneTimeOffer && R.profile.VipStatus.BoughtOneTimeOffers.Contains(hardCurrencyItem.productId))
			{
				continue;
			}
			StoreItemPlate plate = UnityEngine.Object.Instantiate(storePlate);
			plate.Init(hardCurrencyItem, oneTimeOffer, Refresh);
			plate.SetParent(storePlate.transform.parent);
			itemPlates[hardCurrencyItem] = plate;
		}
	}

	/// <summary>
	/// Yields one localized line per applicable benefit in fixed order. Flags must be true and
	/// counts positive, but the coin multiplier must exceed 1.0 and the crusade count must exceed
	/// 1.
	/// </summary>
	private IEnumerable<string> Benefits(GameSettings.VipStatus.Benefits benefits)
	{
		if (benefits.canUseQuickTrips)
		{
			yield return LC.T("can_use_max_quick_trips");
		}
		if (benefits.freeTickets > 0)
		{
			yield return LC.T("vip_free_tickets", benefits.freeTickets);
		}
		if (benefits.restoreEnergyTimes > 0)
		{
			yield return LC.T("vip_restore_energy_times", benefits.restoreEnergyTimes);
		}
		if (benefits.bonusAmberPersent > 0.0)
		{
			yield return LC.T("vip_bonus_amber_percent", benefits.bonusAmberPersent);
		}
		if (benefits.midasTimes > 0)
		{
			yield return LC.T("vip_midas_times", benefits.midasTimes);
		}
		if (benefits.resetSkillPointsTimes > 0)
		{
			yield return LC.T("vip_reset_skill_points", benefits.resetSkillPointsTimes);
		}
		if (benefits.resetEliteLevelTimes > 0)
		{
			yield return LC.T("vip_reset_elite_levels", benefits.resetEliteLevelTimes);
		}
		if (benefits.resetArenaAttemptsTimes > 0)
		{
			yield return LC.T("vip_reset_arena", benefits.resetArenaAttemptsTimes);
		}
		if (benefits.skipArenaWaitTime)
		{
			yield return LC.T("vip_skip_arena_wait_time", benefits.skipArenaWaitTime);
		}
		if (benefits.resetGrandArenaAttempsTimes > 0)
		{
			yield return LC.T("vip_reset_grand_arena", benefits.resetGrandArenaAttempsTimes);
		}
		if (benefits.skipGrandArenaWaitTime)
		{
			yield return LC.T("vip_skip_grand_arena_wait_time", benefits.skipGrandArenaWaitTime);
		}
		if (benefits.additionalSkillPoints > 0)
		{
			yield return LC.T("vip_additional_skill_points", benefits.additionalSkillPoints);
		}
		if (benefits.campaignCoinsMultiplier > 1.0)
		{
			yield return LC.T("vip_campaing_coins_mult", benefits.campaignCoinsMultiplier);
		}
		if (benefits.resetCrusadeAttempsTimes > 1)
		{
			yield return LC.T("vip_reset_crusade_attemps", benefits.resetCrusadeAttempsTimes);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// The view starts at the player's own level clamped to 1..last, e.g. status 0 shows level
		// 1.
		currentStatus = Mathf.Clamp(R.profile.VipStatus.Status, 1, B.gameSettings.vip.Length - 1);
		Refresh();
	}

	private void Start()
	{
		Refresh();
		if (!InAppPurchaseManager.Instance.IsBillingAvailable)
		{
			MessageBox.ShowMessage(LC.T(InAppPurchaseManager.Instance.BillingNotAvailableMessageKey), delegate
			{
			});
		}
	}

	/// <summary>
	/// Cheat: adds 50 VIP points unless already at the top level, then redraws.
	/// </summary>
	public void OnAddVipPoints()
	{
		if (CheatManager.Enabled && R.profile.VipStatus.Status < B.gameSettings.vip.Length - 1)
		{
			R.services.cheatService.AddVipPoints(50);
			Refresh();
		}
	}

	public void OnNextVip()
	{
		// Bounds rely on Refresh hiding the buttons at the first and last level.
		currentStatus++;
		Refresh();
	}

	public void OnPrevVip()
	{
		currentStatus--;
		Refresh();
	}

	public void OnShop()
	{
		storeEnabled = true;
		Refresh();
	}

	public void OnBenefits(int requiredVipStatus)
	{
		// The requested level is clamped to 1..last before switching to benefits.
		currentStatus = Mathf.Clamp(requiredVipStatus, 1, B.gameSettings.vip.Length - 1);
		OnBenefits();
	}

	public void OnBenefits()
	{
		storeEnabled = false;
		Refresh();
	}

	public static bool CheckHasEnoughCurrency(int amount, CurrencyType type = CurrencyType.Coins)
	{
		// The amount is wrapped as free currency of the given type.
		Currency currency = new Currency();
		currency.Free = amount;
		currency.Type = type;
		return CheckHasEnoughCurrency(currency);
	}

	/// <summary>
	/// On a shortfall it opens the not-enough-money window with the difference, e.g. price 120 with
	/// 80 held gives 40, and returns false.
	/// </summary>
	public static bool CheckHasEnoughCurrency(Currency price)
	{
		if (R.profile.Wallet.HasEnoughMoney(price))
		{
			return true;
		}
		NotEnoughMoneyWindow notEnoughMoneyWindow = global::Scene.Instantiate(B.resources.windows.notEnoughMoneyWindow);
		Currency shortfall = new Currency();
		shortfall.Free = price.Amount - R.profile.Wallet[price.Type].Amount;
		shortfall.Type = price.Type;
		notEnoughMoneyWindow.Init(shortfall);
		return false;
	}

	public static string FormatPrice(Currency price)
	{
		// Unaffordable prices use the localized format with Amount; affordable ones print Free.
		if (!R.profile.Wallet.HasEnoughMoney(price))
		{
			return LC.T("not_enough_value_format", price.Amount);
		}
		return price.Free.ToString();
	}

	protected override void DoClose()
	{
		// Every close clears the profile's VIP notification flag before the base close runs.
		R.profile.VipStatus.ShowNotification = false;
		base.DoClose();
	}
}
