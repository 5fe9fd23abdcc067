using NetworkProtocol.Shops;
using UnityEngine;

/// <summary>
/// A shop's goods, one plate per place, cloned from the template plate beside it.
/// </summary>
public class ShopWindow : ControlModal
{
	[SerializeField] protected ShopItemPlate plate;

	public void Init(ShopItems shop)
	{
		var goods = shop.GetGoods();
		plate.gameObject.SetActive(true);
		for (int i = 0; i < goods.Count; i++)
		{
			var instance = Instantiate(plate, plate.transform.parent);
			instance.storeItem = goods[i];
			instance.index = i;
		}
		plate.gameObject.SetActive(false);
	}
}
