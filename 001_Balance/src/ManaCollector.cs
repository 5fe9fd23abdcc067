/*
 * Tracks mana on each card's manual skill. A mana change on a living card becomes a
 * CollectManaEvent. That event adds the amount, clamped to [0, requiredMana], and when the skill
 * is full it auto-activates it for auto battles or enemy cards after a one-tick wait. A
 * long-running listener grants bonus mana when a card hits the same target twice in a row.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Sources.Battles.Events;

public class ManaCollector : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(CollectManaEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.cardId);
		var skill = card.manualSkill;

		if (skill == null)
			yield break;

		skill.collectedMana = MathfExt.Clamp(skill.collectedMana + ev.amount, 0d, B.cardSettings.requiredMana);

		if (skill.CanActivate())
			yield break;

		if (skill.collectedMana >= B.cardSettings.requiredMana)
		{
			var autoActivation = SimContext.IsAutoBattle || SimContext.IsEnemy(card);
			if (autoActivation)
			{
				yield return Wait(1);
				var activateManualSkillEvent = new ActivateManualSkillEvent();
				activateManualSkillEvent.skillId = skill.id;
				activateManualSkillEvent.cardId = ev.cardId;
				yield return activateManualSkillEvent;
			}
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ChangeManaEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (targetCard.IsDead)
			yield break;

		var collectManaEvent = new CollectManaEvent();
		collectManaEvent.cardId = ev.targetCardId;
		collectManaEvent.amount = ev.value;

		yield return collectManaEvent;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BonusManaForAttackInRowEvent ev)
	{
		// -1 matches no real target, so the first hit never pays. Hits on A, A, B, B pay on the
		// second and fourth.
		var prevTarget = (CardId)(-1);
		while (true)
		{
			// The wait only serves to block until this card deals damage. When it times out
			// uninterrupted the loop simply waits again, so the listener never ends on its own.
			var wait = Wait(100000);
			wait.AddWaitInterruptor<DamageEvent>((evc) => evc.performerCardId == ev.targetCardId);

			yield return wait;

			if (wait.IsInterrupted)
			{
				var damageEvent = wait.InterruptedByEvent as DamageEvent;

				// Mana goes to the attacking card, only when two hits in a row land on the same
				// target.
				if (prevTarget == damageEvent.targetCardId)
				{
					var collectManaEvent = new CollectManaEvent();
					collectManaEvent.cardId = ev.targetCardId;
					collectManaEvent.amount = ev.value;

					yield return collectManaEvent;
				}

				prevTarget = damageEvent.targetCardId;
			}
			
		}
	}
}
