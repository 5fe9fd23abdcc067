/*
 * Handles life and energy drain between battle cards. Common damage heals the attacker by its
 * vampirism stat. The HP vampirism events pair a magic Vampirism damage event with a heal for the
 * performer, either once or over timed rounds. The energy events move or remove mana through
 * CollectManaEvent with popups. The damage variant locks the performer's motion and loops damage
 * and mana gain until its ticks run out or a wait is interrupted.
 */
using Balance;
using static Balance.GameSettings;
using System.Collections.Generic;
using UnityEngine;
using Assets.Sources.Battles.Events;

public class VampirismHandler : BattleEventHandler {
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(OnRecieveDamageEvent ev) {
		BattleCard performerCard = SimContext.GetBattleCard(ev.performerCardId);
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!performerCard.IsReachable || !targetCard.IsReachable) {
			yield break;
		}
		// Damage of any type other than Common heals nothing, and neither does a performer with
		// zero vampirism.
		if (performerCard.stats.vampirism == 0 || ev.type != DamageType.Common) {
			yield break;
		}
		// Worked example: 100 physical and 40 magic damage, vampirism 0.2, and percents of 0.5 and
		// 0.25 give 10 + 2, so the heal is 12.
		double physVamp = ev.phys * performerCard.stats.vampirism * B.cardSettings.physVampirismPercent;
		double magicVamp = ev.magic * performerCard.stats.vampirism * B.cardSettings.magicVampirismPercent;
		// A rounded total of 0 or less yields no heal event.
		int overallVamp = MathfExt.RoundToInt(physVamp + magicVamp);
		if (overallVamp > 0) {
			var applyHealEv = new ApplyHealEvent();
			applyHealEv.performerCardId = ev.performerCardId;
			applyHealEv.targetCardId = ev.performerCardId;
			applyHealEv.value = overallVamp;
			yield return applyHealEv;
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(HpVampirismContiniousEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) {
			yield break;
		}

		// values[0] is the round count and values[1] the seconds between rounds. For example, {3,
		// 0.5} gives three rounds, each starting with a half-second wait.
		int i = 0;
		while (i < ev.values[0]) {
			BattleWaitEvent wait = Wait(TickHelpers.SecondsToTicks(ev.values[1]), null);
			wait.AddWaitInterruptor<InterruptAttackEvent>(evc => {
				return ev.performerCardId == evc.cardId;
			});
			yield return wait;
			// An InterruptAttackEvent from the performer ends all remaining rounds, skipping this
			// round's damage and heal.
			ev.isInterrupted = wait.IsInterrupted;
			if (ev.isInterrupted) {
				yield break;
			}

			var damageEv = new DamageEvent();
			damageEv.performerCardId = ev.performerCardId;
			damageEv.targetCardId = ev.targetCardId;
			// The damage uses the truncated int of ev.value, while the heal starts from the
			// untruncated value.
			damageEv.magic = (int)ev.value;
			damageEv.type = DamageType.Vampirism;
			yield return damageEv;

			var applyHealEv = new ApplyHealEvent();
			applyHealEv.performerCardId = ev.performerCardId;
			applyHealEv.targetCardId = ev.performerCardId;
			// The heal is capped by the target's hp as read when the iterator resumes after the
			// damage event.
			applyHealEv.value = System.Math.Min(targetCard.stats.hp, ev.value);
			yield return applyHealEv;
			i++;
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(HpVampirismEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		if (!targetCard.IsReachable) {
			yield break;
		}

		var damageEv = new DamageEvent();
		damageEv.performerCardId = ev.performerCardId;
		damageEv.targetCardId = ev.targetCardId;
		damageEv.magic = (int)ev.value;
		damageEv.type = DamageType.Vampirism;
		yield return damageEv;

		var applyHealEv = new ApplyHealEvent();
		applyHealEv.performerCardId = ev.performerCardId;
		applyHealEv.targetCardId = ev.performerCardId;
		applyHealEv.value = System.Math.Min(targetCard.stats.hp, ev.value);
		yield return applyHealEv;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(EnergyVampirismEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		// A value of 0 or less, or an unreachable target, shows nothing and moves no mana.
		if (!targetCard.IsReachable || ev.value <= 0) {
			yield break;
		}

		var addManaStartEv = new ShowPopupTextEvent();
		addManaStartEv.targetCardId = ev.performerCardId;
		// Popups show the value truncated to an int, while the mana events below carry the exact
		// ev.value.
		addManaStartEv.text = $"{(int)ev.value}";
		addManaStartEv.textType = Balance.GameSettings.VisualSettings.BattleTextType.EnergyChange;
		yield return addManaStartEv;

		var drainManaEndEv = new ShowPopupTextEvent();
		drainManaEndEv.targetCardId = ev.targetCardId;
		drainManaEndEv.text = $"-{(int)ev.value}";
		drainManaEndEv.textType = Balance.GameSettings.VisualSettings.BattleTextType.EnergyChange;
		yield return drainManaEndEv;

		// The full ev.value is taken from the target and given to the performer; this code does
		// not check how much mana the target has.
		var collectManaEvent = new CollectManaEvent();
		collectManaEvent.cardId = ev.targetCardId;
		collectManaEvent.amount = -ev.value;
		yield return collectManaEvent;

		collectManaEvent = new CollectManaEvent();
		collectManaEvent.cardId = ev.performerCardId;
		collectManaEvent.amount = ev.value;
		yield return collectManaEvent;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(EnergyDrainEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		// Like energy vampirism but one-sided: the target loses the value and nobody gains it.
		if (!targetCard.IsReachable || ev.value <= 0) {
			yield break;
		}

		var drainManaEndEv = new ShowPopupTextEvent();
		drainManaEndEv.targetCardId = ev.targetCardId;
		drainManaEndEv.text = $"-{(int)ev.value}";
		drainManaEndEv.textType = Balance.GameSettings.VisualSettings.BattleTextType.EnergyChange;
		yield return drainManaEndEv;

		var collectManaEvent = new CollectManaEvent();
		collectManaEvent.cardId = ev.targetCardId;
		collectManaEvent.amount = -ev.value;
		yield return collectManaEvent;
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(EnergyVampirismWithDamageEvent ev) {
		BattleCard targetCard = SimContext.GetBattleCard(ev.targetCardId);
		BattleCard performerCard = SimContext.GetBattleCard(ev.performerCardId);
		// An unreachable target marks the event as interrupted before any animation starts or
		// motion lock is taken.
		if (!targetCard.IsReachable) {
			ev.isInterrupted = true;
			yield break;
		}

		var loopStart = new SkillActionsAnimator.AnimationLoop();
		loopStart.id = ev.performerCardId;
		loopStart.loop = true;
		yield return loopStart;

		int ticks = ev.ticks;
		// The lock is keyed by this event and removed after the loop, whether the loop ends by
		// timeout or by interruption.
		performerCard.LockMotion.Add(ev);

		int manaAddAmount;
		while (ticks > 0) {
			var damageEv = new DamageEvent();
			damageEv.performerCardId = ev.performerCardId;
			damageEv.targetCardId = ev.targetCardId;
			damageEv.phys = !ev.phys ? 0 : (int)ev.value;
			// The phys and magic flags each choose between the full truncated value and 0, so both
			// can be hit at once.
			damageEv.magic = !ev.magic ? 0 : (int)ev.value;
			damageEv.type = DamageType.Skill;
			yield return damageEv;

			// values[1] is rounded to whole mana, so 2.6 becomes 3.
			manaAddAmount = MathfExt.RoundToInt(ev.values[1]);

			var addManaStartEv = new ShowPopupTextEvent();
			addManaStartEv.targetCardId = ev.performerCardId;
			addManaStartEv.value = manaAddAmount;
			addManaStartEv.text = $"{manaAddAmount}";
			addManaStartEv.textType = Balance.GameSettings.VisualSettings.BattleTextType.EnergyChange;
			yield return addManaStartEv;

			var collectManaEvent = new CollectManaEvent();
			collectManaEvent.cardId = ev.performerCardId;
			collectManaEvent.amount = manaAddAmount;
			yield return collectManaEvent;

			double waitTime = ev.values != null && ev.values.Length > 0 ? ev.values[0] : ev.ticks;

			var wait = Wait(TickHelpers.SecondsToTicks(waitTime), null);
			wait.AddWaitInterruptor<DeathEvent>(evc =>
				evc.targetCardId == ev.performerCardId || evc.targetCardId == ev.targetCardId);
			// The wait ends on either card's death, any fight finish, or an attack interrupt or
			// manual skill activation by the performer.
			wait.AddWaitInterruptor<FightFinishEvent>(evc => true);
			wait.AddWaitInterruptor<InterruptAttackEvent>(evc => evc.cardId == ev.performerCardId);
			wait.AddWaitInterruptor<ActivateManualSkillEvent>(evc => evc.cardId == ev.performerCardId);
			yield return wait;

			if (wait.IsInterrupted) {
				break;
			}
			// Remaining ticks are clamped at zero, so a long wait ends the loop.
			ticks = MathfExt.ClampToZero(ticks - wait.ElapsedTicks);
		}

		loopStart = new SkillActionsAnimator.AnimationLoop();
		loopStart.id = ev.performerCardId;
		loopStart.loop = false;
		yield return loopStart;

		// Every exit through this point marks the event as interrupted, including a normal
		// timeout.
		ev.isInterrupted = true;
		performerCard.LockMotion.Remove(ev);
	}
}
