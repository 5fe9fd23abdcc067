/*
 * Explains one hero stat in a popup. Init sends base stats to a short view with only name, value
 * and description. Other stats get a breakdown showing the total, the base value and one cloned
 * row per contributing equipment item or skill. Localization keys are built as "stat_" or
 * "stat_base_" plus the stat's key, with "_desc" appended for descriptions.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class StatInfoControl : ControlWithBackButtonHandler {

    [SerializeField] protected Text statName;
    [SerializeField] protected Text statValue;
    [SerializeField] protected Text statDesc;

    [SerializeField] protected GameObject splitter;
    [SerializeField] protected GameObject baseValuePlate;
    [SerializeField] protected Text baseValue;

    [SerializeField] protected StatInfoEquipmentItemIcon equipmentItemPlate;

    [SerializeField] protected StatInfoSkillIcon skillPlate;
    
    public void Init(StatType statType, double statValue, bool isBaseStat, double bonusValue, 
        List<EquipmentInstance> equipment, List<SkillInstance> skills)
    {
        if (isBaseStat)
        {
            InitBaseStat(statType, statValue);
        }
        else
        {
            InitStat(statType, statValue, bonusValue, equipment, skills);
        }
    }

    private void InitBaseStat(StatType statType, double statValue)
    {
        
        statName.text = LC.T("stat_base_" + statType.ToLocalizationKey());
        statDesc.text = LC.T("stat_base_" + statType.ToLocalizationKey() + "_desc");
        this.statValue.text = statType.StatValueToString(statValue);
        // Base stats have no breakdown, so every breakdown element is hidden.
        splitter.SetActive(false);
        baseValuePlate.SetActive(false);
        equipmentItemPlate.SetActive(false);
        skillPlate.SetActive(false);
    }

    private void InitStat(StatType statType, double statValue, double bonusValue, 
        List<EquipmentInstance> equipment, List<SkillInstance> skills)
    {
        statName.text = LC.T("stat_" + statType.ToLocalizationKey());
        statDesc.text = LC.T("stat_" + statType.ToLocalizationKey() + "_desc");
        // The headline adds the bonus to the base value, while baseValue shows the base alone.
        this.statValue.text = statType.StatValueToString(statValue + bonusValue);
        baseValue.text = statType.StatValueToString(statValue);

        if (equipment != null)
        {
            foreach (var equipmentInstance in equipment)
            {
                var statValueAdd = equipmentInstance.item.GetStatsBonusByType(true)[statType];
                // The enchant bonus is per enhancement level: 2 per level at level 3 gives 6.
                var statsValueEnhance = equipmentInstance.item.GetStatsBonusEnchantByType(true)[statType] * equipmentInstance.EnhanceLevel;

                // Items with no flat bonus for this stat are skipped even when their enchant bonus
                // is non-zero.
                if (statValueAdd == 0)
                    continue;

                var plate = Scene.Instantiate(equipmentItemPlate);
                plate.transform.SetParent(equipmentItemPlate.transform.parent, false);
                plate.Init(equipmentInstance,
                    statType.BonusStatValueToString(statValueAdd), statType.BonusStatValueToString(statsValueEnhance));
            }
        }
        // Hides the template row that the clones were copied from.
        equipmentItemPlate.SetActive(false);

        if (skills != null)
        {
            foreach (var sc in skills)
            {
                // Only unlocked skills whose trigger is StatModifier are counted toward the stat.
                if (sc.Level == 0)
                    continue;

                if (sc.skill.trigger != SkillCastTrigger.StatModifier)
                    continue;

                var statsAdd = sc.GetStatsBonusByType(true)[statType];

                // The second call includes multipliers, so subtracting the flat part leaves the
                // multiplied share. For example, flat 5 with a combined 8 gives 3, and the row
                // shows 5 + 3 = 8.
                var statsMulti = sc.GetStatsBonusByType(true, true)[statType] - statsAdd;

                if (statsAdd == 0 && statsMulti == 0)
                    continue;

                var plate = Scene.Instantiate(skillPlate);
                plate.transform.SetParent(skillPlate.transform.parent, false);
                // Skill rows pass an empty enhancement string, which makes the row hide its
                // enhancement label.
                plate.Init(sc, statType.BonusStatValueToString(statsAdd + statsMulti), string.Empty);
            }
        }
        skillPlate.SetActive(false);
    }
}
