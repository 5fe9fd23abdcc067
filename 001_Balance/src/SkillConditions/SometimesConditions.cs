/*
 * Provides skill filters that each receive the performer, the triggering card and a candidate
 * list, and rewrite that list in place. Removal filters drop cards that fail a test: identity,
 * curse, poison, traitor flag, tags or line distance. Selector filters clear the list and keep one
 * or two extreme cards by HP, power, distance or battle line. MultipleTime repeats the entries
 * instead of removing any. The result is left in the passed list, so whoever holds that list sees
 * the narrowed set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using FullInspector;
using UnityEngine;
using System.Linq;

namespace SkillConditions
{
	[InspectorDropdownName("Ignore Performer")]
	public class IgnoreSelf : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// List.Remove drops only the first occurrence, so if the performer appears several
			// times (for example after MultipleTime), its other entries stay.
			filteredCards.Remove(performer);
		}
	}

	[InspectorDropdownName("Performer")]
	public class Self : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// Keeps only entries equal to the performer; if the performer is not in the list, the
			// list ends up empty.
			filteredCards.RemoveAll(delegate(BattleCard x) { return performer != x; });
		}
	}

	[InspectorDropdownName("Trigger")]
	public class TriggerCard : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// Keeps only entries equal to the trigger card; the list ends up empty when the
			// trigger card is not among the candidates.
			filteredCards.RemoveAll(delegate(BattleCard x) { return triggerCard != x; });
		}
	}

	[InspectorDropdownName("Buff/Not cursed")]
	public class NotCursed : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			filteredCards.RemoveAll(delegate(BattleCard x) { return x.Cursed; });
		}
	}

	[InspectorDropdownName("Debuff/Poisoned")]
	public class Poisoned : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// A card survives only if its active events include a poison event.
			filteredCards.RemoveAll(delegate(BattleCard x) { return !x.ActiveEvents.Has<ApplyPoisonEvent>(); });
		}
	}

	[InspectorDropdownName("Not is traitor")]
	public class NotIsTraitor : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			filteredCards.RemoveAll(delegate(BattleCard x) { return x.IsTraitor; });
		}
	}

	[InspectorDropdownName("Hp/Percent/Min")]
	public class MinHpPercent : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// Empty guard: the list stays empty and FindMin is never called on it.
			if (filteredCards.Count == 0)
			{
				return;
			}
			var min = filteredCards.FindMin(x => x.stats.hpPercent);
			filteredCards.Clear();
			filteredCards.Add(min);
		}
	}

	[InspectorDropdownName("Hp/Percent/Max")]
	public class MaxHpPercent : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			var max = filteredCards.FindMax(x => x.stats.hpPercent);
			filteredCards.Clear();
			filteredCards.Add(max);
		}
	}

	[InspectorDropdownName("Hp/Absolute/Max")]
	public class MaxHp : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			// Uses absolute hp, not the percentage; for cards at 300 hp and 250 hp, only the 300
			// hp card remains.
			var max = filteredCards.FindMax(x => x.stats.hp);
			filteredCards.Clear();
			filteredCards.Add(max);
		}
	}

	[InspectorDropdownName("Hp/Absolute/Min")]
	public class MinHp : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			var min = filteredCards.FindMin(x => x.stats.hp);
			filteredCards.Clear();
			filteredCards.Add(min);
		}
	}

	[InspectorDropdownName("Power/Max")]
	public class MaxPower : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			var max = filteredCards.FindMax(x => x.stats.power);
			filteredCards.Clear();
			filteredCards.Add(max);
		}
	}

	[InspectorDropdownName("Power/Min")]
	public class MinPower : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			var min = filteredCards.FindMin(x => x.stats.power);
			filteredCards.Clear();
			filteredCards.Add(min);
		}
	}

	[InspectorDropdownName("Tags")]
	public class Tags : SkillFilterCondition
	{
		public CardTag[] tags;
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			// Every card for which HasTags(tags) returns false is removed.
			filteredCards.RemoveAll(delegate(BattleCard x) { return !x.HasTags(tags); });
		}
	}

	[InspectorDropdownName("Multiple Times")]
	public class MultipleTime : SkillFilterCondition
	{
		/// <summary>
		/// With the default of 1, the filter keeps only the first card.
		/// </summary>
		public int times = 1;
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			var multiplied = new List<BattleCard>();
			// The list is cycled until times entries are collected; times = 5 over [A, B] gives A,
			// B, A, B, A. A zero or negative value skips the loop and empties the list.
			int remaining = times;

			while (remaining > 0)
			{
				int old = remaining;
				foreach (var card in filteredCards)
				{
					multiplied.Add(card);
					remaining--;
					if (remaining == 0)
					{
						break;
					}
				}
				// An empty list adds nothing in a pass, so remaining never changes; this break
				// keeps the while loop from spinning forever.
				if (old == remaining)
					break;
			}

			filteredCards.Clear();
			filteredCards.AddRange(multiplied);
		}
	}

	//Гарпунер, ближайший и дальнейший
	[InspectorDropdownName("Heroes/Harpoonist/Nearest and Farthest")]
	public class NearesAndFarthest : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			// Both picks use squared attack distance to the performer; a one-card list yields that
			// card twice.
			var nearest = filteredCards.FindMin(x => x.GetAttackDistanceSquare(performer));
			var farthest = filteredCards.FindMax(x => x.GetAttackDistanceSquare(performer));
			filteredCards.Clear();
			filteredCards.Add(nearest);
			filteredCards.Add(farthest);
		}
	}

	[InspectorDropdownName("Position/Range")]
	public class Range : SkillFilterCondition
	{
		public TargetRange range;
		public enum TargetRange
		{
			Melee,
			MeleeMiddle,
			Middle,
			MiddleLong,
			Long
		}

		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			filteredCards.RemoveAll(x => !Range.InRange(performer, x, range));
		}

		/// <summary>
		/// Distance is the absolute difference of line values only. The halfWidth sum, truncated to
		/// int, widens only the upper bound. Melee and MeleeMiddle start at 0, and MiddleLong
		/// starts rangeAccuracy below middleRange while Long starts rangeAccuracy above it. If
		/// meleeRange were 2, rangeAccuracy 1 and widthModifier 1, Melee would accept distances 0
		/// to 4 and Middle would start at 3.
		/// </summary>
		public static bool InRange(BattleCard card, BattleCard other, Range.TargetRange tagetRange)
		{
			int from = 0;
			int to = 0;
			int widthModifier = (int)(card.battleFieldPosition.halfWidth + other.battleFieldPosition.halfWidth);
			switch (tagetRange)
			{
				case TargetRange.Melee:
					to = B.battleSettings.meleeRange + B.battleSettings.rangeAccuracy + widthModifier;
					break;
				case TargetRange.MeleeMiddle:
					to = B.battleSettings.middleRange + B.battleSettings.rangeAccuracy + widthModifier;
					break;
				case TargetRange.Middle:
					from = B.battleSettings.meleeRange + B.battleSettings.rangeAccuracy;
					to = B.battleSettings.middleRange + B.battleSettings.rangeAccuracy + widthModifier;
					break;
				case TargetRange.MiddleLong:
					from = B.battleSettings.middleRange - B.battleSettings.rangeAccuracy;
					to = B.battleSettings.longRange + B.battleSettings.rangeAccuracy + widthModifier;
					break;
				case TargetRange.Long:
					from = B.battleSettings.middleRange + B.battleSettings.rangeAccuracy;
					to = B.battleSettings.longRange + B.battleSettings.rangeAccuracy + widthModifier;
					break;
			}
			return Mathf.Abs(card.battleFieldPosition.line - other.battleFieldPosition.line) >= from && Mathf.Abs(card.battleFieldPosition.line - other.battleFieldPosition.line) <= to;
		}
	}

	[InspectorDropdownName("For Auto Attack")]
	public class AutoAttackEnemy : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}

			// Only attackable candidates within the performer's reach are considered; when none
			// are, the list is left empty.
			List<BattleCard> reachableAttackableEnemyes = performer.ReachableCards(filteredCards.Attackable());
			filteredCards.Clear();
			if (reachableAttackableEnemyes.Count > 0)
			{
				// Of the reachable targets, only the one closest by squared attack distance is
				// kept.
				var nearest = reachableAttackableEnemyes.FindMin(x => x.GetAttackDistanceSquare(performer));
				filteredCards.Add(nearest);
			}
		}
	}

	[InspectorDropdownName("Position/Line")]
	public class HeroInSpecialLine : SkillFilterCondition
	{
		public TargetArea line;
		public enum TargetArea
		{
			FirstLine,
			LastLine,
			LastLineIfHasOthers
		}

		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}
			// The comparer flips the sort for enemy performers. FirstLine sorts ascending by line
			// for a non-enemy performer and descending for an enemy one; LastLine and
			// LastLineIfHasOthers do the reverse. The card sorted first then sets the target line.
			int comparer = SimContext.IsEnemy(performer) ? 1 : -1;
			filteredCards.Sort(delegate (BattleCard x, BattleCard y)
			{
				int diff = x.battleFieldPosition.line - y.battleFieldPosition.line;
				if (line == TargetArea.FirstLine)
					return -diff * comparer;
				return diff * comparer;
			});
			int targetLine = filteredCards[0].battleFieldPosition.line;
			var sameLineCards = filteredCards.FindAll(delegate (BattleCard c) { return Mathf.Abs(c.battleFieldPosition.line - targetLine) <= B.battleSettings.rangeForSameBattleLine; });
			// When every candidate already sits in the chosen line, LastLineIfHasOthers yields an
			// empty list instead of the whole set.
			if (line == TargetArea.LastLineIfHasOthers && sameLineCards.Count == filteredCards.Count)
			{
				sameLineCards.Clear();
			}
			filteredCards.Clear();
			filteredCards.AddRange(sameLineCards);
		}
	}

	[InspectorDropdownName("Further Hero")]
	public class FurtherHero : SkillFilterCondition
	{
		public override void Filter(BattleSimContext SimContext, BattleCard performer, BattleCard triggerCard, List<BattleCard> filteredCards)
		{
			if (filteredCards.Count == 0)
			{
				return;
			}

			// Keeps only the candidate at the greatest squared attack distance from the performer.
			var farthest = filteredCards.FindMax(x => x.GetAttackDistanceSquare(performer));
			filteredCards.Clear();
			filteredCards.Add(farthest);
		}
	}
}
