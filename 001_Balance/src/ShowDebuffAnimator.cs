/*
 * Shows buff, debuff and status visuals on heroes as simulation events arrive. Most handlers look
 * up the target hero, stop if its battle card is not reachable, and start a lasting effect. That
 * effect lasts either the whole fight time or the event's tick count turned into animation time.
 * Many handlers first wait for the short generic debuff or buff flash, so the lasting icon appears
 * after it. Value-change handlers react to one direction only: absolute changes compare with 0 and
 * multipliers with 1.
 */
using System;
using System.Collections;
using UnityEngine;
using Assets.Sources.Battles.Events;

public class ShowDebuffAnimator : BattleEventAnimator
{
	[SerializeField]
	protected catSpeedUpAttack catSpeedUpAttackEffect;

	[SerializeField]
	protected CommonHeroEffect absorbDamageEffect;

	[SerializeField]
	protected CommonHeroEffect lilianAdditionalManaEffect;

	[SerializeField]
	protected CommonHeroEffect blackMarkEffect;

	[SerializeField]
	protected CommonHeroEffect blessEffect;

	[SerializeField]
	protected CommonHeroEffect prayEffect;

	[SerializeField]
	protected CommonHeroEffect silenceEffect;

	[SerializeField]
	protected CommonHeroEffect speedEffect;

	[SerializeField]
	protected CommonHeroEffect stunEffect;

	[SerializeField]
	protected CommonHeroEffect sharkCatcherCurseEffect;

	[SerializeField]
	protected CommonHeroEffect armorReductionEffect;

	[SerializeField]
	protected CommonHeroEffect allArmorReductionEffect;

	/// <summary>
	/// Short flash played before positive effects; its effectTime sets how long awaiting handlers
	/// pause.
	/// </summary>
	[SerializeField]
	protected BuffHeroEffect buffEffect;

	/// <summary>
	/// Short flash played before negative effects; handlers that await it delay the lasting icon by
	/// its effectTime.
	/// </summary>
	[SerializeField]
	protected BuffHeroEffect debuffEffect;

	[SerializeField]
	protected CommonHeroEffectDetached iceBlockEffect;

	[SerializeField]
	protected CommonHeroEffect stolenEnergyEffect;

	[SerializeField]
	protected CommonHeroEffect shaddowAttackEffect;

	[SerializeField]
	protected CommonHeroEffect fearEffect;

	[SerializeField]
	protected CommonHeroEffect panicEffect;

	[SerializeField]
	protected CommonHeroEffect bleedEffect;

	[SerializeField]
	protected CommonHeroEffect poisonEffect;

	[SerializeField]
	protected CommonHeroEffect fireEffect;

	[SerializeField]
	protected CommonHeroEffect blowKissEffect;

	[SerializeField]
	protected CommonHeroEffect defenseRune;

	[SerializeField]
	protected CommonHeroEffect runeTrap;

	[SerializeField]
	protected CommonHeroEffect attackSpeedUpEffect;

	[SerializeField]
	protected CommonHeroEffect burnEffect;

