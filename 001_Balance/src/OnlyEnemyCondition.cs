/*
 * Replaces the candidate list with the one card whose maximum HP is lowest, chosen by FindMin over
 * stats.maxHp, and discards the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using Balance;
using SkillConditions;
using System.Linq;

[FullInspector.InspectorDropdownName("Hp/Absolute/Min MaxHP")]
public class OnlyEnemyCondition: SkillFilterCondition
{
    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
   {
       var min = filteredCards.FindMin(x => x.stats.maxHp);
       filteredCards.Clear();
       filteredCards.Add(min);
   }
}
