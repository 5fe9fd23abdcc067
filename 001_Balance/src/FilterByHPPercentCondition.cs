using UnityEngine;
using System.Collections.Generic;
using SkillConditions;
using Balance;
[FullInspector.InspectorDropdownName("Hp/Percent/Less then:")]
public class FilterByHPPercentCondition : SkillFilterCondition
{
    [SerializeField]
    double hpPercent;
    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        // Compares the hp share against the configured value and keeps only the first match in
        // list order.
        BattleCard temp = filteredCards.Find(x => x.stats.hpPercent <= hpPercent);
        filteredCards.Clear();
        // When no card qualifies the list is left empty.
        if (temp != null)
        {
            filteredCards.Add(temp);
        }
    }
}
