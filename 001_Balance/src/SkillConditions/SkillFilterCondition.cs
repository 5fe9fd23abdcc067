/*
 * Narrows a list of candidate cards for a skill in place. Each Filter mutates filteredCards
 * instead of returning a list, so conditions applied in turn to one list compose as successive
 * narrowing. The Reset variants clear the list and refill it from every card in the context,
 * discarding earlier filtering, so their place in a chain decides what survives.
 */
using System.Collections.Generic;
using Balance;
using System;

public abstract class SkillFilterCondition
{
    public abstract void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards);
}

namespace SkillConditions
{
    public class Allies : SkillFilterCondition
    {
        public Allies()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // Drops every card the performer sees as an enemy, and also drops allied cards marked
            // as traitors.
            filteredCards.RemoveAll(x => performer.IsEnemy(x) || (performer.IsAlly(x) && x.IsTraitor));
        }
    }

    public class Enemies : SkillFilterCondition
    {
        public Enemies()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // Drops every ally of the performer; traitors get no special case here, so an allied
            // traitor is removed as well.
            filteredCards.RemoveAll(x => performer.IsAlly(x));
        }
    }

    [FullInspector.InspectorDropdownName("Ignore origin")]
    public class FilterByType : SkillFilterCondition
    {
        public Balance.CardViewDetail.Type type;

        public FilterByType()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // Keeps only cards whose detail type equals the configured type.
            filteredCards.RemoveAll(x => x.cardInstance.detail.type != type);
        }
    }

    [FullInspector.InspectorDropdownName("All Dead (Reset)")]
    public class DeadCards : SkillFilterCondition
    {
        public DeadCards()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // The incoming list is discarded, and the result is every dead card in the context
            // regardless of side or earlier filters.
            filteredCards.Clear();
            foreach (BattleCard card in SimContext.allCards)
            {
                if (card.IsDead)
                {
                    filteredCards.Add(card);
                }
            }
        }
    }

    [FullInspector.InspectorDropdownName("All Unreachable (Reset)")]
    public class UnreachableCards : SkillFilterCondition
    {
        public UnreachableCards()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // Like DeadCards, this ignores the incoming list and collects every card flagged
            // Unreachable.
            filteredCards.Clear();
            foreach (BattleCard card in SimContext.allCards)
            {
                if (card.Unreachable)
                {
                    filteredCards.Add(card);
                }
            }
        }
    }
    [FullInspector.InspectorDropdownName("All Reachable to Attack (Reset)")]
    public class ReachableToAttackCards : SkillFilterCondition
    {
        public ReachableToAttackCards()
        { }

        public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
        {
            // Rebuilds the list from every card in the context whose IsReachable is true,
            // regardless of side.
            filteredCards.Clear();
            foreach (BattleCard card in SimContext.allCards)
            {
                if (card.IsReachable)
                {
                    filteredCards.Add(card);
                }
            }
        }
    }
}
