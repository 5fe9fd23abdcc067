/*
 * Replaces the candidate list in place with count cards from GetRandomArray, drawn with the
 * simulation's random source SimContext.random.
 */
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

[InspectorDropdownName("Random heroes:")]
public class SelectRandomCount : SkillFilterCondition
{
    [SerializeField]
    private int count = 1;

    public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
    {
        // An empty list is left as it is.
        if (filteredCards.Count == 0)
            return;

        BattleCard[] cards = filteredCards.GetRandomArray(count, SimContext.random);
        filteredCards.Clear();
        filteredCards.AddRange(cards);
    }
}
