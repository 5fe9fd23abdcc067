/*
 * Keeps the count candidates closest to the performer and rewrites the caller's list in place.
 */
using System.Linq;
using FullInspector;
using UnityEngine;
using System.Collections.Generic;


namespace SkillConditions
{
    [InspectorDropdownName("Position/Nearests")]
    public class NearestHeros : SkillFilterCondition
    {
        [SerializeField]
        private int count = 1;

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            if (filteredCards.Count == 0)
                return;

            // OrderBy is stable, so cards at equal distance keep their incoming order. The sorted
            // copy is built before the shared list is cleared.
            var cards = filteredCards.OrderBy(x => performer.GetDistance(x)).ToList();
            cards.TrimToRange(0, count);

            filteredCards.Clear();
            filteredCards.AddRange(cards);
        }
    }
}
