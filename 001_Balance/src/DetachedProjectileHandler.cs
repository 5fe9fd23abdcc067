/*
 * Flies a projectile from the launcher to the target. It shows the effect for the flight time,
 * waits that long, then emits the context's target effects if the target is still alive.
 * ev.context.IsFinished is set on each exit, including when either card is already dead at launch.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetachedProjectileHandler : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(LaunchDetachedProjectileEvent ev)
	{
		BattleCard launcherCard = SimContext.GetBattleCard (ev.launcherCardId);
		BattleCard targetCard = SimContext.GetBattleCard (ev.targetCardId);

		if (launcherCard.IsDead || targetCard.IsDead)
		{
			ev.context.IsFinished = true;
			yield break;
		}

		// Flight time in seconds is distance divided by speed. For example, distance 10 at speed 5
		// gives 2 seconds, and that value sets both the effect's lifetime and the wait.
		var flightSeconds = ( (double) launcherCard.GetDistance(targetCard) / (int)ev.projectileSpeed);
		
		yield return new CommonEffectsAnimator.HeroEffectEvent
		{
			performerId = ev.launcherCardId,
			targetId = ev.targetCardId,
			effect = ev.projectile,
			disappearAfterSeconds = (float) flightSeconds 
		};

		var wait = Wait( waitTicks: flightSeconds.SecondsToTicks());

		if (ev.ignoreTimeScale)
			wait.IgnoreTimeScaleContext = new IgnoreTimeScaleContext {IgnoreTimescale = ev.ignoreTimeScale};
		
		yield return wait;
		
		if (targetCard.IsDead == false)
		{
			foreach (var targetEvent in ev.context.GenerateTargetEffects())
				yield return targetEvent;
		}
		ev.context.IsFinished = true;
	}
}
