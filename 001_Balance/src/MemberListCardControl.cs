/*
 * Fills one hero plate in the member list and reacts to taps on it. A plate is bound either to an
 * owned CardInstance through SetData(CardInstance, bool), which shows level, an experience or
 * soul-gem bar and required-equipment marks, or to a bare Card through SetData(Card), which shows
 * soul-gem progress toward summoning. The binding sets cardInstance, card and canSummon, which
 * OnPressed later reads to choose between running pressAction, opening the hero window, summoning
 * the card or opening the soul-gem window. When pressAction runs on an experience plate, the plate
 * rebinds itself and replays the level-up object if the level rose.
 */
using System;
using System.Collections.Generic;

using Balance;

using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;

using UnityEngine;
using UnityEngine.UI;

public class MemberListCardControl : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
	[SerializeField]
	protected CardIconButton cardInstanceIcon;
	[SerializeField]
	protected Image cardIcon;
	[SerializeField]
	protected Text caption;
	[SerializeField]
	protected Text sliderText;
	[SerializeField]
	protected Slider slider;
	[SerializeField]
	protected Image iconMainStat;
	[SerializeField]
	protected Text level;
	[SerializeField]
	protected Text plusLevel;

	[SerializeField]
	protected GameObject levelUpObject;

	[SerializeField]
	protected Image[] itemIcons;

	[SerializeField]
	protected Image[] itemMarkIcons;

	[SerializeField]
	protected Image[] itemNotAvailableIcons;
	[SerializeField]
	protected Sprite canBeCrafted;
	[SerializeField]
	protected Sprite canBeCraftedNoLevel;
	[SerializeField]
	protected Sprite equip;
	[SerializeField]
	protected Sprite equipNoLevel;

	[SerializeField]
	protected Text summonPrice;

	/// <summary>
	/// Passed to the hero window on tap; the list window sets it when it shows another player's
	/// deck.
	/// </summary>
	private bool isFriendCard = false;

	public bool IsFriendCard
	{
		get { return isFriendCard; }
		set { isFriendCard = value; }
	}

	/// <summary>
	/// The list window filters plates by this same range value cast to int.
	/// </summary>
	public Balance.Range range
	{
		get
		{
			return card.range;
		}
	}

	/// <summary>
	/// Null when the plate shows an unowned Card, because SetData(Card) clears it.
	/// </summary>
	private CardInstance cardInstance;

	private Card card;

	/// <summary>
	/// Set by SetSoulgems when the held soul gems reach the requirement; it decides whether a tap
	/// summons the card or opens the soul-gem window.
	/// </summary>
	private bool canSummon;

	/// <summary>
	/// Kept from SetData so OnPressed can rebind in the same mode after pressAction has run.
	/// </summary>
	private bool expSlider;

	/// <summary>
	/// When set, taps go to this callback instead of opening a window.
	/// </summary>
	public Action<CardInstance> pressAction = null;

	public CustomButton Button
	{
		get { return cardInstanceIcon.button; }
	}

	public int NetworkId
	{
		get { return cardInstance.NetworkId; }
	}

	/// <summary>
	/// False once the hero is at the level cap for the team level with a full experience bar.
	/// </summary>
	public bool CanAddExperience(int teamLevel)
	{
		return cardInstance.Level < B.cardSettings.maxHeroLevel(teamLevel) || cardInstance.Exp < cardInstance.requiredExperience;
	}

	/// <summary>
	/// Binds an owned hero. With expSlider the bar shows experience and plusLevel shows how many
	/// levels the hero has gained over the saved profile copy; otherwise the bar shows soul gems
	/// toward the next star, or a full bar with a max label at the star cap.
	/// </summary>
	public void SetData(CardInstance card, bool expSlider = false)
	{
		this.expSlider = expSlider;
		cardInstance = card;
		this.card = card.card;
		cardInstanceIcon.Init(card, null);
		caption.text = card.card.Caption;
		iconMainStat.sprite = B.resources.GetIconForPrimaryStat(card.card.mainStat);

		if (expSlider) {
			//exp
			slider.value = (float)card.Exp / card.requiredExperience;
			sliderText.text = string.Format("{0}/{1}", card.Exp, card.requiredExperience);

			// The profile snapshot holds the saved level, so a saved level of 5 and a current
			// level of 7 shows +2.
			var profCard = R.profile.GetSnapshot().Deck.GetCard(card.NetworkId);
			int pLevel = profCard.Level;
			if (pLevel < card.Level) {
				plusLevel.text = "+" + (card.Level - pLevel);
			} else {
				plusLevel.text = string.Empty;
			}
		} else {

			if (card.Stars == B.cardSettings.maxCardStars) {
				slider.value = 1;
				sliderText.text = LC.T("max_souls_gems");
			} else {
				//evolve stars
				int maxSoulGems = Mathf.Max(1, B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[card.Stars]);
				SetSoulgems(card.card, maxSoulGems);
			}
		}

		if (level != null) {
			level.text = card.Level.ToString();
		}

		var requiredEquipments = card.requiredEquipment;
		if (requiredEquipments != null && itemIcons != null && itemIcons.Length > 0) {
			List<EquipmentInstance> tempRequiredEquipment = new List<EquipmentInstance>();
			// Working on a copy lets matched pieces be removed without touching the hero's own
			// list, and each removal stops one equipped piece from matching two slots.
			if (card.Equipment != null)
				tempRequiredEquipment = new List<EquipmentInstance>(card.Equipment);

			for (int i = 0; i < requiredEquipments.items.Length; i++) {
				var reqItem = requiredEquipments.items[i];
				var icon = itemIcons[i];
				icon.sprite = reqItem.Icon;
				// A slot counts as filled only when the same item is equipped at this exact
				// position.
				var eq = tempRequiredEquipment.Find(x => x.item == reqItem && x.Position == i);
				tempRequiredEquipment.Remove(eq);
				var markIcon = itemMarkIcons[i];				
				// Empty slots show a mark and the not-available overlay, and filled slots hide
				// both.
				markIcon.SetActive(eq == null);
				itemNotAvailableIcons[i].gameObject.SetActive(eq == null);
				if (eq != null)
					continue;

				// The mark prefers an owned item, then a craftable one, each with a variant for
				// when the hero is below the item's minimum level; if neither applies, the mark is
				// hidden while the not-available overlay stays on.
				if (R.profile.Inventory.HasItem(reqItem)) {
					if (card.Level >= reqItem.minLevel) {
						markIcon.sprite = equip;
					} else {
						markIcon.sprite = equipNoLevel;
					}
				} else if (R.profile.Inventory.CanCraftItem(reqItem)) {
					if (card.Level >= reqItem.minLevel) {
						markIcon.sprite = canBeCrafted;
					} else {
						markIcon.sprite = canBeCraftedNoLevel;
					}
				} else {
					markIcon.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Clearing cardInstance sends taps down the summon or soul-gem path, and the bar shows
	/// progress toward the gems needed to create the hero at its base stars.
	/// </summary>
	public void SetData(Card card)
	{
		this.card = card;
		cardInstance = null;
		CardViewDetail detail = card.detail;
		caption.text = card.Caption;
		iconMainStat.sprite = B.resources.GetIconForPrimaryStat(card.mainStat);
		cardIcon.sprite = detail.icon;

		int maxSoulGems = Mathf.Max(1, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(card.baseStars));
		SetSoulgems(card, maxSoulGems);
	}

	/// <summary>
	/// Held soul gems count as 0 when the inventory has no entry. For example, 7 of 10 gives a 0.7
	/// fill and 7/10; at 10 or more canSummon becomes true and the price is shown if the label
	/// exists.
	/// </summary>
	private void SetSoulgems(Card card, int maxSoulGems)
	{
		int val = 0;
		ItemInstance cardItemInstance = R.profile.Inventory[card];
		if (cardItemInstance != null) {
			val = cardItemInstance.Amount;
		}
		slider.value = (float)val / (float)maxSoulGems;
		sliderText.text = string.Format("{0}/{1}", val, maxSoulGems);
		canSummon = val >= maxSoulGems;
		if (canSummon && summonPrice)
			summonPrice.text = StoreWindow.FormatPrice(GetSummonPrice());
	}

	/// <summary>
	/// Deactivating and then reactivating the object enables it again even when it was already
	/// active, so it goes through enabling on every level gain.
	/// </summary>
	private void RefreshExperience(int prevLevel)
	{
		if (prevLevel < cardInstance.Level) {
			levelUpObject.SetActive(false);
			levelUpObject.SetActive(true);
		} else {
			levelUpObject.SetActive(false);
		}
	}

	public void OnPressed()
	{
		if (pressAction != null) {
			// The level is read before the callback so a rise can be detected after rebinding.
			var level = cardInstance.Level;
			pressAction(cardInstance);
			if (cardInstance != null && expSlider) {
				SetData(cardInstance, expSlider);
				RefreshExperience(level);
			}
		} else {
			if (cardInstance != null) {
				HeroWindow heroWindow = Scene.Instantiate<HeroWindow>(B.resources.windows.heroWindow);
				heroWindow.Init(cardInstance, IsFriendCard);
			} else if (card != null) {
				// Summoning returns without action when currency is short; otherwise it asks the
				// cards service to create the card and plays the new-hero animation.
				if (canSummon) {
					if (!StoreWindow.CheckHasEnoughCurrency(GetSummonPrice()))
						return;
					R.services.cardsService.CreateCard(card.name);
					Scene.Instantiate<NewPersAnimation>(B.resources.tutorials.newPersAnimationPrefab).Init(card, false, null);
				} else {
					HeroSoulgemWindow heroPreinfo = Scene.Instantiate<HeroSoulgemWindow>(B.resources.windows.heroSoulGemWindow);
					heroPreinfo.Init(card);
				}
			}
		}
	}

	/// <summary>
	/// The coin amount for the card's base stars goes into Free, or 0 while free summon attempts
	/// remain.
	/// </summary>
	private Currency GetSummonPrice()
	{
		Currency price = new Currency();
		price.Type = CurrencyType.Coins;
		price.Free = (R.profile.Tutorials.FreeSummonAttemps <= 0) ?
			B.gameSettings.itemSettings.GetGoldForCreateHero(card.baseStars) : 0;
		return price;
	}
}
