/*
 * Contract for adding and removing ItemInstance entries to use, and for whether the add-item
 * button is locked.
 */
using NetworkProtocol;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public interface IEnchantingWindowItemHandler
{
	bool ShouldLockAddItemButton { get; }

	void AddItemToUse(ItemInstance itemInstance);

	void RemoveItemToUse(ItemInstance itemInstance);
}
