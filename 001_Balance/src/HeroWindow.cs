using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One hero of the squad (or a friend's hero): its card, equipment slots and skill rows; evolving it
/// with its soul gems, ranking it up once every slot is filled, its image and its equipment list;
/// and stepping on to the next hero of the squad. A friend's hero is only shown.
/// </summary>
public class HeroWindow : ControlModal
{
	[SerializeField] protected CardIconButton cardIcon;
	[SerializeField] protected Text caption;
	[SerializeField] protected Text level;
	[SerializeField] protected EquipmentItemControl[] equipments;
	[SerializeField] protected SkillInfoControl[] skills;
	[SerializeField] protected Button evolveButton;
	[SerializeField] protected Button rankUpButton;
	[SerializeField] protected HeroRankUpWindow heroRankUpWindowPrefab;

	bool isFriendCard;
	int shownCardId;
	int shownLevel;

	public CardInstance card { get; private set; }

	public override bool IsStarted
	{
		get { return card != null; }
	}

	public void Init(CardInstance card, bool isFriendCard)
	{
		this.card = card;
		this.isFriendCard = isFriendCard;
		Refresh();
	}

	void OnEnable()
	{
		if (R.sessionController)
			R.sessionController.onProfileUpdated += OnProfileUpdated;
	}

	void OnDisable()
	{
		if (R.sessionController)
			R.sessionController.onProfileUpdated -= OnProfileUpdated;
	}

	void OnProfileUpdated(PlayerProfile profile)
	{
		if (card != null)
			Refresh();
	}

	/// <summary>
	/// Redrawn when a window opened from here (an equipment slot, the soul gems) closes.
	/// </summary>
	protected override void OnFocus()
	{
		base.OnFocus();
		Refresh();
	}

	void Refresh()
	{
		// The squad's hero is read again from the profile, which a transaction may have replaced.
		if (!isFriendCard)
			card = R.profile.Deck.GetCard(card.NetworkId);

		cardIcon.Init(card);
		caption.text = card.card.Caption;
		level.text = card.Level.ToString();
		if (card.NetworkId == shownCardId && card.Level > shownLevel)
			Scene.Instantiate(B.resources.windows.heroWindowLevelUpAnimation).transform.SetParent(transform, false);
		shownCardId = card.NetworkId;
		shownLevel = card.Level;

		evolveButton.gameObject.SetActive(!isFriendCard);
		evolveButton.interactable = card.Stars < B.cardSettings.maxCardStars;
		rankUpButton.gameObject.SetActive(!isFriendCard);
		rankUpButton.interactable = card.canImproved;

		RefreshEquipment();

		for (int i = 0; i < skills.Length; i++)
		{
			skills[i].gameObject.SetActive(i < card.Skills.Count);
			if (i < card.Skills.Count)
				skills[i].Init(card, card.Skills[i], isFriendCard);
		}
	}

	/// <summary>
	/// A slot per item the hero's rank requires, its state as the enchanting panel shows it.
	/// </summary>
	void RefreshEquipment()
	{
		var required = card.requiredEquipment;
		var worn = new List<EquipmentInstance>();
		if (card.Equipment != null)
			worn.AddRange(card.Equipment);

		for (int i = 0; i < equipments.Length; i++)
		{
			var item = required != null && i < required.items.Length ? required.items[i] : null;
			var equipmentInstance = item == null ? null : worn.Find(x => x.item.name == item.name && x.Position == i);
			worn.Remove(equipmentInstance);
			var state = ItemState.None;
			if (equipmentInstance != null)
				state = ItemState.Equiped;
			else if (item == null || isFriendCard)
				state = ItemState.None;
			else if (R.profile.Inventory.HasItem(item))
				state = card.Level >= item.minLevel ? ItemState.Exist : ItemState.ExistNoLevel;
			else if (R.profile.Inventory.CanCraftItem(item, 1))
				state = card.Level >= item.minLevel ? ItemState.CanBeCrafted : ItemState.CanBeCraftedNoLevel;

			equipments[i].gameObject.SetActive(item != null);
			equipments[i].Init(equipmentInstance, item, state);
			int index = i;
			equipments[i].button.onClick.RemoveAllListeners();
			equipments[i].button.onClick.AddListener(() => OnEquipment(index));
		}
	}

	/// <summary>
	/// A slot opens its item's window: equip it, enchant it, or find or craft it.
	/// </summary>
	void OnEquipment(int index)
	{
		if (isFriendCard)
			return;
		var item = card.requiredEquipment.items[index];
		var window = Scene.Instantiate(B.resources.windows.heroEquipmentItemWindowPrefab);
		window.Init(index, card, item, card.GetEquipmentInstance(item, index));
	}

	/// <summary>
	/// One star up for the soul gems and coins of the hero's stars; short of gems, the hero's soul
	/// gem window tells where to find them.
	/// </summary>
	public void OnEvolve()
	{
		if (isFriendCard || card.Stars >= B.cardSettings.maxCardStars)
			return;

		var soulGems = R.profile.Inventory[card.card];
		if (soulGems == null || soulGems.Amount < B.gameSettings.itemSettings.soulGemsForEvolveHeroByStars[card.Stars])
		{
			Scene.Instantiate(B.resources.windows.heroSoulGemWindow).Init(card);
			return;
		}
		if (!StoreWindow.CheckHasEnoughCurrency(B.gameSettings.itemSettings.goldForEvolveHeroByStars[card.Stars]))
			return;

		var before = card.Copy();
		R.services.cardsService.EvolveCard(card.NetworkId);
		Refresh();
		Scene.Instantiate(B.resources.windows.heroEvolutionWindowPrefab).Init(before, card);
	}

	/// <summary>
	/// The next rank once every slot is filled; the rank-up window compares with the profile as it
	/// was just before.
	/// </summary>
	public void OnRankUp()
	{
		if (isFriendCard || !card.canImproved)
			return;

		R.profile.MakeSnapshot("default");
		R.services.cardsService.ImproveCard(card.NetworkId);
		Refresh();
		Scene.Instantiate(heroRankUpWindowPrefab).Init(card);
	}

	public void OnImage()
	{
		Scene.Instantiate(B.resources.windows.heroImageWindowPrefab).Init(card);
	}

	public void OnEquipmentList()
	{
		Scene.Instantiate(B.resources.windows.heroEquipmentWindowPrefab).Init(card);
	}

	/// <summary>
	/// Goes round the squad; a friend's hero has no next one.
	/// </summary>
	public void OnNextHero()
	{
		if (isFriendCard)
			return;
		var cards = R.profile.Deck.Cards;
		card = cards[(cards.IndexOf(card) + 1) % cards.Count];
		Refresh();
	}
}
