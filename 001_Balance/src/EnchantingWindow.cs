/*
 * The enchanting modal. The player chooses a card, then one of its equipped items, then inventory
 * items to spend on it. The window is the handler for every item plate: it keeps per-stack counts
 * in itemsToUse and mirrors each change to enchantItemPanel, whose IsMaxedOut flag locks the add
 * buttons. As the EnhancedScroller's delegate, it filters and sorts the inventory stacks, splits
 * them into rows of four and serves those rows as cells. OnEnchant checks coins, sends the picked
 * items to the item service, then rebuilds the list and restores the card and item selection.
 */
using NetworkProtocol;
using NetworkProtocol.Inventory;
using NetworkProtocol.Cards;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Balance;

public class EnchantingWindow : ControlModal, IEnhancedScrollerDelegate, IEnchantingWindowItemHandler {

    /// <summary>
    /// One scroller cell: up to four inventory stacks shown side by side.
    /// </summary>
    private class ItemRow {
        public List<ItemInstance> items;
    }

    [SerializeField] protected EnchantingItemIconPlate itemIconPrefab;
    [SerializeField] protected EnchantItemPanel enchantItemPanel;
    [SerializeField] protected CardIconButton selectedHeroIcon;
    [SerializeField] protected EnchantingItemsPanel cardEquipmentPanel;
    [SerializeField] protected Text nameTextField;
    [SerializeField] protected EnhancedScroller itemsScroller;
    [SerializeField] protected float cellSize;
    private CardInstance selectedCardInstance;
    private EquipmentInstance selectedItem;
    /// <summary>
    /// Units picked per inventory stack. Plates read their count back from here whenever cells are
    /// rebuilt, so picks survive scrolling.
    /// </summary>
    private Dictionary<ItemInstance, int> itemsToUse;

    protected override void Awake() {
        base.Awake();
        cardEquipmentPanel.Init(SelectItemToEnchant);
        selectedHeroIcon.button.onClick.AddListener(OnSelectCardButton);
        visibleItemsData = new List<ItemRow>();
        horizontalCellViewContainers = new Dictionary<string, HorizontalCellViewContainer>();
        itemsToUse = new Dictionary<ItemInstance, int>();
    }

    void IEnchantingWindowItemHandler.AddItemToUse(ItemInstance item) {
        if (!itemsToUse.ContainsKey(item)) {
            itemsToUse.Add(item, 0);
        }
        itemsToUse[item]++;
        enchantItemPanel.Increase(item);
    }

    /// <summary>
    /// Plates call this only while their own count is above zero, so the entry normally exists
    /// already.
    /// </summary>
    void IEnchantingWindowItemHandler.RemoveItemToUse(ItemInstance item) {
        if (!itemsToUse.ContainsKey(item)) {
            itemsToUse.Add(item, 0);
        }
        itemsToUse[item]--;
        enchantItemPanel.Decrease(item);
    }

    bool IEnchantingWindowItemHandler.ShouldLockAddItemButton {
        get { return enchantItemPanel.IsMaxedOut; }
    }

    /// <summary>
    /// Start runs as a coroutine: the list and selection are built on the first frame, and the
    /// enchant panel is refreshed one frame later.
    /// </summary>
    private IEnumerator Start () {
        itemsScroller.Delegate = this;
        RebuildVisibleItemsDataAndReload();
        // Passing the current value means a null selection hides the scroller and panel, while any
        // other selection only refreshes the panel.
        SelectItemToEnchant(selectedItem);
        yield return null;
        enchantItemPanel.Refresh();
    }

    protected override void OnFocus() {
        base.OnFocus();
        enchantItemPanel.Refresh();
    }

    public void SelectCard(CardInstance cardInstance) {
        selectedCardInstance = cardInstance;
        nameTextField.text = selectedCardInstance.card.Caption;
        selectedHeroIcon.Init(selectedCardInstance, null);
        cardEquipmentPanel.SetCardInstance(selectedCardInstance);
        // Changing the card always clears the chosen item and the picked items.
        SelectItemToEnchant(null);
        selectedHeroIcon.gameObject.SetActive(true);
        cardEquipmentPanel.gameObject.SetActive(true);
    }

    public void SelectItemToEnchant(EquipmentInstance item) {
        var prevSelectedItem = selectedItem;
        selectedItem = item;
        if (selectedItem == null) {
            itemsScroller.gameObject.SetActive(false);
            enchantItemPanel.gameObject.SetActive(false);
            cardEquipmentPanel.HighlightItem(-1);
            // Picks are cleared before ReloadData so the rebuilt plates start at zero.
            itemsToUse.Clear();
            itemsScroller.ReloadData();
        } else if (selectedItem != prevSelectedItem) {
            enchantItemPanel.SetEquipmentInstance(item);
            cardEquipmentPanel.HighlightItem(item.Position);
            itemsScroller.gameObject.SetActive(true);
            enchantItemPanel.gameObject.SetActive(true);
            itemsToUse.Clear();
            itemsScroller.ReloadData();
        } else {
            enchantItemPanel.Refresh();
        }
    }

