/*
 * Modal window for one hero pack sale. It shows the hero model, the reward icons and store price
 * for the selected pack tier, a countdown, and buy and tier buttons. Init starts on the sale's
 * PackIndex, and Refresh rebuilds the whole view for the current tier after every tier change.
 * Buying goes through the purchase controller. Whenever the sale is claimable, whether at open or
 * after a purchase, Claim plays the tier's bought animation, claims through the rewards service,
 * closes the window and opens the hero window for the player's matching card.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using NetworkProtocol.Sales;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using logger = LogModule<LogModuleConfigs.UISystem>;

public class HeroPackSaleWindow : ControlModal {

	[SerializeField] protected BattleHero battleHero;
	[SerializeField] protected Text timerText;
	[SerializeField] protected Text priceText;
	[SerializeField] protected Text oldPriceText;
	[SerializeField] protected ItemIconCommon itemIconTemplate;
	[SerializeField] protected ItemIconCommon currencyIconTemplate;
	[SerializeField] protected RankedItemIcon rankIconTemplate;
	/// <summary>
	/// Indexed by the current tier in Claim, so each reachable tier index needs an entry here.
	/// </summary>
	[SerializeField] protected GameObject[] boughtAnimationPrefabs;
	LootInfoControl lootInfo;
	[SerializeField] protected Button buyButton;
	[SerializeField] protected Button nextButton;
	[SerializeField] protected Button prevButton;
	/// <summary>
	/// Index into sale.hardHeroPackItems; OnNext and OnPrev keep it within 0..Length-1.
	/// </summary>
	int currentItemIndex;

	List<SkuDetails> prices = new List<SkuDetails>();

	public HeroPackSale heroPackSale { get; private set; }

	public void Init(HeroPackSale heroPackSale) {
		this.heroPackSale = heroPackSale;
		currentItemIndex = heroPackSale.PackIndex;
		Refresh();
	}

	private void Refresh() {
		// Builds a card instance from the sale's card for the hero view, then copies the window
		// canvas's layer, sorting layer and order so the hero renders inside the UI.
		battleHero.Init(new CardInstance(-1, heroPackSale.card, 1), null);
		battleHero.gameObject.SetLayerRecursively("UI");
		battleHero.gameObject.UpdateSortingLayer(GetComponent<Canvas>().sortingLayerName);
		battleHero.gameObject.UpdateSortingOrder(GetComponent<Canvas>().sortingOrder);
		FillItemIcons(heroPackSale);
		StopCoroutine("SetPrice");
		StartCoroutine(SetPrice());
		RefreshTimer();
		// A sale that is already claimable goes straight to the claim animation. Otherwise any
		// earlier timer is cancelled first so repeated Refresh calls don't stack timers.
		if (heroPackSale.CanBeClaimed) {
			StartCoroutine(Claim());
		}
		else {
			CancelInvoke("RefreshTimer");
			InvokeRepeating("RefreshTimer", 1f, 1f);
		}

		if (prevButton) {
			// Prev is hidden on the first tier and next on the last. For example, with 3 tiers and
			// index 2, only prev shows.
			prevButton.SetActive(currentItemIndex > 0);
		}
		if (nextButton) {
			nextButton.SetActive(currentItemIndex < heroPackSale.sale.hardHeroPackItems.Length - 1);
		}
	}

	/// <summary>
	/// Shows a placeholder until billing is available, then animated dots until the store inventory
	/// loads, and finally the price of the SKU whose id matches the current tier's productId.
	/// </summary>
	private IEnumerator SetPrice () {
		priceText.text = LC.T ("price_not_available");
		oldPriceText.text = priceText.text;
		while (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable) {
			yield return null;
		}
		int cnt = 0;
		while (SingletonComponent<InAppPurchaseManager>.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available) {
			// As cnt goes 1, 2, 3, 4, the text shows 2, 3, 1, 2 dots.
			priceText.text = new string ('.', ++cnt % 3 + 1);
			oldPriceText.text = priceText.text;
			yield return new WaitForSeconds (.25f);
		}
		prices = SingletonComponent<InAppPurchaseManager>.Instance.GetAllPurchaseInfo ();
		SkuDetails detail = prices.Find(x => x.Sku == heroPackSale.sale.hardHeroPackItems[currentItemIndex].productId);
		if (detail != null) {
			priceText.text = LC.T ("buy_cost_button", detail.Price);
			float oldPrice = 0f;
			// The old price is the store's numeric price times the sale multiplier, with two
			// decimals; for example 4.99 × 2 gives 9.98. If PriceValue doesn't parse, the old
			// price repeats the current price text.
			if (float.TryParse(detail.PriceValue, out oldPrice)) {
				oldPrice = oldPrice * (float)heroPackSale.sale.saleMultiplyer;
				oldPriceText.text = LC.T ("buy_cost_button", string.Format("{0:0.00}", oldPrice));
			}
			else {
				oldPriceText.text = priceText.text;
			}
		} else {
			logger.e ("Can't find puchase detail for " + heroPackSale.sale.hardHeroPackItems[currentItemIndex].productId);
		}
	}

	/// <summary>
	/// Clears earlier icons but keeps the three templates. It then adds a soul gem icon for the
	/// hero's card with the tier's soulgem count, one ranked icon per equipment pack, and one icon
	/// per reward item, using the currency template when ShouldShowAsCurrencyItem says so. The
	/// templates are hidden at the end.
	/// </summary>
	private void FillItemIcons(HeroPackSale heroPackSale) {

		foreach (Transform child in itemIconTemplate.transform.parent) {
			if (child == itemIconTemplate.transform || child == rankIconTemplate.transform || child == currencyIconTemplate.transform) {
				continue;
			}
			Destroy(child.gameObject);
		}
		var iconObj = Instantiate(itemIconTemplate);
		iconObj.SetActive(true);
		iconObj.transform.SetParent(itemIconTemplate.transform.parent, false);
		var icon = iconObj;

		icon.itemInstance = new ItemStack() {
			item = SoulGemItem.Get(heroPackSale.card),
			amount = heroPackSale.sale.hardHeroPackItems[currentItemIndex].reward.soulgemsCount
		};
		icon.onTouchActionItemInstance = ShowItemInstanceInfo;

		foreach (var equipmentPack in heroPackSale.sale.hardHeroPackItems[currentItemIndex].reward.equipmentPacks) {
			var rankIcon = Instantiate(rankIconTemplate);
			icon = rankIcon;
			icon.SetActive(true);
			icon.transform.SetParent(itemIconTemplate.transform.parent, false);
			icon.itemInstance = equipmentPack;

			rankIcon.rank = equipmentPack.rank;
			icon.onTouchActionItemInstance = ShowItemInstanceInfo;
		}

		foreach (var item in heroPackSale.sale.hardHeroPackItems[currentItemIndex].reward.items) {
			var obj = Instantiate(ItemIconCommon.ShouldShowAsCurrencyItem(item.item) ? currencyIconTemplate : itemIconTemplate);
			obj.SetActive(true);
			obj.transform.SetParent(itemIconTemplate.transform.parent, false);
			icon = obj;
			icon.itemInstance = item;
			icon.onTouchActionItemInstance = ShowItemInstanceInfo;
		}

		itemIconTemplate.gameObject.SetActive(false);
		rankIconTemplate.gameObject.SetActive(false);
		currencyIconTemplate.gameObject.SetActive(false);
	}

	/// <summary>
	/// Keeps at most one loot info popup. Any existing popup is destroyed first and a new one is
	/// created only while pressed, so releasing closes it.
	/// </summary>
	private void ShowItemInstanceInfo(ItemInstance i, bool pressed) {
		if (lootInfo) {
			Destroy(lootInfo.gameObject);
			lootInfo = null;
		}

		if (pressed) {
			lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
			lootInfo.Init(i);
		}
	}

	private void RefreshTimer() {
		DateTime endSaleTime = DateTimeExtensions.ToDateTimeFromUnixTimestamp(heroPackSale.StartTimestamp) + heroPackSale.sale.activeSaleDuration.timeSpan;
		TimeSpan timeLeft = endSaleTime - R.time.TrustedTimeUtc;
		if (timeLeft < TimeSpan.Zero) {
			timeLeft = TimeSpan.Zero;
		}
		// A claimable sale hides the buy button and shows "bought" in place of both the timer and
		// the price.
		if (heroPackSale.CanBeClaimed) {
			timerText.text = LC.T ("bought");
			priceText.text = LC.T ("bought");
			buyButton.SetActive (false);
		}
		else {
			buyButton.SetActive (true);
			timerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeLeft.TotalHours, timeLeft.Minutes, timeLeft.Seconds);
		}
	}

	/// <summary>
	/// If billing is unavailable a message is shown. If the inventory is not loaded, or the sale is
	/// already claimable, the call is ignored.
	/// </summary>
	public void OnBuy() {
		if (!SingletonComponent<InAppPurchaseManager>.Instance.IsBillingAvailable) {
			MessageBox.ShowMessage(LC.T(SingletonComponent<InAppPurchaseManager>.Instance.BillingNotAvailableMessageKey),
					() => { });
			return;
		}

		if (SingletonComponent<InAppPurchaseManager>.Instance.InventoryStatus != InAppPurchaseManager.AvailableStatus.Available) {
			return;
		}

		if (heroPackSale.CanBeClaimed) {
			return;
		}
		SingletonComponent<PurchaseController>.Instance.BuyHeroPack(
			heroPackSale.sale.hardHeroPackItems[currentItemIndex],
			heroPackSale.card,
			() => {
				// The window may already be destroyed when the purchase completes, so `this` is
				// checked. The claim starts only if the purchase made the sale claimable.
				if (this && heroPackSale.CanBeClaimed) {
					StartCoroutine(Claim());
				}
			});
	}

	/// <summary>
	/// Tier navigation is locked once the sale is claimable, and the index clamps at the last tier.
	/// </summary>
	public void OnNext() {
		if (heroPackSale.CanBeClaimed) {
			return;
		}
		currentItemIndex++;
		if (currentItemIndex >= heroPackSale.sale.hardHeroPackItems.Length) {
			currentItemIndex = heroPackSale.sale.hardHeroPackItems.Length - 1;
		}
		Refresh();
	}

	/// <summary>
	/// Locked once claimable; clamps at the first tier.
	/// </summary>
	public void OnPrev() {
		if (heroPackSale.CanBeClaimed) {
			return;
		}
		currentItemIndex--;
		if (currentItemIndex < 0) {
			currentItemIndex = 0;
		}
		Refresh();
	}

	private IEnumerator Claim() {
		// Lifts the hero's UI canvas 5 orders above the window so the animation draws over it.
		battleHero.UI.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 5;

		var ui = Scene.Instantiate(boughtAnimationPrefabs[currentItemIndex]);
		// First attaches to the "back" child without keeping world position, then moves under the
		// hero UI while keeping the resulting world position.
		ui.transform.SetParent(transform.Find("back"), false);
		ui.transform.SetParent(battleHero.UI.transform, true);
		var animation = ui.GetComponentInChildren<HeroPackSaleBoughtAnimation>();
		bool animationCompleted = false;
		// Waits for the animation's level-up event before claiming, so the reward is claimed only
		// after the animation finishes.
		animation.onLevelUp += () => animationCompleted = true;
		while (!animationCompleted) {
			yield return null;
		}
		R.services.rewardsService.ClaimHeroPackSale(heroPackSale.SaleRef, heroPackSale.CardRef);
		// Looks up the player's card for this hero after the claim, and hands it to the hero
		// window.
		var cardInstance = R.profile.Deck.Cards.Find(c => c.card == heroPackSale.card);
		Close();
		Scene.Instantiate(B.resources.windows.heroWindow).Init(cardInstance, false);
	}
}
