/*
 * Inventory screen that lists the player's items as scroller rows of up to four icons, with a
 * detail panel, sell and use buttons for the selected item. A top filter and, under Equipment, a
 * sub-filter choose which items appear; both are static, so the choice persists across openings. A
 * filter change rebuilds the rows one frame later, while focus rebuilds them at once, and the
 * scroller then pulls rows through GetNumberOfCells and GetCellView. The selection lives in the
 * detail icon, and SelectItem fills the rest of the panel from it.
 */
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using NetworkProtocol;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class InventoryWindow : ControlModal, IEnhancedScrollerDelegate
{
    [SerializeField]
    protected ItemIconCommon itemIconPrefab;
    [SerializeField]
    protected ItemIconCommon itemIconDetail;
    [SerializeField]
    protected GameObject statHolder;
    [SerializeField]
    protected HeroStatControl stat;

    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Text amount;

    [SerializeField]
    protected Text cost;
    [SerializeField]
    protected Text description;

    [SerializeField]
    protected Text useButtonText;
    [SerializeField]
    protected Button sellButton;
    [SerializeField]
    protected Button useButton;

    [SerializeField]
    protected Button[] filterButtons;
    [SerializeField]
    protected Button[] filterEquipmentButtons;

    [SerializeField]
    protected GameObject descriptionView;
    [SerializeField]
    protected GameObject equipmentView;

    [SerializeField]
    protected Text itemsDescriptions;

    [SerializeField]
    protected EnhancedScroller scroller;

    /// <summary>
    /// Height given to every row.
    /// </summary>
    [SerializeField]
    protected float cellSize;

    bool isStarted;
    NetworkProtocol.Inventory.Inventory inventory
    {
        get
        {
            return R.profile.Inventory;
        }
    }

    /// <summary>
    /// Backed by the detail icon, so the selection and the shown icon are the same instance.
    /// </summary>
    ItemInstance selectedItem
    {
        get
        {
            return itemIconDetail.itemInstance;
        }
        set
        {
            itemIconDetail.itemInstance = value;
        }
    }

    public override bool IsStarted
    {
        get
        {
            return isStarted;
        }
    }

    /// <summary>
    /// Shared by all instances and kept after closing; Start reapplies it.
    /// </summary>
    static FilterMode filterMode = FilterMode.All;
    enum FilterMode
    {
        All,
        Experience,
        Equipment,
        Items
    }

    static FilterEquipmentMode filterEquipmentMode = FilterEquipmentMode.Equipment;
    enum FilterEquipmentMode
    {
        Equipment,
        Receipt,
        Fragment
    }

    /// <summary>
    /// Rows handed to the scroller, rebuilt on every filter change and on focus.
    /// </summary>
    List<ItemRow> visibleItemsData;
    /// <summary>
    /// One container template per row width, keyed by item count as a string.
    /// </summary>
    Dictionary<string, HorizontalCellViewContainer> horizontalCellViewContainers;

    protected override void Awake()
    {
        base.Awake();
        this.visibleItemsData = new List<ItemRow>();
        this.horizontalCellViewContainers = new Dictionary<string, HorizontalCellViewContainer>();
    }

    void Start()
    {
        // Set before Filter schedules a reload, since the reload asks the delegate for cell counts
        // and views.
        scroller.Delegate = this; // pass in a delegate that implements the IEnhancedScrollerDelegate
        SelectItem(null);
        Filter((int)filterMode);
    }

    protected override void OnFocus()
    {
        base.OnFocus();
        RebuildVisibleItemsDataAndReload(false);
        // Reselects the same instance so its amount refreshes; one whose amount fell to 0 clears
        // the panel.
        SelectItem(selectedItem);
    }

    /// <summary>
    /// Waits one frame, rebuilds, and only then reports IsStarted as true.
    /// </summary>
    IEnumerator SkipFrameRebuildVisibleItemsDataAndReload(bool selectFirstItem)
    {
        yield return null;

        RebuildVisibleItemsDataAndReload(selectFirstItem);
        isStarted = true;
    }

    void RebuildVisibleItemsDataAndReload(bool selectFirstItem)
    {
        // With no item list yet, rows and selection are left unchanged.
        if(this.inventory.Items == null)
        {
            return;
        }

        this.visibleItemsData.Clear();
        ItemRow currentItems = null;

        // Groups visible items in inventory order into rows of four. Example: 10 items give rows
        // of 4, 4 and 2; the partial row is added after the loop.
        foreach(var item in this.inventory.Items)
        {
            if(!ShouldShowItem(item))
            {
                continue;
            }

            if(currentItems == null)
            {
                currentItems = new ItemRow {items = new List<ItemInstance> {item}};
                continue;
            }

            currentItems.items.Add(item);

            if(currentItems.items.Count == 4)
            {
                this.visibleItemsData.Add(currentItems);
                currentItems = null;
            }
        }

        if(currentItems != null)
        {
            this.visibleItemsData.Add(currentItems);
            currentItems = null;
        }

        this.scroller.ReloadData(true);

        // With nothing selected, the first item is selected even when the caller passed false.
        if(selectedItem == null)
            selectFirstItem = true;

        if(selectFirstItem)
        {
            // Lays out the reloaded rows before resetting the scroll to the top, then selects the
            // first item, or clears the panel when the filter left nothing.
            Canvas.ForceUpdateCanvases();
            this.scroller.ScrollRect.verticalNormalizedPosition = 1f;
            if(this.visibleItemsData.Count > 0)
            {
                this.SelectItem(this.visibleItemsData[0].items[0]);
            }
            else
            {
                this.SelectItem(null);
            }
        }
    }

    bool ShouldShowItem(ItemInstance itemInstance)
    {
        // Items with no definition or an amount of 0 are hidden under every filter.
        if(itemInstance == null || !itemInstance.item)
        {
            return false;
        }

        if(itemInstance.Amount == 0)
        {
            return false;
        }

        switch(filterMode)
        {
            case FilterMode.All:
                return true;
            case FilterMode.Experience:
                return itemInstance.item is Balance.ExperienceItem;
            case FilterMode.Equipment:
                switch(filterEquipmentMode)
                {
                    case FilterEquipmentMode.Equipment:
                        return itemInstance.item is Balance.EquipmentItem;
                    case FilterEquipmentMode.Receipt:
                        return itemInstance.item is Balance.RecieptItem;
                    case FilterEquipmentMode.Fragment:
                        return itemInstance.item is Balance.ItemFragment;
                }

                // Reached only for a sub-filter value outside the three named ones, and falls back
                // to equipment.
                return itemInstance.item is Balance.EquipmentItem;
            case FilterMode.Items:
                // Keeps anything that is not equipment, a fragment, a soul gem or a receipt, so
                // experience items appear here too.
                return !(itemInstance.item is Balance.EquipmentItem) &&
                       !(itemInstance.item is Balance.ItemFragment) &&
                       !(itemInstance.item is Balance.SoulGemItem) &&
                       !(itemInstance.item is Balance.RecieptItem);
        }

        return true;
    }

    void SelectItem(ItemInstance itemInstance)
    {
        // A null or empty instance resets the panel: buttons off, cost "0", info label.
        if(itemInstance == null || itemInstance.Amount == 0)
        {
            selectedItem = null;
            sellButton.interactable = false;
            useButton.interactable = false;
            amount.text = string.Empty;
            caption.text = string.Empty;
            cost.text = "0";
            description.text = string.Empty;
            statHolder.SetActive(false);
            description.gameObject.SetActive(true);
            useButtonText.text = LC.T("button_info");
            return;
        }

        selectedItem = itemInstance;
        sellButton.interactable = true;
        useButton.interactable = true;

        amount.text = "x" + itemInstance.Amount;

        var item = itemInstance.item;

        caption.text = item.Caption;
        cost.text = item.goldPrice.ToString();
        description.text = item.Description;

        // Equipment shows its stat block in place of the description.
        if(item is Balance.EquipmentItem)
        {
            stat.InitStats(item as Balance.EquipmentItem, null);
            description.gameObject.SetActive(false);
            statHolder.SetActive(true);
        }
        else
        {
            statHolder.SetActive(false);
            description.gameObject.SetActive(true);
        }

        // The label follows the same three cases as OnUse: experience opens the add-experience
        // window, fragments the craft window, anything else the info window.
        if(item is Balance.ExperienceItem)
        {
            useButtonText.text = LC.T("use_item_button");
        }
        else if(item is Balance.ItemFragment)
        {
            useButtonText.text = LC.T("button_craft");
        }
        else
        {
            useButtonText.text = LC.T("button_info");
        }
    }

    public void OnSell()
    {
        if(selectedItem == null)
        {
            return;
        }

        var newWindow = Scene.Instantiate(B.resources.windows.sellItemWindowPrefab);
        newWindow.Init(selectedItem);
    }

    public void OnUse()
    {
        if(selectedItem == null)
        {
            return;
        }

        if(selectedItem.item is Balance.ExperienceItem)
        {
            var newWindow = Scene.Instantiate(B.resources.windows.addExpWindowPrefab);
            newWindow.Init(selectedItem.item, null);
        }
        else if(selectedItem.item is Balance.ItemFragment)
        {
            var newWindow = Scene.Instantiate(B.resources.windows.craftPartItemPrefab);
            newWindow.Init(selectedItem, selectedItem.item as Balance.ItemFragment);
        }
        else
        {
            var newWindow = Scene.Instantiate(B.resources.windows.itemInfoWindowPrefab);
            // The info window receives this window's Close as its callback.
            newWindow.Init(selectedItem, Close);
        }
    }

    public void Filter(int index)
    {
        // index must follow both the FilterMode order and the filterButtons order.
        filterMode = (FilterMode)index;

        foreach(var filterButton in this.filterButtons)
        {
            filterButton.interactable = true;
        }

        // The active filter's button is marked by making it non-interactable.
        filterButtons[index].interactable = false;
        equipmentView.SetActive(filterMode == FilterMode.Equipment);
        descriptionView.SetActive(filterMode != FilterMode.Equipment);

        switch(filterMode)
        {
            case FilterMode.All:
                itemsDescriptions.text = LC.T("inventory_subtitle_all");
                break;
            case FilterMode.Experience:
                itemsDescriptions.text = LC.T("inventory_subtitle_exp");
                break;
            case FilterMode.Equipment:
                itemsDescriptions.text = string.Empty;
                // FilterEquipment schedules the rebuild, so returning here avoids scheduling it
                // twice.
                FilterEquipment((int)filterEquipmentMode);

                return;
            case FilterMode.Items:
                itemsDescriptions.text = LC.T("inventory_subtitle_items");
                break;
        }

        StartCoroutine(SkipFrameRebuildVisibleItemsDataAndReload(true));
    }

    public void FilterEquipment(int index)
    {
        filterEquipmentMode = (FilterEquipmentMode)index;

        foreach(var filterButton in this.filterEquipmentButtons)
        {
            filterButton.interactable = true;
        }

        this.filterEquipmentButtons[index].interactable = false;

        StartCoroutine(SkipFrameRebuildVisibleItemsDataAndReload(true));
    }

    // enhanced scroller protocol implemetation

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // One scroller cell per row, not per item.
        return this.visibleItemsData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return this.cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        var item = this.visibleItemsData[dataIndex];
        // Keying by width means the scroller only recycles views built for the same number of
        // items.
        var cellIdentificator = item.items.Count.ToString();

        HorizontalCellViewContainer cellView;

        if(!this.horizontalCellViewContainers.TryGetValue(cellIdentificator, out cellView))
        {
            // Builds each width's template once and caches it.
            cellView = HorizontalCellViewContainer.Create(scroller.ScrollRect.transform, cellIdentificator, 45);
            this.horizontalCellViewContainers.Add(cellIdentificator, cellView);
        }

        var row = scroller.GetCellView(cellView) as HorizontalCellViewContainer;

        for(int i = 0; i < item.items.Count; i++)
        {
            var itemInstance = item.items[i];
            // Sub-cells are reused by their position within the row.
            var cell = row.CreateOrGetSubCell(i, this.itemIconPrefab);
            cell.showAsCraftInfo = true;
            cell.itemInstance = itemInstance;
            var itm = itemInstance;
            // Selects the instance bound to this cell, whatever the click passes.
            cell.onClickAction = (clickedItem) =>
            {
                this.SelectItem(itm);
            };
        }

        return row;
    }

    /// <summary>
    /// One scroller row of one to four items.
    /// </summary>
    class ItemRow
    {
        public List<ItemInstance> items;
    }
}
