/*
 * Shows the equipment slots a card requires and lets the player choose one to enchant.
 * SetCardInstance fills each slot button with its required item and a state. That state comes from
 * the card's equipment, the player's inventory, crafting and the card level. SelectItem is called
 * back from the buttons. It opens an equipment window for an empty slot and refreshes the slots
 * when that window closes, or refuses basic items with a tooltip, or highlights the slot and
 * passes the equipped instance to the delegate given in Init.
 */
using NetworkProtocol.Cards;
using Balance;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using L = LogModule<LogModuleConfigs.UISystem>;

public class EnchantingItemsPanel : MonoBehaviour {
	[SerializeField] protected EnchantingItemButton[] equipments;
	[SerializeField] protected HeroEquipmentItemWindow heroEquipmentItemWindowPrefab;
	private HeroEquipmentItemWindow heroEquipmentItemWindow;
	private CardInstance cardInstance;

    public delegate void SelectEquipmentInstanceDelegate(EquipmentInstance equipmentInstance);
    private SelectEquipmentInstanceDelegate onSelectEquipmentInstance;

    public void Init(SelectEquipmentInstanceDelegate onSelectEquipmentInstance) {
        this.onSelectEquipmentInstance = onSelectEquipmentInstance;
    }

	public void SetCardInstance(CardInstance cardInstance) {
		this.cardInstance = cardInstance;
		RefreshCardEquipment();
	}

	private void RefreshCardEquipment() {
		CardEquipments requiredEquipment = cardInstance.requiredEquipment;
		// Without a requirement list every slot is reset to the None state with no item, and then
		// the error is logged.
		if (requiredEquipment == null) {
			for (int i = 0; i < equipments.Length; i++) {
				equipments[i].Init(i, null, null, NetworkProtocol.Inventory.ItemState.None);
			}
			L.e("Required equipment not set for card: {0}, rarity: {1}", cardInstance.card.name, cardInstance.Rarity);
			return;
		}

		// This is a working copy of the card's equipment; each matched entry is removed so one
		// instance cannot fill two slots.
		List<NetworkProtocol.Cards.EquipmentInstance> equipmentList = new List<NetworkProtocol.Cards.EquipmentInstance>();
		if (cardInstance.Equipment != null) {
			equipmentList.AddRange(cardInstance.Equipment);
		}

		// Only as many slots are filled as both the buttons and the requirement list have; any
		// extra buttons are not re-initialized here.
		for (int i = 0; i < Mathf.Min(equipments.Length, requiredEquipment.items.Length); i++) {
			var uiItem = equipments[i];
			var itm = requiredEquipment.items[i];
			// A match needs the same item name and the same position, so the same item equipped in
			// another slot does not count for this one.
			var equipmentInstance = equipmentList.Find(x => x.item.name == itm.name && x.Position == i);
			equipmentList.Remove(equipmentInstance);
			// States are checked in order: equipped, then owned, then craftable as one unit, else
			// None. Owned and craftable are each split by level: a level 4 card needing an owned
			// item with minLevel 5 gets ExistNoLevel.
			NetworkProtocol.Inventory.ItemState state = NetworkProtocol.Inventory.ItemState.None;
			if (equipmentInstance != null) {
				state = NetworkProtocol.Inventory.ItemState.Equiped;
			} else if (R.profile.Inventory.HasItem(itm)) {
				if (cardInstance.Level >= itm.minLevel) {
					state = NetworkProtocol.Inventory.ItemState.Exist;
				} else {
					state = NetworkProtocol.Inventory.ItemState.ExistNoLevel;
				}
			} else if (R.profile.Inventory.CanCraftItem(itm, 1)) {
				if (cardInstance.Level >= itm.minLevel) {
					state = NetworkProtocol.Inventory.ItemState.CanBeCrafted;
				} else {
					state = NetworkProtocol.Inventory.ItemState.CanBeCraftedNoLevel;
				}
			}
			uiItem.Init(i, equipmentInstance, itm, state);
		}
	}

	public void SelectItem(int index) {
		EquipmentInstance itemInstance = null;
		// An index of -1 means no selection: the lookups are skipped, every highlight is cleared
		// and the delegate receives null.
		if (index != -1) {
			var cardEquipments = cardInstance.requiredEquipment;

			if (cardEquipments == null || cardEquipments.items == null || cardEquipments.items.Length == 0) {
				return;
			}
			
			// The index is clamped only when reading the required item; the lookup and the window
			// still get the unclamped index.
			var item = cardEquipments.items[Mathf.Clamp(index, 0, cardEquipments.items.Length - 1)];
			itemInstance = cardInstance.GetEquipmentInstance(item, index);
			if (itemInstance == null) {
				heroEquipmentItemWindow = Scene.Instantiate(heroEquipmentItemWindowPrefab);
				// The window gets a callback that repeats this same selection.
				heroEquipmentItemWindow.Init(index, cardInstance, item, null, () => SelectItem(index));
				// When the window closes, the slot states are rebuilt from the card's equipment as
				// it is then.
				heroEquipmentItemWindow.onClose += RefreshCardEquipment;
                return;
			} else if (itemInstance.item.rarity == ItemRarity.Basic) {
                GlobalTextTooltip.Show(LC.T("basic_items_cannot_be_enchanted"));
                return;
            }
		} 
		HighlightItem(index);

        if (onSelectEquipmentInstance != null) {
            onSelectEquipmentInstance(itemInstance);
        }
    }

    /// <summary>
    /// A slot lights up only when its stored index equals the argument, so -1 clears all of them.
    /// </summary>
    public void HighlightItem(int index) {
        foreach (var equipment in equipments) {
            equipment.Select(equipment.itemIndex == index);
        }
    }
}
