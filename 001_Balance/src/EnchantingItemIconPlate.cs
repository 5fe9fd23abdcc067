/*
 * A scroller cell for one inventory stack that lets the player choose how many units of it to
 * spend on an enchant. The plate keeps its own count of picked units, between zero and the stack
 * amount. It reports each single add or remove to the handler that keeps the totals. Every change
 * to the count redraws the buttons and the "used/total" label.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class EnchantingItemIconPlate : EnhancedScrollerCellView {
	[SerializeField] protected CustomButton addToEnchantButton;
    [SerializeField] protected CustomButton removeToEnchantButton;
    [SerializeField] protected Text availableCount;

	[SerializeField] protected ItemIconCommon itemIcon;
    private ItemInstance item;
    private IEnchantingWindowItemHandler itemHandler;

    private int amountUsed;
    /// <summary>
    /// Every write goes through RefreshState, which reads item, so item must be assigned before the
    /// first write, as SetData does.
    /// </summary>
    private int AmountUsed {
        get { return amountUsed; }
        set { 
            amountUsed = value;
            RefreshState();
        }
    }

    private void RefreshState() {
        if (amountUsed > 0) {
            removeToEnchantButton.gameObject.SetActive(true);
        } else {
            removeToEnchantButton.gameObject.SetActive(false);
        }

        if (amountUsed < item.Amount) {
            addToEnchantButton.interactable = true;
        } else {
            addToEnchantButton.interactable = false;
        }

        // With 2 units picked from a stack of 5, the label reads "2/5".
        availableCount.text = AmountUsed.ToString() + "/" + item.Amount.ToString();
    }

    public void SetData(IEnchantingWindowItemHandler itemHandler, ItemInstance item, int amount) {
        this.itemHandler = itemHandler;
        this.item = item;
        itemIcon.itemInstance = item;
        this.AmountUsed = amount;
    }

    public void AddItem() {
        // The guard keeps the count within the stack, so the handler never hears of more units
        // than the stack holds.
        if (AmountUsed < item.Amount) {
            AmountUsed++;
            itemHandler.AddItemToUse(item);
        }
    }

    public void RemoveItem() {
        if (AmountUsed > 0) {
            AmountUsed--;
            itemHandler.RemoveItemToUse(item);
        }
    }

    /// <summary>
    /// This runs every frame after RefreshState and sets the add button from the handler's lock
    /// flag alone, so the last write wins.
    /// </summary>
    void Update() {
        addToEnchantButton.interactable = !itemHandler.ShouldLockAddItemButton;
    }
}
