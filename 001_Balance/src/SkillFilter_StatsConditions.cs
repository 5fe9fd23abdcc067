/*
 * Three filters that narrow the candidate list by one primary stat each: intelligence, agility or
 * strength. Each sorts the caller's list in place and then calls TrimToRange(0, count). Min sorts
 * ascending and Max descending, so the lowest or highest values come first. type defaults to Min
 * because Min is the enum's first member.
 */
using System.Linq;
using FullInspector;
using UnityEngine;
using System.Collections.Generic;

[InspectorDropdownName("Stat/Intelligence")]
public class FilterByIntelligenceCondition : SkillFilterCondition
{
    public enum MinMax
    {
        Min,
        Max
    }

    [SerializeField]
    private MinMax type;
    [SerializeField]
    private int count = 1;

    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        // With zero or one card there is nothing to order, so the list is returned untouched.
        if (filteredCards.Count <= 1)
            return;

        filteredCards.Sort((x, y) =>
        {
            var xStat = x.stats.primary.intelligence;
            var yStat = y.stats.primary.intelligence;
            // Max reverses the order by swapping the operands, so intelligences 5, 9, 7 sort to 9,
            // 7, 5. List.Sort is not stable, so cards with equal stats may end up in any order.
            return type == MinMax.Min ? xStat.CompareTo(yStat) : yStat.CompareTo(xStat);
        });
        filteredCards.TrimToRange(0, count);
    }
}

[InspectorDropdownName("Stat/Dexterity")]
public class FilterByDexterityCondition : SkillFilterCondition
{
    public enum MinMax
    {
        Min,
        Max
    }

    [SerializeField]
    private MinMax type;
    [SerializeField]
    private int count = 1;

    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        if (filteredCards.Count <= 1)
            return;

        filteredCards.Sort((x, y) =>
        {
            // This dexterity filter reads agility.
            var xStat = x.stats.primary.agility;
            var yStat = y.stats.primary.agility;
            return type == MinMax.Min ? xStat.CompareTo(yStat) : yStat.CompareTo(xStat);
        });
        filteredCards.TrimToRange(0, count);
    }
}

[InspectorDropdownName("Stat/Strength")]
public class FilterByStrengthCondition : SkillFilterCondition
{
    public enum MinMax
    {
        Min,
        Max
    }

    [SerializeField]
    private MinMax type;
    [SerializeField]
    private int count = 1;

    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        if (filteredCards.Count <= 1)
            return;

        filteredCards.Sort((x, y) =>
        {
            var xStat = x.stats.primary.strength;
            var yStat = y.stats.primary.strength;
            // Uses the same ordering rule as the other stat filters, keyed on strength.
            return type == MinMax.Min ? xStat.CompareTo(yStat) : yStat.CompareTo(xStat);
        });
        filteredCards.TrimToRange(0, count);
    }
}
