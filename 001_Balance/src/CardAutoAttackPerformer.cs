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
