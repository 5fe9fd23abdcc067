/*
 * Turns heal requests into hit-point changes. The two stat-dependent handlers add a bonus scaled
 * by the performer's magicDamage and re-emit a plain or timed heal. The timed handler emits plain
 * heals in a loop. The plain-heal handler rolls a magic crit. It then either reports the heal as
 * ignored on a cursed target, or shows a popup, writes the clamped hp and emits UpdateHpEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class HealApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyHealStatDependedEvent ev)
	{
		var bonusHeal = 0;
		// The bonus is values[0] times the performer's magicDamage, truncated to int. With
		// values[0] = 0.5 and magicDamage 41 the bonus is 20, so a base value of 30 heals 50.
		if (ev.values != null && ev.values.Length > 0
		    && ev.values.Length >= 1 && ev.values[0] != 0)
		{
			var card = SimContext.GetBattleCard(ev.performerCardId);
			bonusHeal = (int)(ev.values[0] * card.stats.magicDamage);
		}

		var healEvent = new ApplyHealEvent();
		healEvent.performerCardId = ev.performerCardId;
		healEvent.targetCardId = ev.targetCardId;
		healEvent.value = (int)ev.value + bonusHeal;

		yield return healEvent;
	}

    [SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyHealByTimeStatDependedEvent ev)
	{
		var bonusHeal = 0;

		if (ev.values != null && ev.values.Length > 0
		    && ev.values.Length >= 1 && ev.values[0] != 0)
		{
			var card = SimContext.GetBattleCard(ev.performerCardId);
            bonusHeal = (int)(ev.values[0] * card.stats.magicDamage);
        }

        var healEvent = new ApplyHealByTimeEvent();
		healEvent.performerCardId = ev.performerCardId;
		healEvent.targetCardId = ev.targetCardId;
		healEvent.value = (int)ev.value + bonusHeal;
		// values[1] becomes values[0] of the timed event, which the timed handler reads as the
		// interval in seconds between heals.
		healEvent.values = new[] { ev.values[1] };
		healEvent.ticks = ev.ticks;

		yield return healEvent;
	}
    
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyHealEvent ev)
	{
		var card = SimContext.GetBattleCard(ev.targetCardId);
		if (!card.IsReachable)
			yield break;

		var val = 1d;
		var caster = SimContext.GetBattleCard(ev.performerCardId);
		// The target-minus-caster level gap is clamped to ±(critMaxLevelDelta - 1). With
		// critMaxLevelDelta 5 the divisor factor below therefore stays between 1 and 9. With
		// target level 10, caster level 7 and magicCritRate 0.4, the chance is 0.4 / ((5 - 3) *
		// 10) = 0.02.
		var magicCritLevelDifference = Mathf.Clamp(
			card.cardInstance.Level - caster.cardInstance.Level, 
			-(B.cardSettings.critMaxLevelDelta - 1), 
			B.cardSettings.critMaxLevelDelta - 1
		);
		var maxLevel = Mathf.Max(caster.cardInstance.Level, card.cardInstance.Level);
		var magicCritChance = caster.stats.magicCritRate / ((B.cardSettings.critMaxLevelDelta - magicCritLevelDifference) * maxLevel);

		if (SimContext.random.NextDouble() <= magicCritChance)
			val = B.cardSettings.magicCritDamage;

		var healVal = ev.value * val;

		if (healVal < 0)
		{
			LogModule<LogModuleConfigs.Battle>.e("Negative heal value");
			yield break;
		}

		// A cursed target gets no hp; only the ignored-heal event goes out, carrying the amount
		// that would have been healed.
		if (card.Cursed)
		{
			yield return new OnHealIgnoredEvent()
			{
				performerCardId = ev.performerCardId,
				targetCardId = ev.targetCardId,
				value = healVal,
			};

			yield break;
		}

		yield return new ShowPopupTextEvent()
		{
			targetCardId = ev.targetCardId,
			value = healVal,
			textType = Balance.GameSettings.VisualSettings.BattleTextType.Heal,
			text = $"{(int) healVal}",
		};

		var val1 = card.stats.hp + (int)healVal;
		card.stats.hp = Mathf.Clamp(val1, 0, card.stats.maxHp); // can"t get more hp then maxHp
		
		yield return new UpdateHpEvent()
		{
			cardId = ev.targetCardId,
			newHp = card.stats.hp,
            percent = card.stats.hpPercent,
		};
    }

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyHealByTimeEvent ev)
	{
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable)
		{
			yield break;
		}

		// The first heal goes out before any wait. Each pass then waits values[0] seconds, or the
		// whole ticks duration when values is missing, and subtracts the ticks that actually
		// elapsed.
		var tick = ev.ticks;

		while (tick > 0)
		{
			var healEvent = new ApplyHealEvent();
			healEvent.performerCardId = ev.performerCardId;
			healEvent.targetCardId = ev.targetCardId;
			healEvent.value = ev.value;

			yield return healEvent;

		    var waitTime = ev.values == null || ev.values.Length <= 0 ? ev.ticks : TickHelpers.SecondsToTicks(ev.values[0]);
				
			var wait = Wait(waitTime);
			yield return wait;
			tick -= wait.ElapsedTicks;
		}
	}
}
