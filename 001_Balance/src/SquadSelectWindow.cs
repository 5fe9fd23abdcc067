/*
 * Lets the player pick a squad of up to B.cardSettings.maxHeroesInSquad deck cards and reports the
 * chosen network ids through onSquadSelect. Init must run first: it fills the scroll list with one
 * toggle icon per deck card, builds a fixed row of squad slot icons and seeds the squad from the
 * given ids. Clicks on either set edit the shared battleCards list, then call UpdateBattleCards to
 * reorder it, refill the slots, sum power and mark the toggles. OnFilter shows or hides list icons
 * by range.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SquadSelectWindow : ControlModal {
	/// <summary>
	/// Values are separate bits, so several options can be combined and each is tested on its own
	/// through IsOptionSet.
	/// </summary>
	[Flags]
	public enum Options {
		None = 0,
		DisableCloseButton = 1,
		ShowHp = 2,
		LockRemovingFromSquad = 4,
		SelectButton = 8
	}

	public delegate void OnSquadSelectedDelegate(List<int> selectedSquad);
	
	public event OnSquadSelectedDelegate onSquadSelect;

	// UI
	[SerializeField] protected Text titleText;
	
	[SerializeField] protected Text powerText;

	[SerializeField] protected Button fightButton;

	[SerializeField] protected Button selectButton;

	[SerializeField] protected CardIconToggle toggleIconPrefab;

	[SerializeField] protected Transform scroll;

	[SerializeField] protected ScrollRect srollRect;

	[SerializeField] protected Button[] filterButtons;

	[SerializeField] protected Button closeButton;

	[SerializeField] protected CardIconButton battleIcon;

	private Button currentSelectButton;

	// State
	[NonSerialized] protected List<Deck.Card> battleCards = new List<Deck.Card>();
	protected CardIconButton[] battleIcons;
	private List<CardIconToggle> icons = new List<CardIconToggle>();
	private Options options;


	public void SetTitleText(string textKey) {
		titleText.text = textKey;
	}
	
	public void Init(Deck deck, List<int> initiallySelectedSquad, Options options = Options.None) {
		this.options = options;
		closeButton.gameObject.SetActive(!options.IsOptionSet(Options.DisableCloseButton));
		// Only one confirm button is shown, and that one is the button UpdateBattleCards enables;
		// it starts disabled.
		currentSelectButton = options.IsOptionSet(Options.SelectButton) ? selectButton : fightButton;
		selectButton.gameObject.SetActive(options.IsOptionSet(Options.SelectButton));
		fightButton.gameObject.SetActive(!options.IsOptionSet(Options.SelectButton));
		currentSelectButton.interactable = false;
		powerText.text = "0";

		var sortedBattle = new List<Deck.Card>(deck.CardsWithStates);
		sortedBattle.Sort((x, y) => CardInstance.Sort(x.instance, y.instance));
		
		foreach (var card in sortedBattle) {
			CardIconToggle t = Scene.Instantiate(toggleIconPrefab);
			t.Init(card.instance, options.IsOptionSet(Options.ShowHp) ? card.state : null);

			// Only with ShowHp set are cards with Hp at or below zero made unclickable.
			if (options.IsOptionSet(Options.ShowHp) && card.state != null && card.state.Hp <= 0) {
				t.button.interactable = false;
			} else {
				t.button.interactable = true;
			}
			t.transform.SetParent(scroll, false);
			icons.Add(t);
			t.button.onClick.AddListener(() => {
				// A visible toggle marks the card as already in the squad, as set by
				// UpdateBattleCards; adding to a full squad does nothing.
				if (t.toggle.gameObject.activeInHierarchy) {
					if (options.IsOptionSet(Options.LockRemovingFromSquad)) {
						return;
					}

					battleCards.Remove(t.deckCard);
				} else {
					if (battleCards.Count < B.cardSettings.maxHeroesInSquad) {
						battleCards.Add(t.deckCard);
					}
				}
				UpdateBattleCards();
			});
		}

		// Slots are copies of the hidden battleIcon template under the same parent, one per squad
		// place.
		battleIcons = new CardIconButton[B.cardSettings.maxHeroesInSquad];
			
		battleIcon.gameObject.SetActive(false);
		for (int i = 0; i < battleIcons.Length; ++i) {
			CardIconButton bi = Scene.Instantiate(battleIcon);
			bi.transform.SetParent(battleIcon.transform.parent, false);
			
			bi.button.onClick.AddListener(() => {
				if (options.IsOptionSet(Options.LockRemovingFromSquad)) {
					return;
				}

				// Removes whichever card this slot shows right now, since UpdateBattleCards
				// re-inits slots after each reorder.
				battleCards.Remove(bi.deckCard);
				UpdateBattleCards();
			});
			
			battleIcons[i] = bi;
		}
		
		// Ids the deck doesn't hold, and cards whose state has Hp at or below zero, are skipped.
		if (initiallySelectedSquad != null) {
			foreach (int id in initiallySelectedSquad) {
				CardInstance cardInstance = deck.GetCard(id);

				if (cardInstance == null) {
					continue;
				}

				CardState state = deck.GetCardState(id, false);
				
				if (state != null && state.Hp <= 0) {
					continue;
				}

				battleCards.Add(new Deck.Card {instance = cardInstance, state = state});
			}
		}
		
		UpdateBattleCards();
		// Index -1 shows every card and scrolls the list to the top.
		OnFilter(-1);
	}

	private void UpdateBattleCards() {
		int battlePower = 0;
		
		// Slot order follows each card's range sorting order, highest first, not the order of
		// clicks.
		battleCards = battleCards.OrderByDescending(x => B.battleSettings.rangeOrdering.GetCardSortingOrder(x.instance.card)).ToList();
		for (int i = 0; i < battleIcons.Length; ++i) {
			if (i < battleCards.Count) {
				battleIcons[i].gameObject.SetActive(true);
				battleIcons[i].Init(battleCards[i].instance, options.IsOptionSet(Options.ShowHp) ? battleCards[i].state : null);
				battlePower += battleCards[i].instance.stats.power;
			} else {
				battleIcons[i].gameObject.SetActive(false);
			}
		}

		powerText.text = battlePower.ToString();

		foreach (CardIconToggle b in icons) {
			// Squad membership is matched by NetworkId.
			b.toggle.gameObject.SetActive(battleCards.FindIndex(x => x.instance.NetworkId == b.card.NetworkId) != -1);
		}

		// The squad can be confirmed only when its summed power is above zero.
		currentSelectButton.interactable = battlePower > 0;
	}

	public void OnFilter(int index) {
		int i = 0;
		foreach (Button b in filterButtons) {
			// Button 0 stands for "all", so index n maps to button n+1; for example OnFilter(1)
			// disables filterButtons[2] and leaves the rest clickable.
			b.interactable = i != index + 1;
			i++;
		}

		foreach (CardIconToggle b in icons) {
			b.gameObject.SetActive(index == -1 || b.card.card.range == (Balance.Range)index);
		}
		// Rebuilds the layout first so the scroll reset applies to the filtered content; 1 is the
		// top.
		Canvas.ForceUpdateCanvases();
		
		srollRect.verticalNormalizedPosition = 1;
	}


	public void OnSquadSelect() {
		var selectedSquad = new List<int>();
		foreach (var battleCard in battleCards) {
			selectedSquad.Add(battleCard.instance.NetworkId);
		}

		// With no subscriber the window stays open; base.DoClose skips the override's close-button
		// check.
		if (onSquadSelect != null) {
			base.DoClose();
			onSquadSelect(selectedSquad);
		}
	}

	/// <summary>
	/// While the close button is hidden, close requests are ignored, so the window closes only by
	/// confirming a squad.
	/// </summary>
	protected override void DoClose() {
		if (closeButton.gameObject.activeInHierarchy) {
			base.DoClose();
		}
	}
}
