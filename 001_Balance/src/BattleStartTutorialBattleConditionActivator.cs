/*
 * Fires the tutorial completion callback on each GameStartEvent and yields no follow-up battle
 * events.
 */
using System.Collections.Generic;

public class BattleStartTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionBattleStart>
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
    {
        Completed();
        yield break;
    }
}
