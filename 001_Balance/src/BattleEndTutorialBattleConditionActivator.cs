/*
 * Fires the tutorial completion callback on each BattleFinishEvent and yields no follow-up battle
 * events.
 */
using System.Collections.Generic;

public class BattleEndTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionBattleEnd>
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(BattleFinishEvent ev)
    {
        Completed();
        yield break;
    }
}
