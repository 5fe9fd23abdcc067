/*
 * Applies stuns by adding the stun event itself to the target card's LockMotion set for a number
 * of ticks and then removing it. The custom-animation variant is turned into a plain
 * ApplyStunEvent with a flag that suppresses the stunned popup. The AOE handler currently builds a
 * list holding only the target card and yields one stun event for it. The shark-catcher handler
 * curses the target's manual skill for a window and stuns the card if that skill is used within
 * the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class StunApplier : BattleEventHandler {
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyStunWithCustomAnimationEvent ev) {
		// Copies the performer, target, value and ticks, and sets the flag so the handler below
		// skips its popup.
		var e = new ApplyStunEvent();
		e.performerCardId = ev.performerCardId;
		e.targetCardId = ev.targetCardId;
		e.value = ev.value;
		e.ticks = ev.ticks;
		e.useCustomStunAnimation = true;
		yield return e;
	}
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyStunEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) {
			yield break;
		}

		// The event instance is the key, so overlapping stuns each add and later remove their own
		// entry.
		targetCard.LockMotion.Add(ev);

		if (!ev.useCustomStunAnimation) {
			var popupEv = new ShowPopupTextEvent();
			popupEv.targetCardId = ev.targetCardId;
			popupEv.textType = Balance.GameSettings.VisualSettings.BattleTextType.Stunned;
			popupEv.text = LC.T("battle_stunned");
			yield return popupEv;
		}

		yield return Wait(ev.ticks, null);
		targetCard.LockMotion.Remove(ev);
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(AOEStunEvent ev) {
		var cardsToStun = new List<BattleCard>();
		cardsToStun.Add(SimContext.GetBattleCard(ev.targetCardId));

		foreach (BattleCard card in cardsToStun) {
			BattleEvent applyStunEv;
			// With a positive ticksFrom the duration is random. The +1 makes ev.ticks reachable
			// when Next treats its upper bound as exclusive, as System.Random does, so ticksFrom 2
			// and ticks 5 give 2 to 5.
			if (ev.ticksFrom > 0) {
				var rndTicks = SimContext.random.Next(ev.ticksFrom, ev.ticks + 1);
				var stunEv = new ApplyStunEvent();
				stunEv.performerCardId = ev.performerCardId;
				stunEv.targetCardId = card.id;
				stunEv.ticks = rndTicks;
				applyStunEv = stunEv;
			} else {
				var stunEv = new ApplyStunWithCustomAnimationEvent();
				stunEv.performerCardId = ev.performerCardId;
				stunEv.targetCardId = card.id;
				stunEv.ticks = ev.ticks;
				applyStunEv = stunEv;
			}
			yield return applyStunEv;
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(SharkCatcherApplyStunIfSkillActivatedEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		var targetSkill = targetCard.manualSkill;
		if (targetSkill == null) {
			yield break;
		}
		targetSkill.Cursed.Add(ev);
		var waiter = Wait(ev.ticks, null);
		// The wait ends early only on a UseSkillEvent for this same card and skill id.
		waiter.AddWaitInterruptor<UseSkillEvent>(evToCheck => {
			return evToCheck.cardId == ev.targetCardId && evToCheck.skillId == targetSkill.id;
		});
		yield return waiter;
		ev.isInterrupted = waiter.IsInterrupted;
		if (ev.isInterrupted) {
			var stunEv = new ApplyStunEvent();
			// The card stuns itself, and ev.value is read as seconds and converted to ticks.
			stunEv.performerCardId = ev.targetCardId;
			stunEv.targetCardId = ev.targetCardId;
			stunEv.ticks = TickHelpers.SecondsToTicks(ev.value);
			yield return stunEv;
		}
		// The curse is lifted only after any stun event has been yielded.
		targetSkill.Cursed.Remove(ev);
	}
}
