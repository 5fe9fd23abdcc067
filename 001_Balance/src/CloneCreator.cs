/*
 * Creates hero clones in battle. HeroCloneEvent builds a visible copy with hp scaled by value and
 * places it 10 units ahead of or behind the original. Ghost requests become
 * ApplyGhostSilentCloneEvent, which adds a silenced ghost copy on the original's side. The ghost
 * lasts for ticks, then its hp is zeroed and its view removed. FewGhostSilentCloneEvent repeats
 * this value times, spreading the ghosts vertically.
 */
using System.Collections.Generic;

public class CloneCreator : BattleEventHandler
{
	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(HeroCloneEvent ev)
	{
		var cloneCardId = SimContext.nextCardId;
		var targetCard = SimContext.GetBattleCard(ev.targetCardId);
		var lookForward = !SimContext.IsEnemy(targetCard);
		var clone = new BattleCard(cloneCardId, targetCard);
		// Example: hp 200 and value 0.5 give a clone with 100 hp; the cast drops any fraction.
		clone.stats.hp = (int)(clone.stats.hp * ev.value);
		if (targetCard.IsPlayerCard) SimContext.AddPlayerCard(clone);
		else SimContext.AddEnemyCard(clone);

		yield return new CreateHeroViewEvent
		{
			cardId = cloneCardId
		};

		// The clone is offset 10 units in x: +10 for a non-enemy original, -10 for an enemy one.
		yield return new MoveCardEvent
		{
			cardId = cloneCardId,
			toPosition = new Vector(targetCard.battleFieldPosition.position.x + (lookForward ? 10 : -10), targetCard.battleFieldPosition.position.y),
			lookForward = lookForward,
			instantly = true
		};

		yield return new CardStartFightEvent
		{
			cardId = cloneCardId,
		};
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(FewGhostSilentCloneEvent ev)
	{
		// The cast truncates, so a value of 2.7 spawns two ghosts.
		for (int i = 0; i < (int) ev.value; ++i)
		{
			var cloneFalcialId = SimContext.nextCardId;
			yield return new ApplyGhostSilentCloneEvent
			{
				target = ev.targetCardId,
				clone = cloneFalcialId,
				ticks = ev.ticks
			};
			// The one-tick wait comes before looking up the ghost, which the
			// ApplyGhostSilentCloneEvent handler adds.
			yield return Wait(1);
			var targetCard = SimContext.GetBattleCard(cloneFalcialId);
			int xOffset = 10 * (SimContext.IsEnemy(targetCard) ? -1 : 1);
			// Offsets alternate sides and grow: i=0 gives 0, i=1 gives +5, i=2 gives -10, i=3
			// gives +15.
			int yOffset = i * 5 * (i % 2 != 0 ? 1 : -1);
			targetCard.battleFieldPosition.position = new Vector(targetCard.battleFieldPosition.position.x + xOffset, targetCard.battleFieldPosition.position.y + yOffset);
		}
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(GhostSilentCloneEvent ev)
	{
		yield return new ApplyGhostSilentCloneEvent
		{
			target = ev.targetCardId,
			clone = SimContext.nextCardId,
			ticks = ev.ticks
		};
	}

	[SimEventHandler]
	public IEnumerable<BattleEvent> Handle(ApplyGhostSilentCloneEvent ev)
	{
		var cloneCardId = ev.clone;
		var targetCard = SimContext.GetBattleCard(ev.target);
		var lookForward = !SimContext.IsEnemy(targetCard);
		var clone = new BattleCard(cloneCardId, targetCard);
		clone.IsGhost = true;
		clone.Silent.Add(ev);

		if (targetCard.IsPlayerCard) SimContext.AddPlayerCard(clone);
		else SimContext.AddEnemyCard(clone);

		yield return new CreateHeroViewEvent
		{
			cardId = cloneCardId,
			ghost = true
		};

		yield return new MoveCardEvent
		{
			cardId = cloneCardId,
			toPosition = targetCard.battleFieldPosition.position,
			lookForward = lookForward,
			instantly = true
		};

		yield return new CardStartFightEvent
		{
			cardId = cloneCardId,
		};

		yield return Wait(ev.ticks);

		var cloneCard = SimContext.GetBattleCard(cloneCardId);
		cloneCard.stats.hp = 0;
		yield return new DestroyHeroCloneViewEvent
		{
			cardId = cloneCardId
		};
	}

	/// <summary>
	/// Request tying the original card, the pre-chosen clone id and the clone's lifetime in ticks.
	/// </summary>
	public class ApplyGhostSilentCloneEvent : BattleEvent<ApplyGhostSilentCloneEvent>
	{
		public CardId target;
		public CardId clone;
		public int ticks;
	}
}
