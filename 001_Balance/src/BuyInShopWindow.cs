/*
 * Shows the purchase dialog for one shop plate. Init fills in the icon, caption, either the
 * description or the equipment stats, the owned count, the bundle size, the price and the currency
 * icon. While the window is enabled it listens for profile updates and redraws the price. BuyItem
 * checks currency, sends the purchase by shop type name and plate index, marks the plate sold,
 * runs the refresh callback and closes. UpdatePrice reads the plate set by Init, so Init has to
 * run before a profile update arrives while the window is enabled.
 */
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using NetworkProtocol.Shops;
using UnityEngine;
using UnityEngine.UI;

public class BuyInShopWindow : ControlModal
{
    public IShop shop;
    [SerializeField] private ItemIconCommon itemIcon;
	[SerializeField] private Text caption;
	[SerializeField] private Text text;
	[SerializeField] private Text youHaveCount;
	[SerializeField] private CustomButton buttonBuy;
    [SerializeField] private Text buyCount;
    [SerializeField] private Image coinIcon;
	[SerializeField] private Text costText;
    [SerializeField] private GameObject statHolder;
    [SerializeField] private HeroStatControl stat;
	[SerializeField] private NeedyHerosWindow needyHeros;
	private System.Action onRefresh;

    int inInventoryCount;
    ShopItemPlate shopItemPlate;
    
    private Inventory Inventory => R.profile.Inventory;
    
    public void Init(ShopItemPlate plate, System.Action onRefresh)
    {
		this.onRefresh = onRefresh;
		shopItemPlate = plate;
		var item = shopItemPlate.storeItem.item.item;
		itemIcon.item = item;
        caption.text = item.Caption;
        text.text = item.Description;

		needyHeros.InitWindow(item, null);

		// Equipment shows its stat panel instead of the description text.
		if (item is EquipmentItem)
        {
            stat.InitStats(item as EquipmentItem, null);
			text.SetActive(false);
            statHolder.SetActive(true);
        }
        else
        {
            statHolder.SetActive(false);
            text.SetActive(true);
        }

        // Fragments get a generic caption, and soul gems take the caption of their card.
        if (item is ItemFragment)
	    {
	        caption.text = LC.T("fragment_item_short_caption");
	    } else if (item is SoulGemItem soulGemItem)
	    {
	        caption.text = soulGemItem.card.Caption;
	    }

        // Stacks are matched by item name, and only the first match is counted. With no stack the
        // owned count is 0.
        var inventoryItems = Inventory.Items.Find(i => i.item.name == shopItemPlate.storeItem.item.item.name);
        if (inventoryItems != null)
        {
            inInventoryCount = inventoryItems.Amount;
        }
        else
        {
            inInventoryCount = 0;
        }

        youHaveCount.text = inInventoryCount.ToString();
        buyCount.text = shopItemPlate.storeItem.item.amount.ToString();
        UpdatePrice();
        coinIcon.sprite = shopItemPlate.storeItem.price.ToCurrencyItem().item.Icon;
    }

    void OnEnable()
    {
        if (R.sessionController)
        {
            // Subscribing in OnEnable and unsubscribing in OnDisable keeps a hidden window from
            // redrawing.
            R.sessionController.onProfileUpdated += OnProfileUpdated;
        }
    }

    void OnDisable()
    {
        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated -= OnProfileUpdated;
        }
    }

    void OnProfileUpdated(PlayerProfile profile)
    {
        UpdatePrice();   
    }

    void UpdatePrice()
	{
        costText.text = StoreWindow.FormatPrice(shopItemPlate.storeItem.price);
    }
    
    public void BuyItem()
    {
        // When currency is short the method returns without buying.
        if (StoreWindow.CheckHasEnoughCurrency(shopItemPlate.storeItem.price))
        {
            // The shop is identified by the runtime class name of the shop object.
            R.services.storeService.BuyStoreItem(shop.GetType().Name, shopItemPlate.index);
            shopItemPlate.Sold();
            // onRefresh is called without a null check, so Init must receive a callback.
            onRefresh();
            Close();
        }
    }
}
