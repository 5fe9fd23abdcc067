/*
 * Defines yes/no checks that decide whether a skill may activate, each a subclass of one abstract
 * condition that receives the battle context, the acting card, a target id and the event that
 * triggered the check. Some look up the target card through the context and test its origin type,
 * its side, its health state or its field position. Others read the acting card's own counters, or
 * require the trigger to be a death event caused by that card. No state is shared: each condition
 * reads only its own configured fields and the arguments it is given.
 */
using System;
using System.Linq;
using Balance;
using FullInspector;

namespace Balance
{
	public abstract class SkillActivationCondition
	{
		/// <summary>
		/// Implementations return true to allow activation; targetId is resolved through SimContext
		/// when the target card is needed, and triggerEvent is the event behind this check.
		/// </summary>
		public abstract bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent);
	}

	public class SkillHeroCloneExistCondition : SkillActivationCondition
	{
		/// <summary>
		/// With the default of 1, activation is allowed only while no living clone of this card
		/// instance exists.
		/// </summary>
		public int maxCloneCount = 1;

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetCardId, BattleEvent triggerEvent)
		{
			int count = 0;

			foreach (var item in SimContext.allCards)
			{
				// Only living clones that share the acting card's card instance are counted, so
				// dead clones free up a slot again.
				if (!item.IsDead && item.IsClone && item.cardInstance == card.cardInstance)
				{
					count++;
				}
			}

			return count < maxCloneCount;
		}
	}

	public class TargetOriginCondition : SkillActivationCondition
	{
		public CardViewDetail.Type[] types;

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetCardId, BattleEvent triggerEvent)
		{
			var type = SimContext.GetBattleCard(targetCardId).cardInstance.detail.type;
			return types.Contains(type);
		}
	}

	public class TargetAllyCondition : SkillActivationCondition
	{
		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetCardId, BattleEvent triggerEvent)
		{
			return SimContext.GetBattleCard(targetCardId).IsAlly(card);
		}
	}

	public class HealableCondition : SkillActivationCondition
	{
		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			var target = SimContext.GetBattleCard(targetId);
			return !target.IsDead && !target.Cursed;
		}
	}

	public class InRivalsBattleFieldZoneCondition : SkillActivationCondition
	{
		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			var target = SimContext.GetBattleCard(targetId);
			if (SimContext.IsEnemy(target))
			{
				if (target.battleFieldPosition.line < 0)
				{
					return true;
				}
			}
			else if (target.battleFieldPosition.line > 0)
			{
				return true;
			}

			return false;
		}
	}

	public class PerformedAttacksCountCondition : SkillActivationCondition
	{
		public CompareMode compareMode;
		public int count;

		public enum CompareMode
		{
			Less,
			LessOrEquals,
			Equals,
			MoreOrEquals,
			More,
			Between
		}

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetCardId, BattleEvent triggerEvent)
		{
			switch (compareMode)
			{
				case CompareMode.Less:
					return card.PerformedAttacksCount < count;
				case CompareMode.LessOrEquals:
					return card.PerformedAttacksCount <= count;
				case CompareMode.Equals:
					return card.PerformedAttacksCount == count;
				case CompareMode.MoreOrEquals:
					return card.PerformedAttacksCount >= count;
				case CompareMode.More:
					return card.PerformedAttacksCount > count;
				case CompareMode.Between:
					return MathfExt.IsBetween(card.PerformedAttacksCount, count, count);
			}
			return false;
		}
	}

	public class DeathCondition : SkillActivationCondition
	{
		public DamageType type;

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			var deathEvent = triggerEvent as DeathEvent;
			// Any trigger that is not a death event fails; otherwise both the damage type and the
			// killer must match, so a kill by this card with another damage type is rejected.
			return deathEvent != null && deathEvent.damageType == type && deathEvent.performerCardId == card.id;
		}
	}

	public class FragActivationCondition : SkillActivationCondition
	{

		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			var deathEvent = triggerEvent as DeathEvent;
			// Same test as DeathCondition without the damage-type check: any death this card
			// caused passes.
			return deathEvent != null && deathEvent.performerCardId == card.id;
		}
	}

	public class HasAttackableRivalsCondition : SkillActivationCondition
	{
		public override bool CanActivate(BattleSimContext SimContext, BattleSkill skill, BattleCard card, CardId targetId, BattleEvent triggerEvent)
		{
			// Both parts must hold: the card must be able to auto-attack, and at least one
			// attackable rival must be within its reach.
			return card.CanAutoAttack && card.ReachableCards(SimContext.GetRivals(card).Attackable()).Count > 0;
		}
	}
}
