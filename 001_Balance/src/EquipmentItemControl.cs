/*
 * Renders one equipment slot: icon, rarity tint, coal markers for the enhance level, and a status
 * icon chosen by ItemState. A null item only hides the rarity and clears the label, leaving the
 * rest untouched.
 */
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;

public class EquipmentItemControl : MonoBehaviour
{
	[SerializeField] protected  UnityEngine.UI.Image icon;
	[SerializeField] protected  UnityEngine.UI.Text state;
	public UnityEngine.UI.Button button;
	[SerializeField] protected  Sprite canBeCrafted;
	[SerializeField] protected  Sprite canBeCraftedNoLevel;
	[SerializeField] protected  Sprite equip;
	[SerializeField] protected  Sprite equipNoLevel;
	[SerializeField] protected  UnityEngine.UI.Image equipIcon;
	[SerializeField] protected  UnityEngine.UI.Image notAvailable;
	[SerializeField] protected  Transform coals;
	[SerializeField] protected  UnityEngine.UI.Image rarity;

	public EquipmentInstance equipmentInstance { get; private set; }
	public ItemState itemState { get; private set; }

	public void Init(EquipmentInstance equipmentInstance, Balance.EquipmentItem item, ItemState itemState)
	{
		this.equipmentInstance = equipmentInstance;
		this.itemState = itemState;

		if (item == null)
		{
			rarity.SetActive(false);
			state.text = string.Empty;
			return;
		}

		icon.sprite = (Sprite)item.Icon;
		// The rarity index is clamped into the colour table. For example, rarity 7 with 5 colours
		// uses index 4.
		rarity.color = B.resources.rarityColors[Mathf.Clamp((int)item.rarity, 0, B.resources.rarityColors.Length - 1)];
		if (equipmentInstance != null)
		{
			int index = 0;
			coals.SetActive(true);
			// The first EnhanceLevel children light up. For example, level 2 with 5 coals shows
			// two.
			foreach (Transform child in coals)
			{
				child.SetActive(index < equipmentInstance.EnhanceLevel);
				index++;
			}
		}
		else
		{
			coals.SetActive(false);
		}

		// Both overlays start visible, and each case turns off what it doesn't use.
		notAvailable.gameObject.SetActive(true);
		equipIcon.gameObject.SetActive(true);
		switch (itemState)
		{
			case ItemState.None:
				equipIcon.gameObject.SetActive(false);
				state.text = LC.T("hero_window_item_none");
				break;
			case ItemState.CanBeCrafted:
				state.text = LC.T("hero_window_item_can_be_crafted");
				equipIcon.sprite = canBeCrafted;
				break;
			case ItemState.CanBeCraftedNoLevel:
				state.text = LC.T("hero_window_item_can_be_crafted_no_level");
				equipIcon.sprite = canBeCraftedNoLevel;
				break;
			case ItemState.ExistNoLevel:
				state.text = LC.T("hero_window_item_exist_no_level");
				equipIcon.sprite = canBeCraftedNoLevel;
				equipIcon.sprite = equipNoLevel;
				break;
			case ItemState.Exist:
				state.text = LC.T("hero_window_equip");
				equipIcon.sprite = equip;
				break;
			// Only the equipped state hides the not-available overlay.
			case ItemState.Equiped:
				notAvailable.gameObject.SetActive(false);
				state.text = string.Empty;
				equipIcon.gameObject.SetActive(false);
				break;
		}
		state.text = string.Empty;
	}
	
}
