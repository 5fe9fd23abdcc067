/*
 * Shows an equipment item's enchant progress and gold cost while the player stages extra
 * saturation points before committing them. Increase and Decrease change a pending saturation
 * amount, and each change reruns UpdateSaturation, which recomputes the star labels, progress
 * text, slider target, button state and cost from the equipment plus that pending amount. Update
 * then moves the slider toward the target every frame, either snapping or animating. Most members
 * read the equipment field, so SetEquipmentInstance comes before Reset, Increase or Decrease.
 */
using System;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class EnchantItemPanel : MonoBehaviour
{
    /// <summary>
    /// Result of walking the total saturation through enhance levels: the leftover points, the
    /// filled fraction of the level reached, its "leftover/required" text, and that level.
    /// </summary>
    struct SaturationPercent
    {
        public int saturation;
        public float value;
        public string str;
        public int currentEnhanceLevel;
    }

    [SerializeField]
    protected HeroStatControl stats;

    public Text itemName;
    public Text enchantCost;
    public CustomButton enchantButton;
    public Text currentStar;
    public Text nextStar;
    public Text evolutionCount;
    public Slider evolutionSlider;

    private EquipmentInstance equipment;

    /// <summary>
    /// Points staged by Increase and Decrease on top of the item's stored Saturation, cleared by
    /// Reset.
    /// </summary>
    int addedSaturation;

    /// <summary>
    /// When true, the next Update snaps the slider to toValue instead of animating it.
    /// </summary>
    bool witoutAnimation = false;

    float toValue;
    [SerializeField]
    private float speed = 1f;

    int currentSaturation => equipment.Saturation + addedSaturation;

    SaturationPercent saturationPercent
    {
        get {
            int saturation = currentSaturation;
            int currentEnhanceLevel = equipment.EnhanceLevel;
            var existingLevel = B.gameSettings.itemSettings.requiredSaturationPointsByRarity[(int)equipment.item.rarity - 1];
            // If each level needs 100 points and the total is 250 at level 0, the loop goes 150 at
            // level 1, then 50 at level 2, giving 0.5 and "50/100". The comparison is strict, so
            // exactly 100 stays at level 0 as "100/100".
            while (existingLevel.GetRequiredSaturationPoints(currentEnhanceLevel) < saturation)
            {
                saturation -= existingLevel.GetRequiredSaturationPoints(currentEnhanceLevel);
                if( currentEnhanceLevel < B.gameSettings.itemSettings.maxEnhanceLevelByRarity[(int)equipment.item.rarity - 1] )
                    currentEnhanceLevel++;
                else break;
            }
            return new SaturationPercent
            {
                saturation = saturation,
                value = saturation / (float)existingLevel.GetRequiredSaturationPoints(currentEnhanceLevel),
                str = saturation + "/" + existingLevel.GetRequiredSaturationPoints(currentEnhanceLevel),
                currentEnhanceLevel = currentEnhanceLevel
            };
        }
    }

    public int cost
    {
        get {
            int sat = addedSaturation;
            var existingLevel = B.gameSettings.itemSettings.requiredSaturationPointsByRarity[(int)equipment.item.rarity - 1];
            int current = equipment.Saturation;
            // Adds the all-levels requirement for EnhanceLevel to the stored points, so the total
            // can be compared with MaxSaturation.
            if ( equipment.EnhanceLevel > 0 ) current += existingLevel.GetRequiredSaturationPointsForAllLevels( equipment.EnhanceLevel );
            if (current + addedSaturation > equipment.MaxSaturation)
            {
                // Points beyond the cap are not charged: with a current total of 900, a cap of
                // 1000 and 150 staged, 100 points are priced.
                sat = equipment.MaxSaturation - current;
            }
            // Any remaining free attempt makes the cost zero. The price index is clamped into the
            // table's range.
            return R.profile.Tutorials.FreeEnchantAttempts > 0 ? 0 : sat * B.gameSettings.itemSettings.enhanceGoldPriceByRarity[Mathf.Clamp((int)equipment.item.rarity - 1, 0, B.gameSettings.itemSettings.enhanceGoldPriceByRarity.Length-1)];
        }
    }

    public void SetEquipmentInstance( EquipmentInstance equipment)
    {
        // Keeps the slider handle drawn at the sorting order of the enclosing canvas.
        BattleHeroGameObjectExtensions.UpdateSortingOrder(evolutionSlider.handleRect.gameObject, GetComponentInParent<Canvas>().sortingOrder);
        this.equipment = equipment;
        this.itemName.text = LC.T(equipment.item.name);
        Reset();
        // Set after Reset so that the first frame for a new item snaps instead of animating.
        witoutAnimation = true;
        Refresh();
    }

    public void Refresh()
    {
        if ( equipment != null )
        {
            stats.InitStats(equipment.item, equipment);
            UpdateSaturation();
        }
    }

    public void Reset()
    {
        addedSaturation = 0;
        UpdateSaturation();
    }

    public bool IsMaxedOut { get; private set; }

    void UpdateSaturation()
    {
        var pc = saturationPercent;
        int maxEnhanceLevel = B.gameSettings.itemSettings.maxEnhanceLevelByRarity[(int) equipment.item.rarity - 1];
        // Also treats the level just below the maximum as maxed when its leftover exactly fills
        // it, since the strict loop comparison stops short of advancing there.
        if (pc.currentEnhanceLevel < maxEnhanceLevel && !(pc.currentEnhanceLevel + 1 == maxEnhanceLevel && pc.saturation == B.gameSettings.itemSettings.requiredSaturationPointsByRarity[(int)equipment.item.rarity - 1].GetRequiredSaturationPoints(pc.currentEnhanceLevel)))
        {
            currentStar.text = pc.currentEnhanceLevel.ToString();
            nextStar.text = (pc.currentEnhanceLevel + 1).ToString();
            evolutionCount.text = pc.str;
            toValue = pc.value;
            IsMaxedOut = false;
        }
        else
        {
            currentStar.text = (maxEnhanceLevel - 1).ToString();
            nextStar.text = maxEnhanceLevel.ToString();
            evolutionCount.text = "Max";
            toValue = 1f;
            IsMaxedOut = true;
        }
        enchantButton.interactable = addedSaturation > 0;
        enchantCost.text = StoreWindow.FormatPrice( new Currency{ Free = cost, Type = CurrencyType.Coins });
    }

    private void Update()
    {
        if (evolutionSlider.value != toValue)
        {
            if (witoutAnimation)
            {
                evolutionSlider.value = toValue;
                witoutAnimation = false;
                return;
            }
            // A target below the current value means a level was crossed, so the bar restarts from
            // zero and climbs again.
            if (evolutionSlider.value > toValue)
            {
                evolutionSlider.value = 0f;
            }
            evolutionSlider.value = Mathf.MoveTowards(evolutionSlider.value, toValue, speed * Time.deltaTime);

            // The handle is shown only while the bar is moving.
            evolutionSlider.handleRect.SetActive(true);
        }
        else
        {
            evolutionSlider.handleRect.SetActive(false);
        }
    }

    public void Increase( ItemInstance item )
    {
        addedSaturation += item.item.saturationPrice;
        // Adding points animates the bar, while removing them in Decrease snaps it.
        witoutAnimation = false;
        UpdateSaturation();
    }

    public void Decrease(ItemInstance item)
    {
        addedSaturation -= item.item.saturationPrice;
        witoutAnimation = true;
        UpdateSaturation();
    }
}
