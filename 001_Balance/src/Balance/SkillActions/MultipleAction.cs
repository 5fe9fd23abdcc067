/*
 * Composite actions that run a list of nested skill actions through ActivateSkillActionsEvent,
 * each run getting a cloned context so nested actions do not alter the caller's context. The
 * shared base gathers asset references from nested actions. The subclasses either repeat the list
 * a fixed number of times, run it once per target, or start each action separately. When sync is
 * set, they hold until the cloned contexts report completion.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FullInspector;
using UnityEngine;

namespace Balance.SkillActions
{
	[System.Serializable]
	public abstract class MultipleAction : SkillAction, IAssetRefsEnumerator
	{
		public SkillAction[] actions;
		public bool sync = true;

		#region IAssetRefsEnumerator implementation

		/// <summary>
		/// Collects references recursively: only nested actions implementing IAssetRefsEnumerator
		/// contribute, and each appends into the same list.
		/// </summary>
		public void GetAssetRefs(ref List<AssetRef> assetRefs)
		{
			foreach (SkillAction action in actions) {
				IAssetRefsEnumerator enumerator = action as IAssetRefsEnumerator;
				if (enumerator != null) {
					enumerator.GetAssetRefs (ref assetRefs);
				}
			}
		}

		#endregion

	}

	[System.Serializable]
	[InspectorDropdownName("Complex/Repeat")]
	public class RepeatAction : MultipleAction
	{
		public int times;

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			// NOTE: This is necessary to compute all possible targets without actions affecting the original context.
			List<BattleCard> targets = context.targets.ToList();

			int t = times;
			// Post-decrement runs the body exactly times iterations, so 3 gives three activations
			// and zero or negative gives none.
			while  (t-- > 0) {
				var subContext = context.Clone ();
				yield return new ActivateSkillActionsEvent {
					context = subContext,
					actions = actions.ToList (),
					availableCards = targets
				};
				while (sync && !subContext.isCompleted) {
					// Wait for sub-action to be resolved before processing the next event.
					yield return null;
				}
			}
		}
	}

	[System.Serializable]
	[InspectorDropdownName("Complex/Repeat To All Heroes")]
	public class RepeatToAllEnemiesAction : MultipleAction
	{
		[SerializeField]
		[InspectorShowIf("sync")]
		private double syncMaxWaitTime;

		protected override bool canGetTargetFromPrevAction {
			get { return false; }
		}

		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			// Each target gets its own context cloned with that target. All events are emitted
			// before any waiting, so the per-target runs proceed side by side.
			var subActions = context.targets.Select (target => new ActivateSkillActionsEvent {
				context = context.Clone(target),
				actions = actions.ToList ()
			}).ToList ();

			foreach (var subActionEvent in subActions) {
				yield return subActionEvent;
			}

			// Do not wait if not sync.
			if (!sync) {
				yield break;
			}

			// The sync wait is capped: it advances in single-tick waits and subtracts the ticks
			// actually elapsed. It stops early once every per-target context is completed, or when
			// the cap runs out even if some are still pending.
			int syncWaitTicks = TickHelpers.SecondsToTicks (syncMaxWaitTime);
			while (syncWaitTicks > 0) {
				var stepWaiter = GetWaitEvent (1, false, context);
				yield return stepWaiter;
				syncWaitTicks -= stepWaiter.ElapsedTicks;
				int waitingFor = subActions.Count (subAction => !subAction.context.isCompleted);
				// Wait until all subActions have completed.
				if (waitingFor == 0) {
					yield break;
				}
			}
		}
	}

	[System.Serializable]
	[InspectorDropdownName("Complex/Parallel Actions")]
	public class ParallelActionsAction : MultipleAction
	{
		protected override IEnumerable<BattleEvent> DoHandle (SkillActionContext context)
		{
			var subContexts = new List<SkillActionContext>();
			List<BattleCard> targets = context.targets.ToList();

			foreach (SkillAction action in actions) {
				SkillActionContext subContext = context.Clone ();
				subContexts.Add (subContext);
				List<SkillAction> subActions = new List<SkillAction> { action };
				yield return new ActivateSkillActionsEvent{ context = subContext, actions = subActions, availableCards = targets };
			}

			// Every action is started before any waiting, then completion is checked in list
			// order, so the handler ends only after all contexts have completed.
			foreach (SkillActionContext subContext in subContexts) {
				while (sync && !subContext.isCompleted) {
					// Wait for all sub-actions to be resolved.
					yield return null;
				}
			}
		}
	}
}
