using System;
using Balance;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of a shop's goods at its place in the shop; pressing an unsold one runs pressAction (the
/// shop window's buy window).
/// </summary>
public class ShopItemPlate : MonoBehaviour
{
	[SerializeField] protected ItemIconCommon itemIcon;
	[SerializeField] protected Text price;
	[SerializeField] protected GameObject soldMark;

	public StoreItemInstance storeItem;
	public int index;

	public Action<ShopItemPlate> pressAction;

	public void Init(StoreItemInstance storeItem, int index)
	{
		this.storeItem = storeItem;
		this.index = index;
		itemIcon.itemInstance = storeItem.item;
		price.text = StoreWindow.FormatPrice(storeItem.price);
		soldMark.SetActive(storeItem.purchased);
	}

	public void OnPressed()
	{
		if (!storeItem.purchased && pressAction != null)
			pressAction(this);
	}

	public void Sold()
	{
		storeItem.purchased = true;
		soldMark.SetActive(true);
	}
}
