/*
 * Fills one equipment row of a stat breakdown: the item control in equipped state, the item's
 * caption, and the formatted flat and enchant bonuses.
 */
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class StatInfoEquipmentItemIcon : MonoBehaviour {

    [SerializeField] protected EquipmentItemControl equipmentItemIcon;
    [SerializeField] protected Text itemName;
    [SerializeField] protected Text addedValue;
    [SerializeField] protected Text enhancedValue;
    
    public void Init(EquipmentInstance equipmentInstance, string addedValue, string enhancedValue)
    {
        equipmentItemIcon.Init(equipmentInstance, equipmentInstance.item, NetworkProtocol.Inventory.ItemState.Equiped);
        itemName.text = equipmentInstance.item.Caption;
        this.addedValue.text = addedValue;

        // An empty enhancement string hides its label; the non-empty branch only sets the text.
        if (string.IsNullOrEmpty(enhancedValue))
        {
            this.enhancedValue.gameObject.SetActive(false);
        }
        else
        {
            this.enhancedValue.text = enhancedValue;
        }
    }
}
