/*
 * Read-write finished flag plus a method yielding BattleEvent values for targets.
 */
using System.Collections.Generic;

public interface IDetachedProjectileContext
{
	bool IsFinished { get; set; }

	IEnumerable<BattleEvent> GenerateTargetEffects();
}
