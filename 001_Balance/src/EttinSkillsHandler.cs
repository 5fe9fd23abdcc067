/*
 * Handles four skills as timed coroutines that yield animations, waits and stat or damage events.
 * A rage burns all rivals. A defense rune buffs a target and heals on hits. A rune trap burns a
 * target once it uses its manual skill. A berserk grows magic damage and crit as health drops.
 * Each loop subtracts the wait's elapsed ticks from the remaining duration, clamped at zero, until
 * time runs out or a terminator fires.
 */
using System.Collections.Generic;
using Balance;
using UnityEngine;
public class EttinSkillsHandler : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(EttinRageEvent ev)
	{
		BattleCard performerCard = this.SimContext.GetBattleCard(ev.performerCardId);
		// The animation events are kept so they can be marked interrupted once the burn phase
		// ends.
		List<BurnAnimationEvent> burnEvents = new List<BurnAnimationEvent>();
		List<FireAnimationEvent> fireEvents = new List<FireAnimationEvent>();
		foreach (var enemy in this.SimContext.GetRivals(performerCard))
		{
			var burnEvent = new BurnAnimationEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = enemy.id,
				ticks = ev.ticks,
			};
			burnEvents.Add(burnEvent);
			yield return burnEvent;
			var fireEvent = new FireAnimationEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = enemy.id,
				ticks = ev.ticks,
			};
			fireEvents.Add(fireEvent);
			yield return fireEvent;
		}

		int ticks = ev.ticks;
		while (ticks > 0)
		{
			var wait = new BattleWaitEvent
			{
				WaitTicks = TickHelpers.SecondsToTicks(ev.values[1]),
			};
			// Registers a handler terminator for a Damned Toad eat event aimed at the performer.
			wait.AddHandlerTerminator<DamnedToadEatEnemyEvent>((e) => ev.performerCardId == e.targetCardId);
			yield return wait;
			ticks = MathfExt.ClampToZero(ticks - wait.ElapsedTicks);
			// Each period, every current rival loses a flat values[0] HP through ApplyHpEvent
			// rather than through a DamageEvent.
			foreach (var card in this.SimContext.GetRivals(performerCard))
			{
				yield return new ApplyHpEvent
				{
					performerCardId = ev.performerCardId,
					targetCardId = card.id,
					value = -ev.values[0],
				};
			}
		}

		foreach (var burnEvent in burnEvents)
		{
			burnEvent.isInterrupted = true;
		}

		foreach (var fireEvent in fireEvents)
		{
			fireEvent.isInterrupted = true;
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(DefenseRuneEvent ev)
	{
		BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
		List<BattleCard> allies = this.SimContext.GetAllies(targetCard);

		int ticks = ev.ticks;
		int totalDamage = 0;
		// Armor and resist are raised directly here and are lowered by the same amounts at the
		// end.
		targetCard.stats.physArmor += ev.values[0];
		targetCard.stats.magicResist += ev.values[1];

		yield return new DefenseRuneAnimationEvent
		{
			performerCardId = ev.performerCardId,
			targetCardId = targetCard.id,
			ticks = ev.ticks,
		};
		
		while (ticks > 0)
		{
			var wait = new BattleWaitEvent
			{
				WaitTicks = ticks,
			};
			// The interruptor stores phys plus magic of the damage it sees and fires only for hits
			// on the rune's target. The heal then goes to the performer; for example, 40 phys plus
			// 10 magic with value 0.5 heals 25.
			wait.AddWaitInterruptor<DamageEvent>((e) =>
			{
				totalDamage = e.phys + e.magic;
				return targetCard.id == e.targetCardId;
			});
			yield return wait;
			if (wait.IsInterrupted && wait.InterruptedByEvent is DamageEvent)
			{
				yield return new ApplyHealEvent
				{
					performerCardId = ev.performerCardId,
					targetCardId = ev.performerCardId,
					value = totalDamage * ev.value
				};
			}

			// After an interrupt, the next wait covers only what is left; a hit at 120 of 300
			// ticks leaves 180.
			ticks = MathfExt.ClampToZero(ticks - wait.ElapsedTicks);
		}
		
		targetCard.stats.physArmor -= ev.values[0];
		targetCard.stats.magicResist -= ev.values[1];
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(RuneTrapEvent ev)
	{
		int ticks = ev.ticks;
		int untilEndOfBattle = TickHelpers.SecondsToTicks(B.battleSettings.fightTimeSec);
		BattleCard targetCard = this.SimContext.GetBattleCard(ev.targetCardId);
		BattleSkill manualSkill = targetCard.manualSkill;

		// If target has use skill skill, then wait using it. Otherwise finish the passive.
		if (manualSkill == null)
		{
			yield break;
		}

		// Display passive.
		var trap = new RuneTrapAnimationEvent
		{
			performerCardId = ev.performerCardId,
			targetCardId = targetCard.id,
			ticks = untilEndOfBattle,
		};
		yield return trap;

		// Intermediate.
		var waiter = Wait(untilEndOfBattle);
		// Waits up to the whole fight time for the target to use its manual skill.
		waiter.AddWaitInterruptor<UseSkillEvent>((evToCheck) =>
			evToCheck.cardId == ev.targetCardId
				&& evToCheck.skillId == manualSkill.id);
		yield return waiter;

		// Display interrupted passive.
		trap.isInterrupted = true;
		// ev.isInterrupted records whether the skill was used; a timeout skips the burn entirely.
		ev.isInterrupted = waiter.IsInterrupted;
		if(ev.isInterrupted)
		{
			var burnEvent = new BurnAnimationEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				ticks = ev.ticks,
			};
			yield return burnEvent;
			
			var fireEvent = new FireAnimationEvent
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				ticks = ev.ticks,
			};
			yield return fireEvent;
			
			// Continue passive damage.
			while (ticks > 0)
			{
				var wait = new BattleWaitEvent
				{
					WaitTicks = TickHelpers.SecondsToTicks(ev.values[0]),
				};
				// The target's death or the fight's end terminates the handler; otherwise each
				// period deals ev.value as physical and/or magic damage according to the event's
				// flags.
				wait.AddHandlerTerminator<DeathEvent>((evc) => ev.targetCardId == evc.targetCardId);
				wait.AddHandlerTerminator<FightFinishEvent>((evc) => true);
				yield return wait;
				yield return new DamageEvent
				{
					performerCardId = ev.performerCardId,
					targetCardId = ev.targetCardId,
					phys = !ev.phys ? 0 : (int)ev.value,
					magic = !ev.magic ? 0 : (int)ev.value,
					type = DamageType.Skill,
				};
				ticks = MathfExt.ClampToZero(ticks - wait.ElapsedTicks);
			}
		}
	}
	
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(BerserkSkillEvent ev)
	{
		BattleCard card = this.SimContext.GetBattleCard(ev.targetCardId);
		// values hold damage per percent, crit per percent and a health threshold; ev.value scales
		// both bonuses.
		double damagePerPercent = ev.values[0];
		double critPerPercent = ev.values[1];
		double health = ev.values[2];
		double persent = ev.value;
		int ticks = TickHelpers.SecondsToTicks(B.battleSettings.fightTimeSec);

		var lastHealth = card.stats.hpPercent;
		if (lastHealth < health)
		{
			// Starting below the threshold grants the bonus for the whole gap at once.
			var hashDelta = health - lastHealth;
			card.stats.magicDamage += hashDelta * persent * damagePerPercent * 100;
			card.stats.magicCritRate += hashDelta * persent * critPerPercent * 100;
		}

		while (!card.IsDead)
		{
			var wait = new BattleWaitEvent
			{
				WaitTicks = ticks,
			};

			wait.AddWaitInterruptor<UpdateHpEvent>(e => ev.targetCardId == e.cardId);

			yield return wait;

			if (wait.IsInterrupted)
			{
				var currentHealth = card.stats.hpPercent;
				if (currentHealth != lastHealth)
				{
					// Only health below the threshold counts, so delta is positive on loss and
					// negative on healing. For example, threshold 0.5 and a drop from 0.6 to 0.3
					// give 0.2; with value 1 and damage per percent 0.5 that adds 10 magic damage.
					var delta = System.Math.Min(lastHealth, health) - System.Math.Min(currentHealth, health);
					card.stats.magicDamage += delta * persent * damagePerPercent * 100;
					card.stats.magicCritRate += delta * persent * critPerPercent * 100;
					lastHealth = currentHealth;
				}
			}

			ticks = MathfExt.ClampToZero(ticks - wait.ElapsedTicks);
		}
	}

	
}
