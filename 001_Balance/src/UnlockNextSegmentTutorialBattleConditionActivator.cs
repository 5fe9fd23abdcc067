/*
 * Fires the tutorial completion callback on each UnlockNextBattleSegmentEvent and yields no
 * follow-up battle events.
 */
using System.Collections.Generic;

public class UnlockNextSegmentTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionUnlockNextSegment>
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(UnlockNextBattleSegmentEvent ev)
    {
        Completed();
        yield break;
    }
}
