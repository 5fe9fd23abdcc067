using System.Collections.Generic;
using NetworkProtocol.Shops;
using UnityEngine;

/// <summary>
/// A shop's goods, one plate per place, cloned from the template plate beside it. A good is bought
/// through the buy window, the goods renewed through the refresh window; both redraw the plates.
/// </summary>
public class ShopWindow : ControlModal
{
	[SerializeField] protected ShopItemPlate plate;
	[SerializeField] protected BuyInShopWindow buyInShopWindowPrefab;

	ShopItems shop;
	readonly List<ShopItemPlate> plates = new List<ShopItemPlate>();

	public void Init(ShopItems shop)
	{
		this.shop = shop;
		Refresh();
	}

	void Refresh()
	{
		foreach (var old in plates)
			Destroy(old.gameObject);
		plates.Clear();

		var goods = shop.GetGoods();
		plate.gameObject.SetActive(true);
		for (int i = 0; i < goods.Count; i++)
		{
			var instance = Instantiate(plate, plate.transform.parent);
			instance.Init(goods[i], i);
			instance.pressAction = OnGood;
			plates.Add(instance);
		}
		plate.gameObject.SetActive(false);
	}

	void OnGood(ShopItemPlate good)
	{
		var window = Scene.Instantiate(buyInShopWindowPrefab);
		window.shop = shop.iShop;
		window.Init(good, Refresh);
	}

	public void OnRefresh()
	{
		Scene.Instantiate(B.resources.windows.refreshShopWindow).Init(shop, Refresh);
	}
}
