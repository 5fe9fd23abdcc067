/*
 * Shows which of the player's cards meet the requirement of an equipment item, or of a fragment's
 * base item. It fills the slotted icons with the highest-level cards first and hides itself when
 * no card qualifies.
 */
using System.Collections.Generic;
using System.Linq;

public class CanEquipControl : UnityEngine.MonoBehaviour
{    
	[UnityEngine.SerializeField] protected List<CardIconButton> cardIcons;

	private HashSet<NetworkProtocol.Cards.CardInstance> cards = new HashSet<NetworkProtocol.Cards.CardInstance>();

	public void InitPlate(Balance.Item item)
	{
		if (item is Balance.EquipmentItem)
		{
			cards = R.profile.Inventory.GetCardsByRequirement(item as Balance.EquipmentItem);
		}
		if (item is Balance.ItemFragment)
		{
			// A fragment is checked against its base item, cast to an equipment item.
			cards = R.profile.Inventory.GetCardsByRequirement((item as Balance.ItemFragment).baseItem as Balance.EquipmentItem);
		}

		// An item that is neither type leaves cards as it was from the previous call, which is
		// empty on first use.
		if (cards.Count > 0 ) 
			gameObject.SetActive(true);
		else
		{ 
			gameObject.SetActive(false);
			return;
		}

		// Only as many cards as there are icons are shown. For example, 7 cards and 4 icons fill 4
		// icons.
		int count = System.Math.Min(cards.Count, cardIcons.Count);
		var cardList = new List<NetworkProtocol.Cards.CardInstance>(cards);
		// Ascending order then Reverse gives the highest level first.
		cardList = cardList.OrderBy(x => x.Level).Reverse().ToList();

		for (int i = 0; i < count; i++)
		{
			cardIcons[i].gameObject.SetActive(true);
			cardIcons[i].Init(cardList[i]);
		}
	}
}
