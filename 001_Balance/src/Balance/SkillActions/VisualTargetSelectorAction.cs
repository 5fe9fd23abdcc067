/*
 * Implements a timed visual target picker. SetAvailableCards first gathers filtered allies and
 * enemies as candidates. DoHandle then cycles a highlight effect through them, one per switch
 * interval, until the performer activates its manual skill, an interrupt arrives or the selection
 * budget runs out. The chosen card, or none, then replaces the context's targets. Each wait event
 * is yielded and its state is read when the iterator resumes, so the caller must run the wait
 * before moving on. In auto battle, or for a non-player card, the first wait always ends the loop
 * and picks the highlighted card.
 */
using FullInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Balance.SkillActions
{
	[Serializable]
	[InspectorDropdownName("Target Selectors/Visual")]
	public class VisualTargetSelectorAction : SkillAction, IAssetRefsEnumerator
	{
		[SerializeField]
		protected double selectionTime;
		[SerializeField]
		protected double targetSwtichTime;
		[SerializeField]
		protected SkillFilterCondition[] alliesFilters;
		[SerializeField]
		protected SkillFilterCondition[] enemiesFilters;
		[SerializeField]
		protected AssetRef<BattleHeroEffect> highlightEffect;

		protected override bool hasFilters
		{
			get
			{
				return false;
			}
		}

		protected override bool canGetTargetFromPrevAction
		{
			get
			{
				return false;
			}
		}

		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			var selectTicks = TickHelpers.SecondsToTicks(this.selectionTime);

			var switcheTime = TickHelpers.SecondsToTicks(this.targetSwtichTime);

			var isAutoBattle = context.simContext.IsAutoBattle || !context.performerCard.IsPlayerCard;
			// Manual play halves the switch interval. For example, if targetSwtichTime converts to
			// 20 ticks, auto battle waits 20 ticks per highlight and a player card in manual mode
			// waits 10.
			switcheTime /= isAutoBattle ? 1 : 2;

			var initiallyAvailableTargets = new List<BattleCard>(context.targets);

			var finalTargets = new List<BattleCard>();

			// Get the performer to reset its skill trigger state
			var performerCard =
				context.simContext.GetBattleCard(context.performerCardId);
			var performerSkill = performerCard.GetSkill(SkillId.General);
			// Cleared here; it is set back to true only when the loop ends by interruption or in
			// auto battle.
			performerSkill.triedActivate = false;

			// Random start; the loop advances before the first highlight, so the first card shown
			// is one past this index. With zero targets, Next(0) returns 0 and the loop is
			// skipped.
			int targetValueIndex = context.simContext.random.Next(initiallyAvailableTargets.Count);

			while (selectTicks > 0 && initiallyAvailableTargets.Count > 0)
			{
				targetValueIndex =
					(targetValueIndex + 1) %
					initiallyAvailableTargets.Count;
				var wait = GetWaitEvent(switcheTime, context);
				wait.AddWaitInterruptor<ActivateManualSkillEvent>(evc =>
					evc.cardId == context.performerCardId);
				var hEvent = new CommonEffectsAnimator.HeroEffectEvent
						 {
							 targetId = initiallyAvailableTargets[targetValueIndex].id,
							 performerId = context.performerCardId,
							 effect = highlightEffect,
							 disappearAfterSeconds = TickHelpers
									 .TicksToAnimationTime(switcheTime)
				};
				yield return hEvent;
				yield return wait;
				hEvent.isInterrupted = true;
				// In manual play, an uninterrupted wait spends its elapsed ticks from the budget,
				// clamped at zero. For example, 30 remaining minus 10 elapsed leaves 20, and the
				// next candidate is highlighted.
				if (!wait.IsInterrupted && !isAutoBattle)
				{
					selectTicks = Mathf.Max(0, selectTicks - wait.ElapsedTicks);
				}
				else
				{
					performerSkill.triedActivate = true;
					// Only a manual-skill activation or auto battle picks the highlighted card;
					// any other interrupt leaves finalTargets empty.
					if (wait.InterruptedByEvent is ActivateManualSkillEvent ||
						isAutoBattle
						)
					{
						finalTargets.Add(initiallyAvailableTargets[targetValueIndex]);
					}

					break;
				}
			}

			// When the budget is spent without a pick, the first candidate in the list is used,
			// not the last one highlighted. This also covers a selection time that converts to
			// zero ticks, where the loop never runs.
			if (selectTicks == 0 && initiallyAvailableTargets.Count > 0)
			{
				finalTargets.Add(initiallyAvailableTargets[0]);
			}

			context.ResetTargetCards(finalTargets);
		}

		/// <summary>
		/// Builds candidates from the attackable player and enemy cards. Each side's own filters
		/// run in order on that side's list and stop once the context turns invalid. A side with no
		/// attackable cards skips its filters, and allies come before enemies in the result.
		/// </summary>
		protected override void SetAvailableCards(SkillActionContext context)
		{
			base.SetAvailableCards(context);
			var allies =
					context.simContext.playerCards.Attackable().ToList();
			var enemies =
					context.simContext.enemyCards.Attackable().ToList();
			var filteredTargets = new List<BattleCard>();

			if (allies.Count > 0)
			{
				foreach (var filter in alliesFilters)
				{
					if (!context.isValid)
					{
						break;
					}
					filter.Filter(context.simContext, context.performerCard,
							context.targetCard, allies
					);
				}
			}

			if (enemies.Count > 0)
			{
				foreach (var filter in enemiesFilters)
				{
					if (!context.isValid)
					{
						break;
					}
					filter.Filter(context.simContext, context.performerCard,
							context.targetCard, enemies
					);
				}
			}

			filteredTargets.AddRange(allies);

			filteredTargets.AddRange(enemies);

			context.ResetTargetCards(filteredTargets);
		}

		/// <summary>
		/// Builds the wait for one highlight. A fight finish, or a manual-skill interrupt for this
		/// performer, terminates handling. An attack interrupt or a manual-skill activation by the
		/// performer interrupts the wait. Both performer interrupts also mark the context
		/// completed, and the wait ignores time scale.
		/// </summary>
		private BattleWaitEvent GetWaitEvent(int waitTicks, SkillActionContext context)
		{
			var result = new BattleWaitEvent
			{
				WaitTicks = waitTicks,
			};
			result.AddHandlerTerminator(
							   (FightFinishEvent evc) => true
								);

			result.AddWaitInterruptor(
							 (InterruptAttackEvent evc) =>
							 {
								 if (evc.cardId == context.performerCardId)
								 {
									 context.isCompleted = true;
									 return true;
								 }

								 return false;
							 }
								);

			result.AddHandlerTerminator(
							   (InterruptManualSkillEvent evc) =>
							   {
								   if (evc.cardId == context.performerCardId)
								   {
									   context.isCompleted = true;
									   return true;
								   }

								   return false;
							   }
								);
			result.AddWaitInterruptor(
							 (ActivateManualSkillEvent evc) =>
							 evc.cardId == context.performerCardId);

			result.IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = true };
			return result;
		}

		#region IAssetRefsEnumerator implementation

		public void GetAssetRefs(ref List<AssetRef> assetRefs)
		{
			if (highlightEffect != null)
			{
				assetRefs.Add(highlightEffect);
			}
		}

		#endregion
	}
}
