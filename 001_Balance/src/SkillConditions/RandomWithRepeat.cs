/*
 * Builds a new target list from count independent random picks, so one card can appear more than
 * once. Each pick first rolls against chooseEnemyProbability to choose between an enemy pool and
 * an ally pool.
 */
using System.Collections.Generic;
using FullInspector;
using UnityEngine;
using System;

namespace SkillConditions
{
	[InspectorDropdownName("Random with repeat")]
    public class RandomWithRepeat : SkillFilterCondition
    {
        public bool useEnemyAllyProbability;
        [InspectorShowIf("useEnemyAllyProbability")]
        public float chooseEnemyProbability;
        public int count = 1;

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // The performer is removed first, so it can never be picked. If nothing else remains,
            // the list is left empty.
            filteredCards.Remove(performer);
            if (filteredCards.Count == 0)
                return;

            // Picks go into a separate list because both pools may be filteredCards itself, which
            // is cleared afterwards.
            List<BattleCard> cards = new List<BattleCard>();
            List<BattleCard> allyFilteredCards = filteredCards;
            List<BattleCard> enemyFilteredCards = filteredCards;

            if (useEnemyAllyProbability)
            {
                allyFilteredCards = filteredCards.FindAll((x) => x.IsAlly(performer));
                enemyFilteredCards = filteredCards.FindAll((x) => x.IsEnemy(performer));
                // If either side is empty, both pools fall back to the whole list, so every roll
                // still has cards to pick from.
                if (allyFilteredCards.Count == 0 || enemyFilteredCards.Count == 0)
                {
                    allyFilteredCards = filteredCards;
                    enemyFilteredCards = filteredCards;
                }
            }

            for (int i = count; i > 0; i--)
            {
                // NextDouble returns a value in [0, 1), so with 0.3 about three picks in ten come
                // from the enemy pool. When the split is off, both pools are the same list and the
                // roll changes nothing.
                if (SimContext.random.NextDouble() < chooseEnemyProbability)
                    cards.Add(enemyFilteredCards.RandomChoice(SimContext.random));
                else
                    cards.Add(allyFilteredCards.RandomChoice(SimContext.random));
            }
            filteredCards.Clear();
            filteredCards.AddRange(cards);
        }
    }
}
