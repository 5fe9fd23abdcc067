/*
 * Cuts the candidate list down to the single card with the lowest maximum HP, picked by FindMin
 * over stats.maxHp, and drops every other card.
 */
using UnityEngine;
using System.Collections.Generic;
using SkillConditions;
using System.Linq;
using Balance;
[FullInspector.InspectorDropdownName("Hp/Absolute/MaxMaxHP")]
public class FilterByMinMaxHPCondition : SkillFilterCondition
{
    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        var min = filteredCards.FindMin(x => x.stats.maxHp);
        filteredCards.Clear();
        filteredCards.Add(min);
    }
}
