/*
 * A clickable equipment slot that remembers its slot index and toggles a highlight. On click it
 * passes that index to the nearest EnchantingItemsPanel above it, and logs an error when there is
 * none.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Balance;
using L = LogModule<LogModuleConfigs.UISystem>;

public class EnchantingItemButton : EquipmentItemControl {
    public int itemIndex { get; private set; }
    [SerializeField] protected GameObject itemHighlight;

    public void Init(int index, EquipmentInstance instance, EquipmentItem item, ItemState itemState) {
        itemIndex = index;
        base.Init(instance, item, itemState);
    }

    public void Select(bool select) {
        itemHighlight.SetActive(select);
    }

    /// <summary>
    /// The panel is looked up on every click rather than cached, so the slot always reports to
    /// whichever panel currently contains it.
    /// </summary>
    public void OnClick () {
        var panel = GetComponentInParent<EnchantingItemsPanel>();
		if (panel != null) {
            panel.SelectItem (itemIndex);
        } else {
            L.e ("itemsPanel == null in EnchantingItemButton");
        }
    }
}