	[SimEventHandler]
	public IEnumerator Animate(SpeedChangeCatEvent ev)
	{
		// Indexing the cards map throws if the card id has no hero, as in the other handlers here.
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		// Effects are skipped for heroes whose card is not reachable.
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Passing the fight length keeps the icon up for the rest of the battle; the event is
		// handed on too.
		catSpeedUpAttackEffect.Animate(target, (float)B.battleSettings.fightTimeSec, ev);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(AbsorbDamageEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		absorbDamageEffect.Animate(target, (float)B.battleSettings.fightTimeSec, ev);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(LilianFireAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.cardId];
		lilianAdditionalManaEffect.Animate(target, (float)B.battleSettings.fightTimeSec, ev);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(GreenManHighlightAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.cardId];
		// Only heroes whose animation player carries the highlight component react; others ignore
		// the event.
		GreenManHightlighEffect effect = target.animationPlayer.GetComponent<GreenManHightlighEffect>();
		if (effect != null)
		{
			effect.Hightlight(ev.enabled);
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyPirateBlackMarkEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Waiting here means the mark appears only after the debuff flash ends.
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		blackMarkEffect.Animate(target, (float)B.battleSettings.fightTimeSec, ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(SharkCatcherApplyStunIfSkillActivatedEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		// Unlike most debuff handlers, this runs even when the target is not reachable.
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		sharkCatcherCurseEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyPoisonEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		// The event is passed to the poison effect along with the duration; fear, panic and
		// silence get only the duration.
		poisonEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyFearEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		fearEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyPanicEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		panicEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyBleedEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		bleedEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(SilenceEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime);
		silenceEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
	}

	[SimEventHandler]
	public IEnumerator Animate(PhysArmorAbsChangeEvent ev)
	{
		// Only reductions show: a value of -5 plays the armour-reduction effect, while +5 shows
		// nothing.
		if (ev.value < 0.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			allArmorReductionEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(AttackSpeedAbsChangeEvent ev)
	{
		if (ev.value > 0.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			if (!target.battleCard.IsReachable)
			{
				yield break;
			}
			attackSpeedUpEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(AttackSpeedMultChangeEvent ev)
	{
		// Multipliers are compared with 1: 1.2 plays the speed-up effect, while 0.9 or 1.0 shows
		// nothing.
		if (ev.value > 1.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			if (!target.battleCard.IsReachable)
			{
				yield break;
			}
			attackSpeedUpEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(PhysArmorMultChangeEvent ev)
	{
		// A multiplier of 0.8 cuts armour and shows the reduction effect; 1.0 or more shows
		// nothing.
		if (ev.value < 1.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			if (!target.battleCard.IsReachable)
			{
				yield break;
			}
			allArmorReductionEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(MagicResistAbsChangeEvent ev)
	{
		// Negative resistance changes share the armour-reduction visual.
		if (ev.value < 0.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			if (!target.battleCard.IsReachable)
			{
				yield break;
			}
			allArmorReductionEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(MagicResistMultChangeEvent ev)
	{
		if (ev.value < 1.0)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			if (!target.battleCard.IsReachable)
			{
				yield break;
			}
			allArmorReductionEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(SpeedChangeEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Above 1 plays the buff flash, then the speed icon; slowdowns only write an info log.
		if (ev.value > 1.0)
		{
			yield return buffEffect.Animate(target, buffEffect.effectTime);
			speedEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		else
		{
			Log.i("show slowdown effect icon");
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(PhysDamageAbsChangeEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Same shape as the speed handler, with 1 as the threshold for showing the buff.
		if (ev.value > 1.0)
		{
			yield return buffEffect.Animate(target, buffEffect.effectTime);
			speedEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		else
		{
			Log.i("show negitive effect icon");
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(PrayEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		// No reachability check, so the buff and pray icon play on any target.
		yield return buffEffect.Animate(target, buffEffect.effectTime);
		prayEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyStunEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// When a custom stun animation is requested, nothing is shown here.
		if (!ev.useCustomStunAnimation)
		{
			// Not awaited, so the debuff flash and the stun icon start in the same frame.
			debuffEffect.Animate(target, debuffEffect.effectTime);
			stunEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyIceBlockEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Ice block shows without the debuff flash.
		iceBlockEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(BurnAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// The event is handed to the flash too, unlike most debuff handlers.
		yield return debuffEffect.Animate(target, debuffEffect.effectTime, ev);
		fireEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(FireAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		yield return debuffEffect.Animate(target, debuffEffect.effectTime, ev);
		burnEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
	}

	[SimEventHandler]
	public IEnumerator Animate(BlowKissAnimationEvent ev)
	{
		// No reachability check, so the kiss effect plays on any target hero.
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		blowKissEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(ApplyBurnEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// Shows the fire effect at once, with no debuff flash.
		fireEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(DefenseRuneAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		defenseRune.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(RuneTrapAnimationEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		runeTrap.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks), ev);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(EnergyVampirismWithDamageEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		BattleHero performer = PlayerSimContext.cards[ev.performerCardId];
		// A fresh clone per event, destroyed at the end of this handler.
		GameObject effect = Scene.Instantiate(stolenEnergyEffect.gameObject);
		effect.transform.position = target.transform.position;
		// Vector from the target to the performer's projectile point, flattened to the screen
		// plane.
		Vector3 dist = performer.animationPlayer.projectilePosition.position - target.transform.position;
		dist.z = 0f;
		effect.transform.rotation = Quaternion.LookRotation(dist.normalized, Vector3.up);
		Vector3 dir = dist.normalized;
		// Converts the direction to degrees so the effect is rotated about the view axis to point
		// at the performer.
		float angle = Mathf.Atan2(dir.y, dir.x) * 57.29578f;
		effect.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		ParticleSystem[] particles = effect.transform.GetComponentsInChildren<ParticleSystem>();
		ParticleSystem[] array = particles;
		foreach (ParticleSystem particle in array)
		{
			// Lifetime grows with distance: 8.4 units gives 1.25 seconds, and 4.2 units gives
			// 0.625.
			particle.startLifetime = dist.magnitude / 8.4f * 1.25f;
		}
		// The handler stays alive, checking once per frame, until the event is marked interrupted.
		while (!ev.isInterrupted)
		{
			yield return new WaitForEndOfFrame();
		}
		array = particles;
		foreach (ParticleSystem particle2 in array)
		{
			// Stopping emission lets existing particles fade out rather than vanish.
			particle2.Stop();
		}
		while (true)
		{
			// Starts true and is ANDed with each system's IsAlive, so the loop ends once any
			// system reports it is no longer alive.
			bool prtclsStillVisible = true;
			array = particles;
			foreach (ParticleSystem particle3 in array)
			{
				prtclsStillVisible &= particle3.IsAlive();
			}
			if (!prtclsStillVisible)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		// Destroys the whole clone, including any systems still playing.
		UnityEngine.Object.Destroy(effect);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(EnableTargetSelfDamageEvent ev)
	{
		BattleHero target = PlayerSimContext.cards[ev.targetCardId];
		if (!target.battleCard.IsReachable)
		{
			yield break;
		}
		// The shadow-attack visual lasts for the event's ticks.
		shaddowAttackEffect.Animate(target, TickHelpers.TicksToAnimationTime(ev.ticks));
		yield break;
	}
}
