/*
 * Grants Green Man's bonuses by keeping per-card state across events in three dictionaries keyed
 * by card id: a damage multiplier, a frag counter and a single-target stacking state. AttackEvent
 * does nothing for an attacker until DamageSingleTargetEvent has created its state. Bonuses go
 * straight into the card's stats through AddStat, and stacks are subtracted again when the target
 * changes or the skill is reactivated.
 */
using System.Collections.Generic;
using UnityEngine;
using Balance;

public class GreenManSkillsHandler : BattleEventHandler
{
	private Dictionary<CardId, double> cardIds = new Dictionary<CardId, double>();
	private Dictionary<CardId, int> fragCounts = new Dictionary<CardId, int>();
	private Dictionary<CardId, State> states = new Dictionary<CardId, State>();
	public GreenManSkillsHandler()
	{
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(OnSubscribeToRecieveDamageEvent ev)
	{
		// Dictionary.Add throws if the same card subscribes a second time.
		this.cardIds.Add(ev.targetCardId, ev.value);
		yield break;
	}
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(FragBuffEvent ev)
	{
		if (!fragCounts.ContainsKey(ev.performerCardId))
		{
			fragCounts.Add(ev.performerCardId, 0);
		}

		// The count rises before the check, so only the first five frags add ev.value, and later
		// ones add nothing.
		fragCounts[ev.performerCardId]++;

		if (fragCounts[ev.performerCardId] > 5)
		{
			yield break;
		}
		
		BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
		performerCard.stats.AddStat(StatType.PhysDamage, ev.value);
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(OnRecieveDamageEvent ev)
	{
		if (ev.type != DamageType.Common)
		{
			yield break;
		}
		if (!this.cardIds.ContainsKey(ev.performerCardId))
		{
			yield break;
		}

		BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
		// For example, phys 40, magic 10 and a stored 0.1 add 5 PhysDamage.
		performerCard.stats.AddStat(StatType.PhysDamage, (ev.phys + ev.magic) * this.cardIds[ev.performerCardId]);
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(AttackEvent ev)
	{
		if (!this.states.TryGetValue(ev.attackerCardId, out var state))
		{
			yield break;
		}

		if (ev.targetCardId == state.target)
		{
			yield return new GreenManHighlightAnimationEvent  {cardId = ev.attackerCardId, enabled = true};

			// From a fresh state with maxCount 3, four same-target attacks each add a stack,
			// taking count to 4, and the fifth adds none.
			if (state.count > state.maxCount)
			{
				yield break;
			}

			state.count++;
			BattleCard performerCard = this.SimContext.GetBattleCard(ev.attackerCardId);
			performerCard.stats.AddStat(StatType.AttackSpeed, state.attackSpeed);
			performerCard.stats.AddStat(StatType.PhysDamage, state.physDamage);
		}
		else
		{
			BattleCard performerCard = this.SimContext.GetBattleCard(ev.attackerCardId);
			if(state.count > 0)
			{
				performerCard.stats.AddStat(StatType.PhysDamage, -state.count * state.physDamage);
				performerCard.stats.AddStat(StatType.AttackSpeed, -state.count * state.attackSpeed);
				// After the stacks are stripped, the attack's nonzero auto-attack values are
				// reloaded from current stats, so this hit no longer carries them.
				if (ev.physicalAttack != 0 && performerCard.cardInstance.card.physDamageAutoAttack)
				{
					ev.physicalAttack = performerCard.stats.physDamage;
				}
				if (ev.magicAttack != 0 && performerCard.cardInstance.card.magicDamageAutoAttack)
				{
					ev.magicAttack = performerCard.stats.magicDamage;
				}
			}

			yield return new GreenManHighlightAnimationEvent { cardId = ev.attackerCardId, enabled = false };
			// A target switch starts a new run at one stack. That stack is added after the attack
			// values were refreshed, so this hit does not include it.
			state.count = 1;
			performerCard.stats.AddStat(StatType.PhysDamage, state.physDamage);
			performerCard.stats.AddStat(StatType.AttackSpeed, state.attackSpeed);
		}

		// Both branches store the target, so the next attack is compared against it.
		state.target = ev.targetCardId;
	}
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DamageSingleTargetEvent ev)
	{
		// values[0] is attack speed per stack, values[1] is the stack limit truncated to int, and
		// value is PhysDamage per stack.
		State state = new State {target = ev.targetCardId, maxCount = (int) ev.values[1], physDamage = ev.value, attackSpeed = ev.values[0]};
		if (this.states.TryGetValue(ev.performerCardId, out var oldState) && oldState.count > 0)
		{
			BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
			performerCard.stats.AddStat(StatType.PhysDamage, -oldState.count * oldState.physDamage);
			performerCard.stats.AddStat(StatType.AttackSpeed, -oldState.count * oldState.attackSpeed);
		}
		// Activating again replaces any earlier state, after removing the stats it already
		// granted.
		this.states[ev.performerCardId] = state;
		yield break;
	}

	private class State
	{
		public CardId target;
		/// <summary>
		/// count is the number of stacks currently added to the card's stats, and removal
		/// multiplies it back out.
		/// </summary>
		public int count;
		public int maxCount;
		public double physDamage;
		public double attackSpeed;
	}
}
