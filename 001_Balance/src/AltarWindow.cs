/*
 * Drives the chest altar window: it shows the bronze and gold chest offers, switches each
 * single-chest slot between a free button and a paid button with its price, and runs the purchase
 * flow. Start fills the fixed labels and forces a first refresh, then Update repeats the refresh
 * every frame. Cached flags and strings make sure UI objects are only touched when the shown state
 * changes. Free claims call the store service at once, while paid buys check funds, block input,
 * play the currency, smoke and sparks particles and wait for them. Both paths take a profile
 * snapshot before the store call and end by opening a receipt window with the new items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class AltarWindow : ControlModal
{
	[SerializeField] protected GameObject altar;
	[SerializeField] protected Text bronzeTimerOrChancesText;
	[SerializeField] protected Text goldTimerOrChancesText;

	[SerializeField] protected Text singleBronzeCostText;
	[SerializeField] protected Text singleGoldCostText;

	[SerializeField] protected Text packBronzeCostText;
	[SerializeField] protected Text packGoldCostText;

	[SerializeField] protected Text buttonGetBronzeText;
	[SerializeField] protected Text buttonGetGoldText;

	[SerializeField] protected Text buttonGetBronzeFreeText;
	[SerializeField] protected Text buttonGetGoldFreeText;
	
	[SerializeField] protected Text buttonGetBronzePackText;
	[SerializeField] protected Text buttonGetGoldPackText;

	[SerializeField] protected Text bronzePackSizeText;
	[SerializeField] protected Text goldPackSizeText;

	/// <summary>
	/// Each free button object is toggled as a group, always in the opposite state to the single
	/// paid button below it.
	/// </summary>
	[SerializeField] protected GameObject[] buttonGetBronzeFree;
	[SerializeField] protected GameObject   buttonGetBronze;
	[SerializeField] protected GameObject[] buttonGetGoldFree;
	[SerializeField] protected GameObject   buttonGetGold;

	[SerializeField] protected GameObject   get1CoinsAnimation; 
	[SerializeField] protected GameObject   get10CoinsAnimation;

	[SerializeField] protected GameObject   get1AmberAnimation;
	[SerializeField] protected GameObject   get10AmberAnimation;

	[SerializeField] protected GameObject   altarSmokeAnimation;
	[SerializeField] protected GameObject   altarSparksAnimation;

	/// <summary>
	/// Free state last applied to the buttons; it starts false, so the first refresh must be forced
	/// to set the buttons when no free chest is ready.
	/// </summary>
	bool bronzeFree = false;
	bool goldFree = false;

	/// <summary>
	/// Last string written to each label, compared every frame so the Text is only reassigned when
	/// the string changes.
	/// </summary>
	string bronzeTimerValue = string.Empty;
	string goldTimerValue = string.Empty;

	protected override void Awake()
	{
		base.Awake();

		// ParticleSystems for altar animations are not in GUIModel, so we set theirs sortingOrder manually
		altar.GetComponentInChildren<ParticleSystem>().gameObject.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		get1CoinsAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		get10CoinsAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		get1AmberAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		get10AmberAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		altarSmokeAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
		altarSparksAnimation.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder + 2); 
	}

	protected void Start()
	{
		bronzePackSizeText.text = B.gameSettings.chestShop.bronzeChestPackSize.ToString();
		goldPackSizeText.text = B.gameSettings.chestShop.goldChestPackSize.ToString();

		buttonGetBronzeText.text = string.Format(Language.Get("window_altar_button_get"), 1);
		buttonGetGoldText.text = string.Format(Language.Get("window_altar_button_get"), 1);

		buttonGetBronzeFreeText.text = string.Format(Language.Get("window_altar_button_get_free"), 1);
		buttonGetGoldFreeText.text = string.Format(Language.Get("window_altar_button_get_free"), 1);

		buttonGetBronzePackText.text = string.Format(Language.Get("window_altar_button_get"), B.gameSettings.chestShop.bronzeChestPackSize);
		buttonGetGoldPackText.text = string.Format(Language.Get("window_altar_button_get"), B.gameSettings.chestShop.goldChestPackSize);

		// Force is needed here because the cached flags start false, and an unforced refresh of a
		// paid slot would leave the buttons untouched.
		RefreshBronzeFreeChest(true);
		RefreshGoldFreeChest(true);
		UpdateAvailablePrices();
	}

	/// <summary>
	/// Runs every frame so the countdown text and the free or paid switch follow the profile's
	/// timers.
	/// </summary>
	void Update()
	{
		UpdateAvailablePrices();
	}

	protected void UpdateAvailablePrices()
	{
		packBronzeCostText.text = StoreWindow.FormatPrice(B.gameSettings.chestShop.bronzeChestPackPrice);
		packGoldCostText.text = StoreWindow.FormatPrice(B.gameSettings.chestShop.goldChestPackPrice);

		RefreshBronzeFreeChest();
		RefreshGoldFreeChest();
	}

	void RefreshBronzeFreeChest(bool force = false)
	{
		var timeForNextBronzeChest = R.profile.ChestShop.TimeUntilNextRefillBronze;
		// Remaining free claims, e.g. a maximum of 5 with 2 consumed gives 3, shown as "3/5".
		int availableBronzeChestnuts = B.gameSettings.chestShop.maxBronzeChestsConsumption - R.profile.ChestShop.BronzeChestConsumedCount;

		// Bronze is free only when its refill time has run out and refills are not locked; a
		// locked refill keeps the slot paid even at zero time.
		if (timeForNextBronzeChest == TimeSpan.Zero && !R.profile.ChestShop.IsBronzeChestRefillLocked)
		{
			// Label and buttons are rewritten only on the switch into the free state or when
			// forced, so the chances count is not refreshed while the slot stays free.
			if (!bronzeFree || force)
			{
				bronzeTimerOrChancesText.text = string.Format(Language.Get("window_altar_free_chances"), string.Format("{0}/{1}", availableBronzeChestnuts,
				                                                                                                      B.gameSettings.chestShop.maxBronzeChestsConsumption));
				singleBronzeCostText.text = 0.ToString();

				buttonGetBronzeFree.ForEach(b => b.SetActive(true));
				buttonGetBronze.SetActive(false);

				bronzeFree = true;
			}
		}
		else
		{
			string timerValue;
			// While locked, the label shows the remaining chances instead of a countdown.
			if (R.profile.ChestShop.IsBronzeChestRefillLocked)
			{
				timerValue = string.Format(Language.Get("window_altar_free_chances"), string.Format("{0}/{1}", availableBronzeChestnuts, 
				                                                                                    B.gameSettings.chestShop.maxBronzeChestsConsumption));
			}
			else
			{
				timerValue = string.Format(Language.Get("window_altar_free_in"), timeForNextBronzeChest);
			}

			if (!bronzeTimerValue.Equals(timerValue))
			{
				bronzeTimerOrChancesText.text = timerValue;
				bronzeTimerValue = timerValue;
			}

			if (bronzeFree || force)
			{
				buttonGetBronzeFree.ForEach(b => b.SetActive(false));
				buttonGetBronze.SetActive(true);
				bronzeFree = false;
			}

			// The paid price is rewritten on every frame the slot is not free.
			singleBronzeCostText.text = StoreWindow.FormatPrice(B.gameSettings.chestShop.bronzeChestPrice);
		}
	}

	void RefreshGoldFreeChest(bool force = false)
	{
		var timeForNextGoldChest = R.profile.ChestShop.TimeUntilNextRefillGold;
		// Gold has no lock check: a zero refill time alone makes it free.
		if (timeForNextGoldChest == TimeSpan.Zero)
		{
			if (!goldFree || force)
			{
				// The chances count is shown against a fixed maximum of 1.
				goldTimerOrChancesText.text = string.Format(Language.Get("window_altar_free_chances"), string.Format("{0}/1", R.profile.ChestShop.GoldChestAvailableAmount));
				singleGoldCostText.text = 0.ToString();

				buttonGetGoldFree.ForEach(b => b.SetActive(true));
				buttonGetGold.SetActive(false);

				goldFree = true;
			}
		}
		else
		{
			// Total hours are used so times over a day keep counting, e.g. 25h 3m 7s becomes
			// "25:03:07" rather than wrapping to 01.
			string timerValue = string.Format("{0:00}:{1:00}:{2:00}", (int)timeForNextGoldChest.TotalHours, timeForNextGoldChest.Minutes, timeForNextGoldChest.Seconds);
			if (!goldTimerValue.Equals(timerValue))
			{
				goldTimerOrChancesText.text = string.Format(Language.Get("window_altar_free_in"), timerValue);
				goldTimerValue = timerValue;
			}

			if (goldFree || force)
			{
				buttonGetGoldFree.ForEach(b => b.SetActive(false));
				buttonGetGold.SetActive(true);
				goldFree = false;
			}

			singleGoldCostText.text = StoreWindow.FormatPrice(B.gameSettings.chestShop.goldChestPrice);
		}
	}
	
	public void GetBronzeChestFree()
	{
		// The matching buy action and single-chest price go along to the receipt window with an
		// amount of 1.
		GetFreeChest(() => R.services.storeService.FreeBronzeChest(), () => R.services.storeService.BuyBronzeChest(), B.gameSettings.chestShop.bronzeChestPrice, 1);
	}

	public void GetGoldChestFree()
	{
		GetFreeChest(() => R.services.storeService.FreeGoldChest(), () => R.services.storeService.BuyGoldChest(), B.gameSettings.chestShop.goldChestPrice, 1);
	}

	public void GetBronzeChest()
	{
		// Single buys play the one-coin or one-amber animation; pack buys below use the ten-coin
		// or ten-amber animation with the pack size as the amount.
		StartCoroutine(BuyChest(() => R.services.storeService.BuyBronzeChest(), B.gameSettings.chestShop.bronzeChestPrice, 1, get1CoinsAnimation));
	}

	public void GetGoldChest()
	{
		StartCoroutine(BuyChest(() => R.services.storeService.BuyGoldChest(), B.gameSettings.chestShop.goldChestPrice, 1, get1AmberAnimation));
	}

	public void GetBronzePackChest()
	{
		StartCoroutine(BuyChest(() => R.services.storeService.BuyBronzeChestPack(), B.gameSettings.chestShop.bronzeChestPackPrice, B.gameSettings.chestShop.bronzeChestPackSize, get10CoinsAnimation));
	}

	public void GetGoldPackChest()
	{
		StartCoroutine(BuyChest(() => R.services.storeService.BuyGoldChestPack(), B.gameSettings.chestShop.goldChestPackPrice, B.gameSettings.chestShop.goldChestPackSize, get10AmberAnimation));
	}

	/// <summary>
	/// Free claims skip the funds check, input blocking and animations, and open the receipt at
	/// once.
	/// </summary>
	void GetFreeChest(Func<List<ItemInstance>> getFreeAction, Func<List<ItemInstance>> buyAction, Currency currency, int amount)
	{
		R.profile.MakeSnapshot();

		List<ItemInstance> newItems = getFreeAction();

		ReceiptAltarWindow window = Scene.Instantiate(B.resources.windows.receiptAltarWindowPrefab);
		window.Init(newItems, currency, amount, buyAction);
	}

	IEnumerator BuyChest(Func<List<ItemInstance>> buyAction, Currency currency, int amount, GameObject currencyAnimation)
	{
		// Leaves before any snapshot or input change when funds are short.
		if (!StoreWindow.CheckHasEnoughCurrency(currency))
			yield break;

		// Input stays blocked from before the store call until all three particle systems have
		// stopped.
		Singleton<UIDisableInput>.Instance.DisableInput();

		R.profile.MakeSnapshot();

		List<ItemInstance> newItems = buyAction();

		ParticleSystem currencyPS = currencyAnimation.GetComponent<ParticleSystem>();
		ParticleSystem smokePS = altarSmokeAnimation.GetComponent<ParticleSystem>();
		ParticleSystem sparksPS = altarSparksAnimation.GetComponent<ParticleSystem>();

		currencyPS.Play();
		smokePS.Play();
		sparksPS.Play();

		// The three systems start together, so these loops run in sequence and finish once the
		// longest one has stopped.
		while (currencyPS.isPlaying)
			yield return null;

		while (smokePS.isPlaying)
			yield return null;

		while (sparksPS.isPlaying)
			yield return null;

		Singleton<UIDisableInput>.Instance.EnableInput();

		ReceiptAltarWindow window = Scene.Instantiate(B.resources.windows.receiptAltarWindowPrefab);
		window.Init(newItems, currency, amount, buyAction);
	}
}
