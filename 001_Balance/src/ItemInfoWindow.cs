using System;
using NetworkProtocol.Inventory;
using UnityEngine;

/// <summary>
/// What an item is and the campaign levels that drop it; going to one of them runs onGoTo (e.g.
/// closes the inventory).
/// </summary>
public class ItemInfoWindow : ControlModal
{
	[SerializeField] protected ItemIconCommon itemIcon;
	[SerializeField] protected WhereToFindItemInfoControl whereToFind;

	public void Init(ItemInstance item, Action onGoTo)
	{
		itemIcon.itemInstance = item;
		whereToFind.Init(l => l.rewardTable.rewards.Find(x => x.item.item == item.item) != null, onGoTo);
	}
}
