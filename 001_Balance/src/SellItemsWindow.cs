/*
 * Yes/no window that lists every for-sale inventory stack with a positive amount and the total
 * coins they fetch; confirming sells each listed stack in full before the base handling runs.
 */
using Balance;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SellItemsWindow : WindowYesNo
{
	[SerializeField]
	protected ItemIconCommon itemIcon;
	[SerializeField]
	protected Text coins;

	List<ItemInstance> items;

	public static bool HasItemsForSale(PlayerProfile profile)
	{
		return profile.Inventory.Items.Find(delegate (ItemInstance ii) { return ii.item is ForSaleItem && ii.Amount > 0; }) != null;
	}

	protected void Start()
	{
		items = R.profile.Inventory.Items.FindAll(delegate (ItemInstance ii) { return ii.item is ForSaleItem && ii.Amount > 0; });
		// Stacks are ordered by ascending gold price per unit.
		items.Sort(delegate(ItemInstance x, ItemInstance y) { return x.item.goldPrice - y.item.goldPrice; });
		int coinsPerMatch = 0;

		// The template is active only while clones are made, so the copies start active and the
		// template ends hidden; for example 2 items priced 5 and 1 priced 10 total 20 coins.
		itemIcon.gameObject.SetActive(true);
		foreach (ItemInstance itemInst in items)
		{
			ItemIconCommon instance = Scene.Instantiate(itemIcon);
			instance.SetParent(itemIcon.transform.parent);
			instance.itemInstance = itemInst;
			coinsPerMatch += itemInst.item.goldPrice * itemInst.Amount;
			
		}
		itemIcon.gameObject.SetActive(false);

		coins.text = coinsPerMatch.ToString();
	}

	public override void OnYes()
	{
		foreach (ItemInstance itemInst in items)
		{
			R.services.itemService.SellItem(itemInst.item.name, itemInst.Amount);
		}
		base.OnYes();
	}
}
