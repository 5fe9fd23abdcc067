/*
 * Shows one inventory item, card-derived hero item or currency in a scroller cell. Assigning item,
 * directly or through itemInstance or cardInstance, drives the display. UpdateIcon picks one of
 * three icon layouts by item type, shows only that layout's root, retargets the button and sets
 * the notification badge. The setter then fills the sprite, rarity frame and caption, and
 * itemInstance and cardInstance also write the count text and tick. The click setters bind
 * handlers that read item when pressed, so they report whatever item the cell holds at that
 * moment.
 */
using System;
using System.Linq;
using Balance;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using NetworkProtocol.Inventory;
using NetworkProtocol.Cards;

public class ItemIconCommon : EnhancedScrollerCellView
{
    /// <summary>
    /// Groups the images of one layout; each of the three serialized layouts has its own root so
    /// UpdateIcon can switch between them by activating roots.
    /// </summary>
    [Serializable]
    public class Icon
    {
        public GameObject root;
        public Image icon;
        public Image back;
        public Image rarityFrame;
    }

    [SerializeField]
    private Icon wholeIcon;

    [SerializeField]
    private Icon partIcon;

    [SerializeField]
    private Icon soulIcon;

    /// <summary>
    /// The layout in use; it stays null until UpdateIcon runs on the first item assignment, and
    /// rarity and the itemInstance setter read it afterwards.
    /// </summary>
    private Icon icon { get; set; }

    [SerializeField]
    private CustomButton button;

    [SerializeField]
    private Text count;

    [SerializeField]
    private Text caption;

    [SerializeField]
    private GameObject tickIcon;

    [SerializeField]
    private NotificationIcon notification;

    /// <summary>
    /// Tells whether an item counts as currency-like. It first unwraps a quest VIP wrapper and then
    /// a team-level wrapper, and the result must be a currency, team experience or renewable item.
    /// Because of this order, a VIP wrapper around a team-level wrapper is unwrapped twice, while
    /// the reverse nesting is unwrapped only once. Items failing the boolean test return false
    /// before any unwrapping.
    /// </summary>
    public static bool ShouldShowAsCurrencyItem(Item item)
    {
        if (!item)
            return false;

        if (item is QuestVipItem)
            item = (item as QuestVipItem).item;
        if (item is QuestTeamLevelItem)
            item = (item as QuestTeamLevelItem).item;

        return item is CurrencyItem || item is TeamExperienceItem || item is RenewableItem;
    }


