/*
 * Hero window button locator that asks ItemToEnchantAvailableUICondition for the item on a card to
 * enchant and returns that item's equipment button.
 */
using FullInspector;
using UnityEngine;

namespace Balance.TutorialActions {
	using ItemToEnchant = Balance.TutorialUIConditions.ItemToEnchantAvailableUICondition.ItemOnCardToEnchant;

	[InspectorDropdownName("[HeroWindow] Item to enchant")]
	public class ItemToEnchantUIButtonLocator : UIButtonLocator {
		public override LocatedUIButton Locate() {
			ItemToEnchant itemOnCard = Balance.TutorialUIConditions.ItemToEnchantAvailableUICondition.GetItemOnCardToEnchant();
			
			// With no such item it warns and returns null, which the LocatedUIButton bool
			// conversion reads as not found.
			if (itemOnCard == null) {
				LogModule<LogModuleConfigs.Tutorial>.w("Item to enchant is null");
				return null;	
			}

			return new LocatedUIButton() {
				gameObject = itemOnCard.equipmentButton.gameObject,
				button = itemOnCard.equipmentButton
			};
		}
	}
}
