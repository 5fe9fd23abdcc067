/*
 * Lists the player's cards that require a given equipment item, or a fragment's base equipment, as
 * clones of a template card button placed under the same parent. Each InitWindow call first
 * destroys the clones from the previous call. The window is hidden when the item is neither kind
 * or when no card requires it.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;
using Screen = UnityEngine.Screen;

public class NeedyHerosWindow : MonoBehaviour
{
	#region Variables

	[SerializeField]
	protected CardIconButton card;

	private HashSet<CardInstance> cards = new HashSet<CardInstance>();

	private List<CardIconButton> cardIconButtons = new List<CardIconButton>();
	
	#endregion
	
	public void InitWindow(Item item, CardInstance cardInstance = null)
	{
		if (cardIconButtons.Count > 0)
		{
			foreach (var cardIconButton in cardIconButtons)
			{
				Destroy(cardIconButton.gameObject);
			}
			cardIconButtons.Clear();
		}
		
		if (item is EquipmentItem)
		{
			cards = R.profile.Inventory.GetCardsByRequirement(item as EquipmentItem);
		}
		else if (item is ItemFragment)
		{
			cards = R.profile.Inventory.GetCardsByRequirement((item as ItemFragment).baseItem as EquipmentItem);
		}
		else
		{
			gameObject.SetActive(false);
			return;
		}
		
		
		if (cards.Count == 0)
		{
			gameObject.SetActive(false);
			return;
		}

		foreach (var c in cards)
		{
			// The card passed in, when given, is left out of the list.
			if (cardInstance != null && c == cardInstance)
				continue;
			
			var cardIcon = Scene.Instantiate(card);
			cardIcon.Init(c);
			cardIcon.transform.SetParent(card.transform.parent, false);
			cardIcon.gameObject.SetActive(true);
			cardIconButtons.Add(cardIcon);
		}
		gameObject.SetActive(true);
	}
}
