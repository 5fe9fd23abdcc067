/*
 * Acts as the template row for listing shops whose slot probabilities can contain an item. Init
 * returns true right away if a sibling clone is already initialized. Otherwise it clones itself
 * once per matching shop, setting the icon, the shop reference and a caption. A button is enabled
 * only when the shop's current goods hold the item, and for the arena or crusade shops only when
 * the player has reached the unlock level. OnOpenStore shows a tooltip for disabled rows and
 * otherwise opens the shop.
 */
using Balance;
using NetworkProtocol.Shops;
using UnityEngine;
using UnityEngine.UI;
using Item = Balance.Item;

public class StoreBuySoulgemControl : MonoBehaviour
{
	[SerializeField] protected Image storeIcon;
	[SerializeField] protected ShopItems store;
	[SerializeField] protected Text text;
	[SerializeField] protected Button button;

	private bool initialized;
	
	public bool Init(Item item)
	{
		foreach (Transform elem in transform.parent)
		{
			var control = elem.gameObject.GetComponent<StoreBuySoulgemControl>();
			
			if (control && control.initialized) return true;
		}

		var founds = false;

		// The template is active while it is cloned, so the clones come out active. It is hidden
		// again at the end.
		gameObject.SetActive(true);
		
		foreach (var shop in R.profile.Shops.shops)
		{
			ShopSettings sett = null;
			
			foreach (var place in shop.Settings.places)
			{
				foreach (var probability in place.probabilities)
				{
					if (probability.item.item == item)
					{
						sett = shop.Settings;
						break;
					}
				}

				// Stops scanning places once the item is found in any probability list.
				if (sett) break;
			}

			if (!sett) continue;
			
			var shopObj = shop as ShopItems;
			var insObj =  Instantiate(this);
			insObj.SetParent(transform.parent);
			insObj.storeIcon.sprite = shop.Settings.shopIcon;
			insObj.store = shopObj;
			insObj.initialized = true;

			bool IsInStore(StoreItemInstance x) => x.item.item == item;
			var found = shopObj.GetGoods().Find(IsInStore) != null;

			// Shops other than common, arena and crusade keep the template text.
			if (sett == B.gameSettings.shops.common)
			{
				insObj.text.text = LC.T("where_to_get_window_common_shop");
			} else if (sett == B.gameSettings.shops.arena)
			{
				insObj.text.text = LC.T("where_to_get_window_arena_shop");

				if (R.profile.Level < B.gameSettings.bardelUnlockLevel)
				{
					found = false;
				}
			} else if (sett == B.gameSettings.shops.crusade)
			{
				insObj.text.text = LC.T("where_to_get_window_crusade_shop");
				
				if (R.profile.Level < B.gameSettings.travelUnlockLevel)
				{
					found = false;
				}
			}

			insObj.button.interactable = found;

			founds = true;
		}

		gameObject.SetActive(false);
		
		// Reports whether any shop can produce the item, even if its button is disabled.
		return founds;
	}

	public void OnOpenStore()
	{
		if (!button.interactable)
		{
			GlobalTextTooltip.Show(LC.T("where_to_get_window_currently_unavailable"));
			return;
		}
		
		GameGoTo.Instance.Shop(store);
	}
}