    private void RebuildVisibleItemsDataAndReload() {
        if (R.profile.Inventory.Items == null) {
            return;
        }

        visibleItemsData.Clear();
        var avaliableItems = R.profile.Inventory.Items.Where(ShouldShowItem).ToList();
        // This sorts ascending by saturationPrice, with enhance items scored 10000 lower, so they
        // come first unless prices differ by more than that. An enhance item priced 50 scores
        // -9950 and sorts before a plain item priced 10.
        avaliableItems.Sort((x, y) => {
			int yAddPriority = 0;
            if (y.item is EnhanceItem) {
				yAddPriority -= 10000;
			}
			int xAddPriority = 0;
			if (x.item is EnhanceItem) {
				xAddPriority -= 10000;
			}
            return x.item.saturationPrice + xAddPriority - (y.item.saturationPrice + yAddPriority); 
        });
        
        ItemRow itemsRow = null;
        // Stacks fill rows in sorted order, a row is closed at four, and a last partial row is
        // added after the loop; 9 stacks give rows of 4, 4 and 1.
        foreach (var armorData in avaliableItems) {
            if (itemsRow == null) {
                itemsRow = new ItemRow { items = new List<ItemInstance>() { armorData } };
            } else {
                itemsRow.items.Add(armorData);
                if (itemsRow.items.Count == 4) {
                    visibleItemsData.Add(itemsRow);
                    itemsRow = null;
                }
            }
        }
        if (itemsRow != null) {
            visibleItemsData.Add(itemsRow);
            itemsRow = null;
        }
        itemsScroller.ReloadData();
    }

    private bool ShouldShowItem(ItemInstance itemInstance) {
        // Only stacks with a positive amount are shown, and soul gems, for-sale, experience,
        // ticket and hidden items are left out.
        return itemInstance.Amount > 0 && !(itemInstance.item is SoulGemItem) && !(itemInstance.item is ForSaleItem) && !(itemInstance.item is ExperienceItem) && !(itemInstance.item is TicketItem) && !(itemInstance.item is HiddenItem);
    }

    private List<ItemRow> visibleItemsData;
    private Dictionary<string, HorizontalCellViewContainer> horizontalCellViewContainers;

    public int GetNumberOfCells(EnhancedScroller scroller) {
        return visibleItemsData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
        return cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
        ItemRow data = visibleItemsData[dataIndex];
        // Containers are keyed by row length, so full rows and a shorter last row get separate
        // containers.
        var cellName = data.items.Count.ToString();
        HorizontalCellViewContainer cellViewContainer;
        if (!horizontalCellViewContainers.TryGetValue(cellName, out cellViewContainer)) {
            cellViewContainer = HorizontalCellViewContainer.Create(scroller.ScrollRect.transform, cellName, 45);
            horizontalCellViewContainers.Add(cellName, cellViewContainer);
        }

        var cellView = scroller.GetCellView(cellViewContainer) as HorizontalCellViewContainer;

        for (int i = 0; i != data.items.Count; i++) {
            var armorData = data.items[i];

            var itemCell = cellView.CreateOrGetSubCell<EnchantingItemIconPlate>(i, itemIconPrefab);
            int usedCount;
            // A stack with no entry leaves usedCount at 0.
            itemsToUse.TryGetValue(armorData, out usedCount);
            itemCell.SetData(this, armorData, usedCount);
        }

        return cellView;
    }

    public void OnSelectCardButton() {
        // The card selection window reports the chosen card back through SelectCard.
        Scene.Instantiate(B.resources.windows.enchantingSelectPersWindow).Init(SelectCard);
    }

    public void OnEnchant() {
        // When the coins do not cover enchantItemPanel.cost, nothing is sent and the picks stay.
        if (!StoreWindow.CheckHasEnoughCurrency(enchantItemPanel.cost, CurrencyType.Coins)) {
            return;
        }

        var itemsToRemove = new List<ItemInstance>();
        foreach (var item in itemsToUse) {
            // Each stack is expanded to one entry per picked unit, so 3 units picked from one
            // stack put that instance in the list three times.
            itemsToRemove.AddRange(Enumerable.Repeat(item.Key, item.Value));
        }
        R.services.itemService.Enhance(selectedCardInstance.NetworkId, selectedItem.Position, itemsToRemove);
        itemsToUse.Clear();
        RebuildVisibleItemsDataAndReload();
        var oldSelectedItem = selectedItem;
        // SelectCard resets the item selection to null, so the saved item is chosen again
        // afterwards. Because it now differs from null, it takes the full setup branch.
        SelectCard(selectedCardInstance);
        SelectItemToEnchant(oldSelectedItem);
    }

    public void ShowHelp() {
        B.resources.windows.helpWindow.asset.AclhemyHelp();
    }
}
