/*
 * Crafts whole items from a stack of fragments. amount counts fragments and is clamped between 1
 * and the number owned. craftAmount is amount divided by fragmentCount with integer truncation,
 * and the coin price is the craft price times craftAmount. Craft checks that the player has the
 * coins, sends the craft request and closes.
 */
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class CraftPartItemWindow : ControlModal
{
    [SerializeField]
    private Text caption;

    [SerializeField]
    private ItemIconCommon partItemIcon;

    [SerializeField]
    private ItemIconCommon itemIcon;

    private ItemFragment item;
    private ItemInstance itemInstance;
    
    private int amount = 1;

    [SerializeField]
    private Text amountText;

    [SerializeField]
    private Text price;

    [SerializeField]
    private Button up;

    [SerializeField]
    private Button down;

    [SerializeField]
    private Button craftButton;

    [SerializeField]
    private GameObject wanring;

    public void Init(ItemInstance itemInstance, ItemFragment item)
    {
        this.itemInstance = itemInstance;
        this.item = item;
        partItemIcon.showAsCraftInfo = true;
        partItemIcon.itemInstance = itemInstance;
        itemIcon.item = item.baseItem;
        itemIcon.countText = maxCraftAmount.ToString();
        caption.text = item.baseItem.Caption;

        // With fragmentCount 10 and 25 owned, ChangeAmount(1) sets amount to 11 and the text to
        // "1/2". With 7 owned it passes 0, amount stays 1, craftAmount is 0 and the warning shows.
        ChangeAmount(maxCraftAmount == 0 ? 0 : 1);
    }

    public void Craft()
    {
        if (!StoreWindow.CheckHasEnoughCurrency(GetCraftPrice()))
        {
            return;
        }
        
        R.services.itemService.CraftItem(item.baseItem.name, craftAmount);
        Close();
    }

    /// <summary>
    /// The difference is multiplied by fragmentCount and then clamped. With 25 owned, amount 11 and
    /// fragmentCount 10, amount becomes 25 and craftAmount 2.
    /// </summary>
    public void Max()
    {
        ChangeAmount(itemInstance.Amount - amount);
    }

    int craftAmount => amount / item.fragmentCount;

    int maxCraftAmount => itemInstance.Amount / item.fragmentCount;
    
    public void ChangeAmount(int delta)
    {
        // The delta arrives in whole items and is converted to fragments here.
        delta *= item.fragmentCount;
        amount = Mathf.Clamp(amount + delta, 1, itemInstance.Amount);
        wanring.SetActive(craftAmount == 0);
        craftButton.interactable = !(craftAmount == 0);
        amountText.text = $"{craftAmount}/{maxCraftAmount}";
        price.text = GetCraftPrice().Free.ToString();

        // Up stays enabled while below the maximum, and down while above one.
        up.interactable = craftAmount < itemInstance.Amount / item.fragmentCount;
        down.interactable = craftAmount > 1;
    }

    private Currency GetCraftPrice()
    {
        var price = new Currency();
        price.Free = item.baseItem.craft.price * craftAmount;
        price.Type = CurrencyType.Coins;

        return price;
    }
}
