/*
 * Runs a card's skills in two steps. ActivateManualSkillEvent resets and tries to activate the
 * skill. On success it yields an InterruptManualSkillEvent for the card, and if the skill cannot
 * be used it logs a warning. UseSkillEvent checks that the skill can be activated and calls OnUse.
 * It then either ends a cursed skill at once or plays the optional animation, marks the card as
 * performing, forwards every event from PerformSkill, and calls OnPerformed.
 */
using System.Collections.Generic;
using UnityEngine;

public class UseSkillHandler : BattleEventHandler {
	[SimEventHandler]
	public IEnumerable<BattleEvent> HandleEvent(ActivateManualSkillEvent ev) {
		BattleCard card = SimContext.GetBattleCard(ev.cardId);
		BattleSkill battleSkill = card.GetSkill(ev.skillId);
		// A skill that is already active through its UI button is left alone, so a repeated press
		// does nothing.
		if (battleSkill.isActive && battleSkill.isUsingSkillUIButton) {
			yield break;
		}
		battleSkill.ResetSkillActionParams();
		battleSkill.TryActivate(this.SimContext, ev.cardId, ev, Balance.SkillCastTrigger.Manual);
		if (!battleSkill.canBeUsed) {
			LogModule<LogModuleConfigs.Battle>.w("Can't activate manual skill {0}",
				new object[] { battleSkill.skillInstance }
			);
			yield break;
		}

		var intEv = new InterruptManualSkillEvent();
		intEv.cardId = ev.cardId;
		yield return intEv;
	}
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> HandleEvent(UseSkillEvent ev) {
		BattleCard card = SimContext.GetBattleCard(ev.cardId);
		BattleSkill battleSkill = card.GetSkill(ev.skillId);
		if (!card.IsReachable) {
			yield break;
		}
		// A use request for a skill that cannot be activated is logged as an error, and OnUse is
		// not called.
		if (!battleSkill.CanActivate()) {
			LogModule<LogModuleConfigs.Battle>.e("Skill {0} activated but not enabled", new object[] {
				battleSkill.skillInstance
			});
			yield break;
		}
		battleSkill.OnUse();
		// A cursed skill is consumed through OnUse and OnPerformed but skips its animation and
		// effects. The curse set in StunApplier watches for this same UseSkillEvent.
		if (battleSkill.Cursed) {
			battleSkill.ResetSkillActionParams();
			battleSkill.OnPerformed();
			yield break;
		}

		if (battleSkill.skillInstance.skill.useAnimation) {
			var useSkillEv = new SkillAnimationEvent();
			useSkillEv.cardId = ev.cardId;
			useSkillEv.skillId = ev.skillId;
			yield return useSkillEv;
		}
		
		// The use event marks the card for exactly as long as PerformSkill's events are being
		// forwarded.
		card.PerformingSkill.Add(ev);
		
		bool isFullScreen = IsFullScreen(card, battleSkill);
		foreach (var x in battleSkill.PerformSkill(SimContext, isFullScreen)) {
			yield return x;
		}
		
		card.PerformingSkill.Remove(ev);
		
		battleSkill.OnPerformed();
	}

	/// <summary>
	/// Only manually triggered skills go full screen. For enemy cards this also requires
	/// enemiesActivateFullScreenSkills, while other cards need nothing more.
	/// </summary>
	bool IsFullScreen(BattleCard card, BattleSkill battleSkill) {
		return battleSkill.skillInstance.skill.trigger == Balance.SkillCastTrigger.Manual &&
			(SimContext.IsEnemy(card) ? SimContext.enemiesActivateFullScreenSkills : true);
	}
}
