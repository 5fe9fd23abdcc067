using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class CardAutoAttackPerformer : BattleEventHandler
{
	/// <summary>
	/// Extra events per attacker, each built with the attack target's id when that card
	/// auto-attacks.
	/// </summary>
	Dictionary<CardId, List<Func<CardId, BattleEvent>>> autoAttackEvents = new Dictionary<CardId, List<Func<CardId, BattleEvent>>>();
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(HolyDamageAura ev)
	{
		var performerCardId = ev.targetCardId;
		
		List<Func<CardId, BattleEvent>> events = null;
		// Each HolyDamageAura adds one more generator; repeated auras on a card stack rather than
		// replace.
		if (!autoAttackEvents.TryGetValue(performerCardId, out events))
		{
			events = new List<Func<CardId, BattleEvent>>();
			autoAttackEvents[performerCardId] = events;
		}

		events.Add(
			(target) => 
				new DamageUndeadEvent()
				{
						targetCardId = target,
						performerCardId = performerCardId,
						value = ev.value,
						ticks = ev.ticks
				}
			);

		yield break;
	}

	/// <summary>
	/// The card's auto attacks for the rest of its life. While it stands, can attack and has a
	/// rival in reach, it attacks the nearest one: the hit lands AutoAttackTime after the start (a
	/// ranged hit also flies distance / ProjectileSpeed seconds), and the next attack starts
	/// AttackTicks later, shortened by the attack speed taken as a percentage bonus (speed 25: the
	/// attack takes 1 / 1.25 of AttackTicks). Otherwise it looks again next step.
	/// </summary>
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(CardStartFightEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.cardId);
		while (!card.IsDead)
		{
			var target = card.IsMoving || !CanAttack(card) || SimContext.timescale == 0 ? null
				: SimContext.GetRivals(card).Attackable().FindAll(card.CanReach).FindMin(x => card.GetAttackDistanceSquare(x));
			if (target == null)
			{
				yield return null;
				continue;
			}

			var attackEvent = new AttackEvent
			{
				attackerCardId = card.id,
				targetCardId = target.id,
				physicalAttack = card.cardInstance.card.physDamageAutoAttack ? card.stats.physDamage : 0,
				magicAttack = card.cardInstance.card.magicDamageAutoAttack ? card.stats.magicDamage : 0,
				ticks = card.AutoAttackTime,
				projectileLifetimeTicks = card.ProjectileSpeed == 0 ? 0 : (card.GetDistance(target) / card.ProjectileSpeed).SecondsToTicks(),
			};
			card.PerformedAttacksCount++;
			card.OnTrigger(Balance.SkillCastTrigger.OnAttack, SimContext, target.id, attackEvent);
			yield return attackEvent;
			foreach (var auraEvent in HandleAuraAffects(attackEvent))
				yield return auraEvent;

			yield return GenerateWaitEvent((int)(card.AttackTicks / (1 + card.AttackSpeed / 100)), card);
		}
	}

	/// <summary>
	/// Yields nothing for attackers that have no aura.
	/// </summary>
	IEnumerable<BattleEvent> HandleAuraAffects(AttackEvent ev)
	{
		List<Func<CardId, BattleEvent>> events = null;
		if (!autoAttackEvents.TryGetValue(ev.attackerCardId, out events))
			yield break;
		
		foreach(var eventGenerator in events)
			yield return eventGenerator(ev.targetCardId);
	}

	bool CanAttack(BattleCard card)
	{
		return !card.IsDead && card.CanAutoAttack;
	}

	BattleWaitEvent GenerateWaitEvent(int ticks, BattleCard card)
	{
		var waiter = Wait(ticks, card);
		// Interrupt, stun or a forced attack on this card ends its current attack wait early.
		waiter.AddWaitInterruptor<InterruptAttackEvent>(evc => evc.cardId == card.id);
		waiter.AddWaitInterruptor<ApplyStunEvent>(evc => evc.targetCardId == card.id);
		waiter.AddWaitInterruptor<ForceAutoAttackEvent>(evc => evc.performerCardId == card.id);

		return waiter;
	}
}
