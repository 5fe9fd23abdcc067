/*
 * Fires the tutorial completion callback on each DeathEvent whose target matches condition.cardId,
 * or on every death when cardId is -1.
 */
using System.Collections.Generic;

public class HeroDeathTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionHeroDeath>
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(DeathEvent ev)
    {
        if (condition.cardId == -1 || ev.targetCardId == condition.cardId)
        {
            Completed();
        }
        yield break;
    }
}
