/*
 * Completes the tutorial condition when a matching card's manual skill can activate, after
 * skipping condition.activationDelay such reports; a cardId of -1 matches any card.
 */
using System.Collections.Generic;

public class SkillButtonEnabledTutorialBattleConditionActivator : TutorialBattleConditionActivator<Balance.TutorialActions.BattleConditionSkillButtonEnabled>
{
    private int delayCount;

    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(CanActiveManualSkill ev)
    {
        if (condition.cardId == -1 || ev.cardId == condition.cardId)
        {
            var card = SimContext.GetBattleCard(ev.cardId);
            var manualSkill = card.manualSkill;
            // Cards with no manual skill, or whose skill cannot activate yet, leave delayCount
            // unchanged.
            if (manualSkill == null) yield break;
            if (!manualSkill.isCanActivate) yield break;
            if (delayCount == condition.activationDelay)
                Completed();
            delayCount++;
        }
        yield break;
    }
}
