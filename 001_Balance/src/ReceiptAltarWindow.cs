using System;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using UnityEngine;

/// <summary>
/// What a chest from the altar gave, one icon per item, with the offer to buy the same chest again
/// (amount of them) for the same price.
/// </summary>
public class ReceiptAltarWindow : ControlModal
{
	[SerializeField] protected ItemIconCommon itemIcon;

	readonly List<ItemIconCommon> icons = new List<ItemIconCommon>();
	Currency price;
	int amount;
	Func<List<ItemInstance>> buyAgain;

	public void Init(List<ItemInstance> items, Currency price, int amount, Func<List<ItemInstance>> buyAgain)
	{
		this.price = price;
		this.amount = amount;
		this.buyAgain = buyAgain;

		foreach (var icon in icons)
			Destroy(icon.gameObject);
		icons.Clear();
		itemIcon.gameObject.SetActive(true);
		foreach (var item in items)
		{
			var icon = Instantiate(itemIcon, itemIcon.transform.parent);
			icon.itemInstance = item;
			icons.Add(icon);
		}
		itemIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// The buy again button.
	/// </summary>
	public void BuyAgain()
	{
		if (StoreWindow.CheckHasEnoughCurrency(price))
			Init(buyAgain(), price, amount, buyAgain);
	}
}
