/*
 * Decides whether a battle skill may fire. One condition caps how many times the skill has been
 * used. Another requires the given target to be within a distance. The third requires at least one
 * attackable rival within a distance of the acting card. Distances are compared squared, against
 * range * range.
 */
using UnityEngine;

namespace Balance
{
    public class MaxSkillActivationCountCondition : SkillActivationCondition
    {
        public int count = 1;

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            // The comparison is strict, so with count 1 the skill may fire only while usedCount is
            // still 0.
            return skill.usedCount < count;
        }
    }

    public class RangeActivationCondition : SkillActivationCondition
    {
        public int range = 1;

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            BattleCard targetCard = SimContext.GetBattleCard(targetId);
            // Squaring range avoids square roots: range 3 accepts any squared distance up to 9.
            return card.GetAttackDistanceSquare(targetCard) <= range * range;
        }
    }

    public class HasRivalsInRangeCondition : SkillActivationCondition
    {
        public int range = 1;

        public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
        {
            int rangeSquare = range * range;
            foreach (var rival in SimContext.GetRivals(card).Attackable())
            {
                //target in range
                if (card.GetAttackDistanceSquare(rival) <= rangeSquare)
                    return true;
            }

            // Also reached when the rival has no attackable cards at all.
            return false;
        }
    }
}
