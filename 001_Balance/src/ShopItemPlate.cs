using Balance;
using UnityEngine;

/// <summary>
/// One of a shop's goods at its place in the shop.
/// </summary>
public class ShopItemPlate : MonoBehaviour
{
	[SerializeField] protected GameObject soldMark;

	public StoreItemInstance storeItem;
	public int index;

	public void Sold()
	{
		storeItem.purchased = true;
		soldMark.SetActive(true);
	}
}
