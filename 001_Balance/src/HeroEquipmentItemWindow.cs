/*
 * Modal for one equipment item in one slot of a hero card: name, required level, owned count,
 * enhance level and stats, with equip, enchant and find/formula buttons. Init stores the card,
 * item, slot and instance, calls Refresh and wires the equip, tooltip and enchant buttons; Refresh
 * wires the find button each time. The find button opens a HeroEquipmentFormulaWindow beside this
 * one, which is shown, hidden and closed together with this window.
 */
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class HeroEquipmentItemWindow : ControlModal
{
    [SerializeField]
    protected EquipmentItemIcon equipmentControl;

    [SerializeField]
    protected HeroStatControl stat;

    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Text level;
    [SerializeField]
    protected Text amount;
    [SerializeField]
    protected GameObject amountNone;

    [SerializeField]
    protected Animator animator;

    int itemIndex;
    CardInstance card;
    Balance.EquipmentItem item;
    EquipmentInstance equipmentInstance;

    [SerializeField]
    protected Button findButton;
    /// <summary>
    /// Null until the first press of the find button, then kept.
    /// </summary>
    HeroEquipmentFormulaWindow formulaWindow;

    [SerializeField]
    protected Button equipButton;

    [SerializeField]
    protected Button equipTooltipButton;

    [SerializeField]
    protected Button enchantButton;

    [SerializeField]
    private NeedyHerosWindow needyHeros;
    
    public delegate void OnEquippedDelegate();

    public void Init(int itemIndex, CardInstance card, Balance.EquipmentItem item, EquipmentInstance equipmentInstance, OnEquippedDelegate onEquipped = null)
    {
        this.itemIndex = itemIndex;
        this.card = card;
        this.item = item;
        this.equipmentInstance = equipmentInstance;

        Refresh();
        
        needyHeros.InitWindow(item, card);

        // Old listeners are removed so that calling Init again does not stack handlers.
        equipButton.onClick.RemoveAllListeners();
        equipButton.onClick.AddListener(() =>
        {
            // Equips this card's slot, closes, then runs the optional callback.
            R.services.cardsService.ApplyEquipment(card.NetworkId, this.itemIndex);
            Close();

            if(onEquipped != null)
            {
                onEquipped();
            }
        });
        
        equipTooltipButton.onClick.RemoveAllListeners();
        equipTooltipButton.onClick.AddListener(() =>
        {
            GlobalTextTooltip.Show(LC.T("required_level_tooltip"));
        });

        enchantButton.onClick.RemoveAllListeners();
        enchantButton.onClick.AddListener(() =>
        {
            // Opens the enchanting screen with this card and this equipment instance preselected.
            Close();
            var enchantingWindow = GameGoTo.Instance.Enchanting();
            enchantingWindow.SelectCard(card);
            enchantingWindow.SelectItemToEnchant(equipmentInstance);
        });
    }

    void OnEnable()
    {
        if(this.item)
        {
            this.Refresh();
        }
        
        if(formulaWindow)
        {
            formulaWindow.SetActive(true);
        }
    }

    void OnDisable()
    {
        if(formulaWindow)
        {
            formulaWindow.SetActive(false);
        }
    }

    void Refresh()
    {
        caption.text = this.item.Caption;
        level.text = this.item.minLevel.ToString();

        if(this.item.minLevel <= this.card.Level)
        {
			// When the card meets the level requirement the text takes its parent Text's colour;
			// otherwise its colour is left as it is.
			level.color = level.transform.parent.gameObject.GetComponent<Text>().color;
        }
        
        if(R.profile.Inventory.HasItem(this.item))
        {
            this.amount.text = "x" + R.profile.Inventory[this.item].Amount.ToString();
            
            this.amount.gameObject.SetActive(true);
            this.amountNone.SetActive(false);
        }
        else
        {
            this.amount.gameObject.SetActive(false);
            this.amountNone.SetActive(true);
        }
        
        this.equipmentControl.item = this.item;
        this.equipmentControl.Level = equipmentInstance != null ? equipmentInstance.EnhanceLevel : 0;

        // Equip appears only for an owned item not worn in this slot and is clickable only when
        // the card's level reaches minLevel; below that the tooltip button shows instead.
        var isNewEquipment = R.profile.Inventory.HasItem(this.item) && !this.card.IsWearingEquipmentItem(this.item, this.itemIndex);
        var hasMatchingLevel = this.card.Level >= this.item.minLevel;

        var isEnchantable = card.IsWearingEquipmentItem(item, itemIndex) && item.rarity != Balance.ItemRarity.Basic;
        // The short-circuit means CanBeEnchanted is read only when the item is worn in this slot
        // and is not Basic.
        var isMaxEnchanted = isEnchantable && equipmentInstance.CanBeEnchanted;
        
        equipButton.SetActive(isNewEquipment);
        equipButton.interactable = hasMatchingLevel;
        
        equipTooltipButton.SetActive(!hasMatchingLevel);

        enchantButton.SetActive(isEnchantable);
        enchantButton.interactable = isMaxEnchanted;
        
        // Reads find when the item has no recipe and formula when it has one.
        findButton.GetComponentInChildren<Text>().text = !item.craft ? LC.T("button_find") : LC.T("button_formula");

        findButton.onClick.RemoveAllListeners();
        findButton.onClick.AddListener(() =>
        {
            needyHeros.gameObject.SetActive(false);
            
            if(formulaWindow == null)
            {
                // First press slides this window left and draws the formula window one sorting
                // order above it; closing the formula window re-inits the needy heroes panel and
                // slides this one back.
                animator.Play("MoveLeft", -1, 1f);
            
                formulaWindow = Scene.Instantiate(B.resources.windows.formulaWindowPrefab);
                formulaWindow.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 1;
                
                transform.SetAsFirstSibling();

                // A craft in the formula window refreshes this window's count and buttons.
                formulaWindow.Init(item, () =>
                {
                    this.Refresh();
                });

                formulaWindow.onClose += () =>

                {
                    needyHeros.InitWindow(item, card);
                    animator.Play("MoveRight", -1, 1f);
                };
            }
            else
            {
                // Later presses act only with CheatManager enabled: the item is added and this
                // window closes.
                if(CheatManager.Enabled)
                {
                    R.services.cheatService.AddItem(item.name);
                    Close();
                }
            }
        });
        
        stat.InitStats(item, equipmentInstance);
    }

    protected override void DoClose()
    {
        if(formulaWindow != null)
        {
            formulaWindow.Close();
        }
        
        base.DoClose();
    }
}
