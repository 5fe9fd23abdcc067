/*
 * Fills a loot detail panel for one item. The entry points look up or build an ItemInstance and
 * pass it to Init, which picks the icon component and fills it with the instance. Init then shows
 * either equipment stats and minimum level or a text description, sets up the equip plate, and
 * hides the price for items that cannot be traded.
 */
using Balance;
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Inventory;

public class LootInfoControl : ControlWithBackButtonHandler
{
    [SerializeField]
    private ItemIconCommon itemIcon;
    [SerializeField]
    private RankedItemIcon rankIcon;
    [SerializeField]
    private ItemIconCommon coinIcon;
    
    [SerializeField]
    private Text description;
    [SerializeField]
    private Text level;

    [SerializeField]
    private GameObject priceObj;
    [SerializeField]
    private Text price;

    [SerializeField]
    private GameObject levelPanel;
    [SerializeField]
    private GameObject descriptionPanel;

    [SerializeField]
    private HeroStatControl stat;

    [SerializeField]
    private CanEquipControl equipPlate;

    /// <summary>
    /// Shows the player's owned amount; an item missing from the inventory gets a zero-amount
    /// instance so the panel still fills.
    /// </summary>
    public void InitWithInventoryAmount(Item item)
    {
        var inventItem = R.profile.Inventory[item as Item];
        if (inventItem == null)
        {
            inventItem = new ItemInstance();
            inventItem.item = item;
            inventItem.Amount = 0;
        }

        Init(inventItem);
    }

    /// <summary>
    /// Shows an item without any owned amount: a zero-amount instance is built, and hideAmount
    /// blanks the count.
    /// </summary>
    public void InitWihtItem(Item item)
    {
        var inventItem = new ItemInstance();
        inventItem.item = item;
        inventItem.Amount = 0;
        Init(inventItem, true);

    }
    public void Init(ItemInstance instance, bool hideAmount = false)
    {
        //  Init common part (Icon, Price, Description) 
        price.text = instance.item.goldPrice.ToString();

        var iic = itemIcon;
        // The coin and rank icons are swapped in only when both are assigned; otherwise itemIcon
        // is used and nothing is hidden.
        if (coinIcon && rankIcon)
        {
            if (ItemIconCommon.ShouldShowAsCurrencyItem(instance.item))
            {
                iic = coinIcon;
                itemIcon.gameObject.SetActive(false);
                rankIcon.gameObject.SetActive(false);
            }
            else if (instance.item is EquipmentPackForRankItem)
            {
                iic = rankIcon;
                rankIcon.rank = (instance.item as EquipmentPackForRankItem).rank;
                itemIcon.gameObject.SetActive(false);
                coinIcon.gameObject.SetActive(false);
            }
            else 
            {
                coinIcon.gameObject.SetActive(false);
                rankIcon.gameObject.SetActive(false);
            }
        }

        iic.gameObject.SetActive(true);

        // This must be set before itemInstance, because that setter reads it to choose the
        // "owned/needed" format for fragments.
        iic.showAsCraftInfo = true;
        iic.itemInstance = instance;

        // This runs after the setter has already written a count, so clearing it here takes
        // effect.
        if (hideAmount)
            iic.countText = string.Empty;

        //  Init View Details
        var equipmentItem = instance.item as EquipmentItem;
        if (equipmentItem != null)
        {
            stat.InitStats(equipmentItem);

            level.text = equipmentItem.minLevel.ToString();
            descriptionPanel.SetActive(false);
        }
        else
        {
            stat.SetActive(false);

            description.text = instance.item.Description;
            levelPanel.SetActive(false);
        }

        // Can Equip
        equipPlate.InitPlate(instance.item);

        // Overrides the price text filled at the top of Init.
        if (!instance.item.CanBeTraded)
        {
            priceObj.SetActive(false);
            price.text = string.Empty;
        }
    }
}
