/*
 * Actions that freeze battle time around a skill or let cards ignore time scale. The full-screen
 * action works in pairs. A show instance records the performer and its targets in a per-thread
 * table keyed by performer and emits a freeze start. A later hide instance for the same performer
 * emits the stop with that same set and drops the entry. The Time Orb action emits a freeze start
 * and a delayed stop on its own, and the last action emits one ignore-time-scale event per target.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
	[Serializable]
	[InspectorDropdownName("Full screen effect")]
	public class SkillFullScreenAction : SkillAction
	{
		[SerializeField]
		private bool hide;
		[SerializeField]
		private double startDelayTime;

		/// <summary>
		/// Thread-static, so each thread keeps its own table. It is created lazily in Participants
		/// because an initializer on a thread-static field would run on only one thread.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<CardId, HashSet<CardId>> participants;

		protected override bool canGetTargetFromPrevAction {
			get  {
				return false;
			}
		}

		protected override bool hasFilters {
			get {
				return false;
			}
		}


		#region implemented abstract members of SkillAction

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			if (!IsFullScreen(context))
				yield break;

			context.waitIgnoreTimeScale = !hide;

			if (hide) {
				CardId id = context.performerCardId;
				// A hide with no recorded show for this performer emits nothing.
				if (Participants.ContainsKey(id)) {
					yield return new TimeFreezeStopEvent {
						performerCardId = id,
						participantCardIds = Participants[id]
					};

					Participants.Remove (id);
				}
			} else {
				HashSet<CardId> participantCardIds = new HashSet<CardId>();
				participantCardIds.Add(context.performerCardId);
				foreach (BattleCard c in context.targets) {
					participantCardIds.Add(c.id);
				}

				Participants[context.performerCardId] = participantCardIds;

				yield return StartFullScreen(context.performerCardId, participantCardIds);
			}
		}

		#endregion

		private Dictionary<CardId, HashSet<CardId>> Participants {
			get {
				if (participants == null) {
					participants = new Dictionary<CardId, HashSet<CardId>>();
				}

				return participants;
			}
		}

		private BattleEvent StartFullScreen (CardId performerCardId, HashSet<CardId> participantCardIds) {
			return new TimeFreezeStartEvent {
				performerCardId = performerCardId,
				participantCardIds = participantCardIds,
				delayTicks = TickHelpers.SecondsToTicks(startDelayTime)
			};
		}

		/// <summary>
		/// Only manually triggered skills qualify, and only when the performer is the player's card
		/// or the simulation lets enemies use full-screen skills; otherwise DoHandle yields no
		/// events.
		/// </summary>
		private bool IsFullScreen(SkillActionContext c) {
			return c.skillInstance.skill.trigger == SkillCastTrigger.Manual && (c.simContext.IsPlayer (c.performerCard) || c.simContext.enemiesActivateFullScreenSkills);
		}
	}

	[Serializable]
	[InspectorDropdownName("Time Orb")]
	public class SkillFullScreenShowHideAction : SkillAction
	{
		[SerializeField]
		private double delay;

		#region implemented abstract members of SkillAction

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			HashSet<CardId> participantCardIds = new HashSet<CardId>();
			participantCardIds.Add(context.performerCardId);
			foreach (BattleCard c in context.targets) {
				participantCardIds.Add(c.id);
			}

			yield return new TimeFreezeStartEvent {
				performerCardId = context.performerCardId,
				notFreezedCardIds = participantCardIds,
				skipDim = true,
			};

			// The matching stop is wrapped in a DelayEvent of delay seconds with ignoreTimeScale
			// set and the same participant set, so one handle always produces both start and stop.
			yield return new DelayEvent {
				battleEvent = new TimeFreezeStopEvent {
					performerCardId = context.performerCardId,
					notFreezedCardIds = participantCardIds,
					skipDim = true,
				},
				delayTicks = TickHelpers.SecondsToTicks (delay),
				ignoreTimeScale = true,
				cards = participantCardIds,
			};
		}

		#endregion
	}

	[Serializable]
	[InspectorDropdownName("Ignore time scale")]
	public class IgnoreTimeScaleAction : SkillAction
	{
		[SerializeField]
		private double delayTime;

		#region implemented abstract members of SkillAction

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			foreach (BattleCard c in context.targets) {
				yield return new IgnoreTimeScaleEvent {
					cardId = c.id,
					delayTicks = TickHelpers.SecondsToTicks(delayTime)
				};
			}
		}

		#endregion
	}
}
