/*
 * Kills the performer at once unless it is already dead. It sets hp to 0, reports the hp update
 * and sends an instant AOE DeathEvent that names the card as its own killer.
 */
using System.Collections.Generic;

public class SpiderEffectsApplier : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(SpiderAoeExplosionSuicideEvent ev)
	{
		var performerCard = SimContext.GetBattleCard(ev.performerCardId);
		if (performerCard.IsDead)
		{
			yield break;
		}

		performerCard.stats.hp = 0;
		yield return new UpdateHpEvent
		{
			cardId = ev.performerCardId,
			newHp = 0,
			percent = 0
		};

		yield return new DeathEvent
		{
			targetCardId = ev.performerCardId,
			performerCardId = ev.performerCardId,
			damageType = DamageType.AOE,
			deathType = DeathType.Default,
			instant = true
		};
	}
}
