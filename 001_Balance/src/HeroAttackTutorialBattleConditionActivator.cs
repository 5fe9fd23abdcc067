/*
 * Completes the tutorial condition on a matching AttackEvent, where -1 in the condition's attacker
 * or target id matches any card.
 */
using System.Collections.Generic;

public class HeroAttackTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionHeroAttack>
{
    int attackDelay;

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(AttackEvent ev)
    {
        if (condition.attackerCardId == -1 || ev.attackerCardId == condition.attackerCardId)
        {
            if (condition.targetCardId == -1 || ev.targetCardId == condition.targetCardId)
            {
                // attackDelay counts matching attacks seen so far, so with condition.attackDelay 2
                // the third matching attack completes and later ones do not.
                if (attackDelay == condition.attackDelay)
                    Completed();
                attackDelay++;
            }
        }
        yield break;
    }
}
