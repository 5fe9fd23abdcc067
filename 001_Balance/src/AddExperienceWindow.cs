/*
 * Lets the player spend experience items from the inventory on heroes of the squad. Awake clones
 * the template icon once for each experience item stack with a nonzero amount, selects the first,
 * hides the template and takes a profile snapshot named "default". Init can pick another item and
 * then builds one plate per deck card, each of which uses one unit of the selected item on its
 * card when pressed. The shared field selectedItem links icon selection to those plate actions,
 * and RefreshItems prunes emptied stacks after each use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using Random = UnityEngine.Random;

public class AddExperienceWindow : ControlModal
{
	[SerializeField] private MemberListCardControl cardInstancePrefab;
	[SerializeField] private Transform placeForCardInstances;
	[SerializeField] private SelectableItemIcon expItem;

	private List<SelectableItemIcon> items = new List<SelectableItemIcon>();
	private List<MemberListCardControl> plates = new List<MemberListCardControl>();
	private ItemInstance selectedItem { get; set; }

	protected override void Awake()
	{
		base.Awake();

		ExperienceItem first = null;

		foreach (var item in R.profile.Inventory.Items)
		{
			var expItem = item.item as ExperienceItem;

			if (item.Amount == 0 || expItem == null)
			{
				continue;
			}

			var sItem = Instantiate(this.expItem);
			sItem.itemInstance = item;
			sItem.onClickAction = SelectItem;
			sItem.transform.SetParent(this.expItem.transform.parent, false);
			items.Add(sItem);

			if (first == null)
			{
				first = expItem;
			}
		}
		
		// When no stack qualified, first is null, so no icon is selected and selectedItem stays
		// null. Plate presses then return early.
		SelectItem(first);

		// The template is hidden only after cloning, so the clones stay active.
		expItem.gameObject.SetActive(false);
		
		R.profile.MakeSnapshot("default");
	}
	
	public void Init(Item item = null, CardInstance firstCardInList = null)
	{
		if (item != null)
		{
			SelectItem(item);
		}
		
		StartCoroutine(RefreshHeroesRoutine(firstCardInList));
	}
	
	/// <summary>
	/// Icons are matched by item reference. When nothing matches, every icon is deselected but
	/// selectedItem keeps its previous instance.
	/// </summary>
	public void SelectItem(Item item)
	{
		foreach (var elem in items)
		{
			elem.select = elem.item == item;

			if (elem.select)
			{
				selectedItem = elem.itemInstance;
			}
		}
	}
	
	/// <summary>
	/// Emptied icons are collected first and removed afterwards, so the list is not changed while
	/// it is being iterated. If the last stack empties, selectedItem still points at it, and the
	/// next press shows the "all used" tooltip.
	/// </summary>
	private void RefreshItems()
	{
		var itemsToRemove = new List<SelectableItemIcon>();

		foreach (var elem in items)
		{
			elem.itemInstance = elem.itemInstance;

			if (elem.itemInstance.Amount == 0)
			{
				itemsToRemove.Add(elem);
			}		
		}
		
		foreach (var elem in itemsToRemove)
		{
			items.Remove(elem);
			
			// A removed icon that was selected passes the selection to the new first icon.
			if (elem.select && items.Count > 0)
			{
				SelectItem(items[0].item);
			}
			
			elem.gameObject.SetActive(false);
		}
	}
	
	IEnumerator RefreshHeroesRoutine(CardInstance firstCardInList)
	{
		// A plate with its experience bar for each hero of the squad, the given one first.
		foreach (var instance in R.profile.Deck.Cards.OrderBy(c => c != firstCardInList))
		{
			var plate = Instantiate(cardInstancePrefab);
			plate.transform.SetParent(placeForCardInstances, false);
			plate.SetData(instance, true);
			plates.Add(plate);
		}

		foreach (var card in plates)
		{
			// The plate runs this as its press action, then redraws its experience bar.
			card.Button.onClick.AddListener(card.OnPressed);
			card.pressAction = delegate
			{
				// Guards against the window, the plate or the profile being gone by the time the
				// delegate runs.
				if (!this || !gameObject || selectedItem == null || card == null || R.profile == null)
				{
					return;
				}
				
				if (selectedItem.Amount == 0)
				{
					GlobalTextTooltip.Show(LC.T("all_experience_items_used"));
					return;
				}

				// Cards that are refused show the max level tooltip instead of using an item.
				if (card.CanAddExperience(R.profile.Level))
				{
					R.services.itemService.UseItem(card.NetworkId, selectedItem.item.name, 1);
					RefreshItems();
				}
				else
				{
					GlobalTextTooltip.Show(LC.T("level_end_window_level_up_max"));
				}
			};
		}

		yield break;
	}
}
