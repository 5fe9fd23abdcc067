/*
 * Fires the completion callback once, the first time a matching card's UpdateHpEvent reports a
 * percent below condition.lessThan; a cardId of -1 matches any card.
 */
using System.Collections.Generic;

public class HeroHpLessTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionHeroHpLess>
{
    bool completed;

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(UpdateHpEvent ev)
    {
        if (condition.cardId == -1 || ev.cardId == condition.cardId)
        {
            if (ev.percent < condition.lessThan && !completed)
            {
                completed = true;
                Completed();
            }
        }
        yield break;
    }
}
