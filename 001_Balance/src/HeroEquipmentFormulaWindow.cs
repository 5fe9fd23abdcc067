/*
 * Shows how to obtain one item: a craftable item gets its recipe ingredients with owned/required
 * counts and a craft button, and any other item gets the where-to-find panels. Clicking an
 * ingredient calls Refresh with that ingredient, so the window walks down a recipe tree, and
 * searchHistory keeps the path as a row of breadcrumb icons. Init, OnEnable, OnPrevItem, OnCraft
 * and every icon click all go through Refresh, which updates both the display and the history.
 * After a craft, OnCraft steps back one level and then calls the callback passed to Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HeroEquipmentFormulaWindow : ControlWithBackButtonHandler
{
    [SerializeField]
    protected Text caption;
    [SerializeField]
    protected Text captionFind;
    [SerializeField]
    protected Text craftPrice;
    [SerializeField]
    protected ItemIconCommon[] icons;
    [SerializeField]
    protected GameObject whereFind;
	[SerializeField]
    protected GameObject howCraft;
    [SerializeField]
    protected ItemIconCommon[] oddIcons;
    [SerializeField]
    protected ItemIconCommon[] evenIcons;
    [SerializeField]
    protected SearchItemIcon searchIcon;
    [SerializeField]
    protected StoreBuySoulgemControl whereToBuy;
    [SerializeField]
    protected WhereToFindItemInfoControl whereToFindControl;
    [SerializeField]
    protected ChestBuySoulgemControl chestBuy;
    [SerializeField]
    protected ChallengeFindSoulgemControl challengeFind;

    [SerializeField]
    protected Animator animator;
    [SerializeField]
    protected Button craftButton;
    /// <summary>
    /// Items visited, oldest first; after each Refresh its last entry is the icon held in
    /// searchIcon, marked Last.
    /// </summary>
    List<SearchItemIcon> searchHistory = new List<SearchItemIcon>();

    Action onCraft;
    /// <summary>
    /// OnCraft reads its craft price, so Init must have run before the craft button is used.
    /// </summary>
    Balance.Item currentItem;

    public void Init(Balance.Item item, Action onCraft)
    {
        currentItem = item;
        animator.SetTrigger("right");
        this.onCraft = onCraft;
        Refresh(item);
    }

    void OnEnable()
    {
        // Redraws on re-enable once an item has been set, so counts that changed while hidden are
        // shown.
        if(currentItem)
        {
            Refresh(currentItem);
        }
    }

    void Refresh(Balance.Item item)
    {
        currentItem = item;

        caption.text = item.Caption;
        captionFind.text = item.Caption;
        craftPrice.text = item.craft.price.ToString();

        foreach(var icon in icons)
        {
            icon.item = item;
        }

        // Example: with history [A, B, C], clicking the B breadcrumb finds index 1, so C's icon is
        // destroyed and B becomes the last entry.
        var searchIconIndex = searchHistory.FindIndex(x => x.itemIcon.item == item);

        if(searchIconIndex == -1)
        {
            // The initial searchIcon starts empty and is reused for the first item; each later
            // item gets a clone under the same parent.
            if(searchIcon.itemIcon.item != null)
            {
                var newSearchIcon = Scene.Instantiate(searchIcon);
                newSearchIcon.transform.SetParent(searchIcon.transform.parent, false);
                searchIcon.Last = false;
                searchIcon = newSearchIcon;
            }
            searchIcon.itemIcon.item = item;
            searchIcon.Last = true;
            searchIcon.itemIcon.onClickAction = Refresh;
            searchHistory.Add(searchIcon);
        }
        else
        {
            // Removes every entry after the revisited one and destroys its icon object as well.
            while(searchHistory.Count > searchIconIndex + 1)
            {
                Object.DestroyObject(searchHistory[searchHistory.Count - 1].gameObject);
                searchHistory.RemoveAt(searchHistory.Count - 1);
            }
            searchIcon = searchHistory[searchHistory.Count - 1];
            searchIcon.Last = true;
        }

        if(!item.craft)
        {
            whereFind.SetActive(true);
			howCraft.SetActive(false);
            
            // ToList copies the children first because DestroyImmediate removes them from the
            // hierarchy during the loop; every child except the four fixed controls is destroyed.
            foreach(var child in whereToFindControl.transform.parent.Cast<Transform>().ToList())
            {
                if(child == whereToFindControl.transform)
                {
                    continue;
                }
                else if (child == whereToBuy.transform)
                {
                    continue;
                }
                else if (child == chestBuy.transform)
                {
                    continue;
                }
                else if (child == challengeFind.transform)
                {
                    continue;
                }
                else
                {
                    GameObject.DestroyImmediate(child.gameObject);
                }
            }

            // Matches any location whose reward table lists this item; the completion callback
            // does nothing.
            whereToFindControl.Init(
                l => l.rewardTable.rewards.Find(x => x.item.item == item) != null,
                () =>
                {
                }
                );

            whereToBuy.Init(item);
            chestBuy.Init(item);
            challengeFind.Init(item);
        }
        else
        {
            whereFind.SetActive(false);
			howCraft.SetActive(true);
            // Enabled here and disabled below if any ingredient is short.
            craftButton.interactable = true;

            // True for an even ingredient count, which fills evenIcons and hides oddIcons, and the
            // reverse for an odd count. Example: 3 ingredients gives false, so evenIcons are
            // hidden and the first three oddIcons are filled.
            var oddIconRow = item.craft.ingredients.Length % 2 == 0;

            foreach(var icon in oddIconRow ? oddIcons : evenIcons)
            {
                icon.gameObject.SetActive(false);
            }
            
            foreach(var icon in oddIconRow ? evenIcons : oddIcons)
            {
                // An icon's position in the chosen row is its ingredient index; positions at or
                // past the ingredient count are hidden.
                if(item.craft.ingredients.Length <= Array.IndexOf(oddIconRow ? evenIcons : oddIcons, icon))
                {
                    icon.gameObject.SetActive(false);
                    continue;
                }

                var ingredient = item.craft.ingredients[Array.IndexOf(oddIconRow ? evenIcons : oddIcons, icon)];

                icon.gameObject.SetActive(true);
                
                icon.item = ingredient.item;

                var ingredientAmount = R.profile.Inventory.ItemAmount(ingredient.item);
                var enoughIngredients = ingredientAmount >= ingredient.amount;
                // Example: 2 owned of 5 needed gives "2/5", wrapped in the not_enough_value_format
                // text because 2 < 5.
                var enoughIngredientsString = string.Format("{0}/{1}", ingredientAmount, ingredient.amount);
                
                icon.countText = enoughIngredients ? enoughIngredientsString : LC.T("not_enough_value_format", enoughIngredientsString);

                if(ingredientAmount < ingredient.amount)
                {
                    craftButton.interactable = false;
                }
                
                icon.onClickAction = (selectedItem) =>
                {
                    // With CheatManager enabled and left Control held, a click adds the clicked
                    // item and redraws the current item instead of navigating.
                    if(CheatManager.Enabled)
                    {
                        var add = false;

                        if(Input.GetKey(KeyCode.LeftControl))
                        {
                            add = true;
                            R.services.cheatService.AddItem(selectedItem.name);
                        }

                        if(add)
                        {
                            this.Refresh(currentItem);
                            return;
                        }
                    }
                    
                    this.Refresh(selectedItem);
                };
            }
        }

        // Runs after either branch, so whereToFindControl ends every Refresh inactive.
        whereToFindControl.gameObject.SetActive(false);
    }

    public void OnPrevItem()
    {
        // Refreshing to the second-last entry finds it in the history, which drops the last one;
        // with a single entry the window closes.
        if(searchHistory.Count > 1)
        {
            Refresh(searchHistory[searchHistory.Count - 2].itemIcon.item);
        }
        else
        {
            Close();
        }
    }
    
    public void OnCraft()
    {
        // The price is checked as Coins; if the check fails, nothing is crafted and the callback
        // does not run.
        var price = new NetworkProtocol.Currency{ Free = currentItem.craft.price, Type = NetworkProtocol.CurrencyType.Coins };

        if(!StoreWindow.CheckHasEnoughCurrency(price))
        {
            return;
        }
        
        R.services.itemService.CraftItem(currentItem.name, 1);
        
        // After crafting an ingredient the window returns to the item that needed it, so that
        // recipe shows the new counts.
        if(searchHistory.Count > 1)
        {
            Refresh(searchHistory[searchHistory.Count - 2].itemIcon.item);
        }
        else
        {
            Refresh(currentItem);
        }
        
        if(onCraft != null)
        {
            onCraft();
        }
    }
}
