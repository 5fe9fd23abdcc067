/*
 * For a card with skills, fires the Permanent trigger at fight start. Then, each tick until the
 * card dies, it reports when the manual skill can be activated, emits a UseSkillEvent for every
 * skill ready after the elapsed ticks, and fires OnEveryUpdate.
 */
using System.Collections.Generic;

using UnityEngine;

public class SkillEnablerOrAutoUser : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(CardStartFightEvent ev)
	{
		BattleCard card = SimContext.GetBattleCard (ev.cardId);

        if (card.cardInstance.Skills.Count == 0)
            yield break;

        card.OnTrigger(Balance.SkillCastTrigger.Permanent, this.SimContext, ev.cardId, ev);
        
        BattleSkill manualSkill = card.manualSkill;
	
		// targets persists across ticks and is passed by ref, so CanActivate can set or reuse it.
		CardId[] targets = null;
		while (!card.IsDead) 
		{
			var wait = WaitWithBattleFinishTernminator (1);
			yield return wait;
			
			if(manualSkill != null && manualSkill.CanActivate(this.SimContext, ev.cardId, ev, ref targets))
			{
				yield return new CanActiveManualSkill()
				{
					cardId = ev.cardId
				};
			}

			foreach(var skillId in card.UpdateAndGetCanBeActivatedSkill(wait.ElapsedTicks))
			{
				yield return new UseSkillEvent()
				{
					skillId = skillId,
					cardId = ev.cardId
				};
			}

			card.OnTrigger(Balance.SkillCastTrigger.OnEveryUpdate, this.SimContext, card.id, ev);
		}
	}
}
