/*
 * Runs the scrollable hero list: builds plate data from the player's profile or a friend's deck,
 * filters it by range, packs it into rows and serves those rows to an EnhancedScroller. Refresh
 * rebuilds cardPlatesData and then calls OnFilter, which updates the filter buttons and calls
 * RebuildVisiblePlatesDataAndReload. That method turns the flat list into rows of up to two cards,
 * with one header before the unowned section, and asks the scroller to reload. The scroller then
 * calls GetNumberOfCells, GetCellViewSize and GetCellView, which read visiblePlatesData and fill
 * pooled horizontal containers with MemberListCardControl plates. The filter index is static, so
 * the chosen filter carries over between window instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using Balance;

using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using EnhancedUI.EnhancedScroller;

public class MemberListWindow : ControlModal, IEnhancedScrollerDelegate
{
	/// <summary>
	/// -1 means no filter; any other value is compared with a card's range cast to int.
	/// </summary>
	private static int filterIndex = -1;

	[SerializeField]
	protected EnhancedScroller scroller;
	[SerializeField]
	protected float inStockCardPlateHeight;
	[SerializeField]
	protected float undraftedCardPlateHeight;
	[SerializeField]
	protected float undraftedHeaderHeight;

	[SerializeField]
	protected Button[] filterButtons;

	/// <summary>
	/// The window counts as started once at least one plate exists.
	/// </summary>
	public override bool IsStarted { get { return cardPlatesData.Count != 0; } }

	private List<ICardPlate> cardPlatesData;
	private List<Plate> visiblePlatesData;
	/// <summary>
	/// Pooled row prefabs, keyed by the sequence of plate type names in a row.
	/// </summary>
	private Dictionary<string, HorizontalCellViewContainer> horizontalCellViewContainers;
	private bool isFriendDeck = false;
	private Deck friendDeck;
	public bool IsFriendDeck
	{
		get { return isFriendDeck; }
		set { isFriendDeck = value; }
	}

	public Deck FriendDeck
	{
		get { return friendDeck; }
		set { friendDeck = value; }
	}


	protected override void Awake()
	{
		base.Awake();

		cardPlatesData = new List<ICardPlate>();
		visiblePlatesData = new List<Plate>();
		horizontalCellViewContainers = new Dictionary<string, HorizontalCellViewContainer>();

		isFriendDeck = false;
	}

	private IEnumerator Start()
	{
		//enhancedscroller has a bug that if reloaded in the same frame in which it was awoken, it resets it's prefabs pool with null
		//	so - lets wait a frame before reloading it
		yield return null;

		// Setting the delegate also marks the page as ready, which OnFilter checks before doing
		// anything.
		scroller.Delegate = this;
		Refresh();
	}

	protected override void OnFocus()
	{
		base.OnFocus();

		Refresh();
	}

	public void OnFilter(int index)
	{
		if (scroller.Delegate == null) {
			//OnFilter may be called while this page is not visible at all
			//	so we are adding this if check to prevent it
			return;
		}

		int prevFilter = filterIndex;
		filterIndex = index;
		int i = 0;
		foreach (var button in filterButtons) {
			// Button 0 is the show-all button for index -1, so button i matches filter i - 1, and
			// the selected one is made non-interactable.
			button.interactable = i != (index + 1);
			i++;
		}

		// Applying the same filter again keeps the scroll position, while switching filters resets
		// it.
		bool keepPosition = prevFilter == filterIndex;
		RebuildVisiblePlatesDataAndReload(keepPosition);
	}

	public void Refresh()
	{
		// A friend deck shows only owned heroes; if no friend deck is set, the existing data is
		// filtered again as it stands.
		if (IsFriendDeck == false) {
			RefreshCardPlatesData(R.profile);
			OnFilter(filterIndex);
		} else {
			if (friendDeck != null) {
				RefreshFriendDeck();
			}
			OnFilter(filterIndex);
		}
	}

	private void RefreshFriendDeck()
	{
		cardPlatesData.Clear();

		List<CardInstance> cardInstances = friendDeck.Cards.ToList();
		cardInstances.Sort((x, y) => CardInstance.Sort(x, y));
		var inStockPlates = cardInstances.Select(c => new InStockCardPlate() { cardInstance = c }).ToList();

		cardPlatesData.AddRange(inStockPlates.Cast<ICardPlate>());
	}

	/// <summary>
	/// The profile list is built in three groups: unowned cards ready to summon, owned heroes
	/// sorted by CardInstance.Sort, then unowned cards still short of soul gems.
	/// </summary>
	private void RefreshCardPlatesData(PlayerProfile profile)
	{
		cardPlatesData.Clear();

		List<CardInstance> cardInstances = profile.Deck.Cards.ToList();
		cardInstances.Sort((x, y) => CardInstance.Sort(x, y));
		var inStockPlates = cardInstances.Select(c => new InStockCardPlate() { cardInstance = c }).ToList();

		var summonPlates = new List<SummonCardPlate>();
		var undraftedPlates = new List<UndraftedCardPlate>();
		foreach (var card in B.cardSettings.availableCards) {
			if (profile.Deck.Cards.Find(x => x.card == card) != null) {
				continue;
			}
			var val = 0;
			var cardItemInstance = profile.Inventory[card];
			if (cardItemInstance != null) {
				val = cardItemInstance.Amount;
			}
			int maxSoulGems = Mathf.Max(1, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(card.baseStars));
			if (val >= maxSoulGems) {
				summonPlates.Add(new SummonCardPlate() { card = card });
			} else {
				// remainAmount holds progress in thousandths, so 3 of 10 gems gives 300 and
				// integer sorting keeps the precision.
				undraftedPlates.Add(new UndraftedCardPlate() { card = card, remainAmount = val * 1000 / maxSoulGems, maxAmount = maxSoulGems });
			}
		}
		// Cards with the most progress come first, and ties put cards needing more gems first.
		undraftedPlates.Sort((x, y) => y.remainAmount != x.remainAmount ? y.remainAmount - x.remainAmount : y.maxAmount - x.maxAmount);

		cardPlatesData.AddRange(summonPlates.Cast<ICardPlate>());
		cardPlatesData.AddRange(inStockPlates.Cast<ICardPlate>());
		cardPlatesData.AddRange(undraftedPlates.Cast<ICardPlate>());
	}

	/// <summary>
	/// Plates are paired into two-card rows in list order. Summon and owned plates share rows; the
	/// first unowned plate closes any half row and adds the header once, then unowned plates pair
	/// up. For example, 3 owned and 3 unowned plates give rows [o,o], [o], header, [u,u], [u].
	/// </summary>
	private void RebuildVisiblePlatesDataAndReload(bool keepPosition)
	{
		visiblePlatesData.Clear();

		InStockWidePlate currentInStockPlate = null;
		UndraftedWidePlate currentUndraftedPlate = null;
		bool headerPlateAdded = false;
		foreach (var plate in cardPlatesData) {
			bool isInFilter = filterIndex == -1 || (int)plate.card.range == filterIndex;
			if (!isInFilter) {
				continue;
			}

			if (plate is SummonCardPlate || plate is InStockCardPlate) {
				if (currentInStockPlate == null) {
					currentInStockPlate = new InStockWidePlate() { plates = new List<ICardPlate>() { plate } };
				} else {
					currentInStockPlate.plates.Add(plate);
					visiblePlatesData.Add(currentInStockPlate);
					currentInStockPlate = null;
				}
			} else {
				if (currentInStockPlate != null) {
					visiblePlatesData.Add(currentInStockPlate);
					currentInStockPlate = null;
				}
				if (!headerPlateAdded) {
					visiblePlatesData.Add(new UndraftedHeaderPlate());
					headerPlateAdded = true;
				}

				if (currentUndraftedPlate == null) {
					currentUndraftedPlate = new UndraftedWidePlate() { plates = new List<ICardPlate>() { plate } };
				} else {
					currentUndraftedPlate.plates.Add(plate);
					visiblePlatesData.Add(currentUndraftedPlate);
					currentUndraftedPlate = null;
				}
			}
		}
		// Half rows still open at the end are added here.
		if (currentInStockPlate != null) {
			visiblePlatesData.Add(currentInStockPlate);
			currentInStockPlate = null;
		}
		if (currentUndraftedPlate != null) {
			visiblePlatesData.Add(currentUndraftedPlate);
			currentUndraftedPlate = null;
		}

		scroller.ReloadData(keepPosition);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return visiblePlatesData.Count;
	}

	/// <summary>
	/// Row heights come from the serialized value for each row kind, and any other plate type
	/// throws.
	/// </summary>
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		if (visiblePlatesData[dataIndex] is InStockWidePlate)
			return inStockCardPlateHeight;
		if (visiblePlatesData[dataIndex] is UndraftedWidePlate)
			return undraftedCardPlateHeight;
		if (visiblePlatesData[dataIndex] is UndraftedHeaderPlate)
			return undraftedHeaderHeight;
		throw new Exception("Unknown plate type: " + visiblePlatesData[dataIndex].GetType());
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		EnhancedScrollerCellView cell;
		// The container id joins the plate type names, such as SummonCardPlateInStockCardPlate, so
		// rows with different mixes use separate pools.
		if (visiblePlatesData[dataIndex] is InStockWidePlate) {
			var plate = (InStockWidePlate)visiblePlatesData[dataIndex];
			var sb = new System.Text.StringBuilder();
			foreach (var pl in plate.plates) {
				sb.Append(pl.GetType().Name);
			}
			var containerId = sb.ToString();
			HorizontalCellViewContainer cellViewContainer;
			if (!horizontalCellViewContainers.TryGetValue(containerId, out cellViewContainer)) {
				cellViewContainer = HorizontalCellViewContainer.Create(scroller.ScrollRect.transform, containerId, 20);
				horizontalCellViewContainers.Add(containerId, cellViewContainer);
			}
			var container = scroller.GetCellView(cellViewContainer) as HorizontalCellViewContainer;

			for (var i = 0; i != plate.plates.Count; i++) {
				var p = plate.plates[i];
				MemberListCardControl view = null;
				// Each slot index gets the prefab that matches its plate kind.
				if (p is SummonCardPlate) {
					view = container.CreateOrGetSubCell<MemberListCardControl>(i, B.resources.windows.memberListSummonPlate.asset);
					view.SetData(((SummonCardPlate)p).card);
				} else {
					view = container.CreateOrGetSubCell<MemberListCardControl>(i, B.resources.windows.memberListInStockPlate.asset);
					view.IsFriendCard = isFriendDeck;
					view.SetData(((InStockCardPlate)p).cardInstance);
				}
			}

			cell = container;
		} else if (visiblePlatesData[dataIndex] is UndraftedWidePlate) {
			var plate = (UndraftedWidePlate)visiblePlatesData[dataIndex];
			var containerId = typeof(UndraftedCardPlate).Name;
			HorizontalCellViewContainer cellViewContainer;
			if (!horizontalCellViewContainers.TryGetValue(containerId, out cellViewContainer)) {
				cellViewContainer = HorizontalCellViewContainer.Create(scroller.ScrollRect.transform, containerId, 20);
				horizontalCellViewContainers.Add(containerId, cellViewContainer);
			}
			var container = scroller.GetCellView(cellViewContainer) as HorizontalCellViewContainer;

			for (var i = 0; i != plate.plates.Count; i++) {
				var p = plate.plates[i];
				var view = container.CreateOrGetSubCell<MemberListCardControl>(i, B.resources.windows.memberListUndraftedPlate.asset);
				view.SetData(((UndraftedCardPlate)p).card);
				view.SetActive(true);
				if (plate.plates.Count == 1) { //add empty slot to horizontally fill the plate
					view = container.CreateOrGetSubCell<MemberListCardControl>(i + 1, B.resources.windows.memberListUndraftedPlate.asset);
					view.SetActive(false);
				}
			}

			cell = container;
		} else if (visiblePlatesData[dataIndex] is UndraftedHeaderPlate) {
			cell = scroller.GetCellView(B.resources.windows.memberListUndraftedHeaderPlate);
		} else {
			throw new Exception("Unknown plate type: " + visiblePlatesData[dataIndex].GetType());
		}

		return cell;
	}

	/// <summary>
	/// These are the row-level entries in visiblePlatesData; the ICardPlate types are the per-card
	/// entries inside rows.
	/// </summary>
	abstract class Plate
	{
		protected Plate() { }
	}
	class UndraftedHeaderPlate : Plate
	{
		public UndraftedHeaderPlate() : base() { }
	}
	class InStockWidePlate : Plate
	{
		public List<ICardPlate> plates;
		public InStockWidePlate() : base() { }
	}
	class UndraftedWidePlate : Plate
	{
		public List<ICardPlate> plates;
		public UndraftedWidePlate() : base() { }
	}
	class SummonCardPlate : ICardPlate
	{
		public SummonCardPlate() : base() { }
		public Card card { get; set; }
	}
	class InStockCardPlate : ICardPlate
	{
		public CardInstance cardInstance;
		public InStockCardPlate() : base() { }
		public Card card { get { return cardInstance.card; } }
	}
	class UndraftedCardPlate : ICardPlate
	{
		public Card card { get; set; }
		/// <summary>
		/// Used only to order the unowned plates.
		/// </summary>
		public int remainAmount;
		public int maxAmount;
		public UndraftedCardPlate() : base() { }
	}
	interface ICardPlate
	{
		Card card { get; }
	}
}
