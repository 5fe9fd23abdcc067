/*
 * Reward window that lists enhancement items and newly obtained cards as clones of one template
 * icon. Item icons open a loot info popup while pressed. When there are more icons than the
 * threshold, the window is widened.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Inventory;
using UnityEngine;

public class EnchanceItemRewardsWindow : ControlModal
{
    [SerializeField] private ItemIconCommon item;
    [SerializeField] protected RectTransform windowRect;
    [SerializeField] protected float itemWidthWithSpacing;
    [SerializeField] protected int itemsCountWhenStartToExpand;

    protected LootInfoControl lootInfo;

    /// <summary>
    /// Keeps only instances whose item is an EnhanceItem.
    /// </summary>
    public static List<ItemInstance> FindItemsToShow(List<ItemInstance> items)
    {
        return items.FindAll(x => x.item is EnhanceItem);
    }

    public void Init(IList<ItemInstance> items)
    {
        var itemsCount = 0;
        
        foreach (var itemInstance in items)
        {
            var plate = Instantiate(item);
            plate.SetParent(item.transform.parent);
            plate.itemInstance = itemInstance;
            itemsCount++;
            
            // Any existing popup is destroyed on both press and release, and a new one is created
            // only on press. The shared lootInfo field keeps at most one popup open.
            plate.onTouchAction = (itm, pressed) =>
            {
                if (lootInfo != null)
                {
                    Destroy(lootInfo.gameObject);
                }

                if (pressed)
                {
                    lootInfo = Scene.Instantiate(B.resources.windows.lootInfoControl);
                    lootInfo.InitWithInventoryAmount(itm);
                }
            };
        }

        // Card icons get no touch handler.
        foreach (var card in R.profile.Deck.GetFreshCards())
        {
            var plate = Instantiate(item);
            plate.SetParent(item.transform.parent);
            plate.cardInstance = card;
            itemsCount++;
        }

        // For example, with threshold 4, six icons and a width of 120, the window grows by 240.
        if (itemsCount > itemsCountWhenStartToExpand)
        {
            var rectSize = windowRect.sizeDelta;
            rectSize.x += (itemsCount - itemsCountWhenStartToExpand) * itemWidthWithSpacing;
            windowRect.sizeDelta = rectSize;
        }
        
        item.SetActive(false);
    }
}