    /// <summary>
    /// Replaces any click handlers with one that passes the cell's item; the lambda reads item at
    /// click time, not at assignment. With no button assigned, only an error is logged.
    /// </summary>
    public Action<Item> onClickAction
    {
        set
        {
            if (button == null)
            {
                LogModule<LogModuleConfigs.Global>.e("[ItemIcon] not set detail button");

                return;
            }

            button.interactable = true;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() => value(item));
        }
    }

    /// <summary>
    /// Clears touch-down, touch-up and click handlers, then binds the action to click only, always
    /// passing true as the flag.
    /// </summary>
    public Action<Item, bool> onTouchAction
    {
        set
        {
            if (button == null)
            {
                LogModule<LogModuleConfigs.Global>.e("[ItemIcon] not set detail button");

                return;
            }

            button.interactable = true;
            button.onTouchDown.RemoveAllListeners();
            button.onTouchUp.RemoveAllListeners();
            button.onClick.RemoveAllListeners();

            button.onClick.AddListener(() => value(item, true));
        }
    }

    public Action<ItemInstance, bool> onTouchActionItemInstance
    {
        set
        {
            if (button == null)
            {
                LogModule<LogModuleConfigs.Global>.e("[ItemIcon] not set detail button");

                return;
            }

            button.interactable = true;
            button.onTouchDown.RemoveAllListeners();
            button.onTouchUp.RemoveAllListeners();
            button.onClick.RemoveAllListeners();

            button.onClick.AddListener(() => value((ItemInstance)item, true));
        }
    }

    [NonSerialized] private ItemInstance _itemInstance;

    public ItemInstance itemInstance
    {
        get { return _itemInstance; }
        set
        {
            _itemInstance = value;
            if (_itemInstance == null)
            {
                item = null;
            }
            else
            {
                // item is assigned before the count logic so that UpdateIcon has already chosen
                // the layout the partIcon check below relies on.
                item = _itemInstance.item;
                // Fragments shown as craft info get a progress count: owning 3 of 10 needed gives
                // "3/10" with no tick, and 10 or more sets the tick. Every other case shows "x"
                // plus the amount, for example "x3", with no tick.
                if (icon == partIcon && showAsCraftInfo)
                {
                    ItemFragment fragment = item as ItemFragment;
                    countText = string.Format("{0}/{1}", _itemInstance.Amount, fragment.fragmentCount);
                    tick = _itemInstance.Amount >= fragment.fragmentCount;
                }
                else
                {
                    countText = "x" + value.Amount;
                    tick = false;
                }
            }
        }
    }

    [NonSerialized] private CardInstance _cardInstance;

    public CardInstance cardInstance
    {
        get { return _cardInstance; }
        set
        {
            _cardInstance = value;

            // The hero item is the first catalogue HeroItem whose card matches the instance's
            // card; with no match, item becomes null and the icon image is hidden.
            item = B.GetAll<HeroItem>().FirstOrDefault(it => it.card == _cardInstance.card);
            countText = string.Empty;
            tick = false;
        }
    }

    public bool showAsCraftInfo;

    public bool tick
    {
        set
        {
            if (tickIcon != null)
                tickIcon.SetActive(value);
        }
    }

    private Item _item;

    public Item item
    {
        get { return _item; }
        set
        {
            _item = value;

            // UpdateIcon must run first because it sets icon, which the lines below dereference.
            UpdateIcon();

            if (_item == null)
            {
                icon.icon.SetActive(false);

                // An empty cell falls back to the first rarity colour.
                rarity = 0;
            }
            else
            {
                icon.icon.SetActive(true);
                icon.icon.sprite = _item.Icon;

                rarity = (int)_item.rarity;
                if (caption != null)
                    caption.text = _item.Caption;
            }
        }
    }

    public string countText
    {
        set
        {
            if (!count)
                return;

            count.text = value;
        }
    }

    public int rarity
    {
        set
        {
            // The index is clamped into the colour table: with five colours, 7 maps to index 4 and
            // -1 to index 0. This expects icon to have been chosen by an earlier item assignment.
            if (icon.rarityFrame)
                icon.rarityFrame.color = B.resources.rarityColors[Mathf.Clamp(value, 0, B.resources.rarityColors.Length - 1)];
        }
    }

    /// <summary>
    /// Applied to the button only inside UpdateIcon, so a new value takes effect at the next item
    /// assignment.
    /// </summary>
    private Color _disabledColor = Color.white;

    public Color disabledColor
    {
        get { return _disabledColor; }
        set { _disabledColor = value; }
    }

    private void UpdateIcon()
    {
        if (item is ItemFragment)
            icon = partIcon;
        else if (item is SoulGemItem)
            icon = soulIcon;
        else
            icon = wholeIcon;

        // Roots that are not assigned are skipped; each assigned root is active only when its
        // layout is the chosen one.
        if (partIcon.root)
            partIcon.root.SetActive(partIcon == icon);
        if (soulIcon.root)
            soulIcon.root.SetActive(soulIcon == icon);
        if (wholeIcon.root)
            wholeIcon.root.SetActive(wholeIcon == icon);

        if (button != null)
        {
            // Targeting the visible layout's image lets the button's tint and disabled colour act
            // on what is actually shown.
            button.targetGraphic = icon.icon;

            var cb = button.colors;
            cb.disabledColor = _disabledColor;
            button.colors = cb;
        }

        // The badge starts off. It turns on when the profile inventory reports at least one card
        // requiring the equipment, or, for a fragment, requiring its base item when that is
        // equipment.
        if (notification != null)
        {
            notification.Active = false;

            if (item is ItemFragment)
            {
                var baseItem = (item as ItemFragment).baseItem as EquipmentItem;
                if (baseItem != null)
                {
                    var set = R.profile.Inventory.GetCardsByRequirement(baseItem);
                    if (set.Count > 0)
                        notification.Active = true;
                }
            }

            if (item is EquipmentItem)
            {
                var set = R.profile.Inventory.GetCardsByRequirement(item as EquipmentItem);
                if (set.Count > 0)
                    notification.Active = true;
            }
        }
    }
}
