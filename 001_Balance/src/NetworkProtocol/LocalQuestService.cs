/*
 * Serves quest, achievement and tutorial requests locally. Quest and achievement claims go to the
 * environment's QuestManager and are then reported to game-progress statistics. Tutorial actions
 * are resolved against the tutorial balance data and applied straight to the profile and
 * inventory. Each tutorial call first looks up the profile's own stored instance, so state checks
 * and changes act on saved data rather than on the caller's copy.
 */
namespace NetworkProtocol
{
	using System.Linq;
	using System.Collections.Generic;
	using System.Linq;
	
	public class LocalQuestService : QuestService.Iface 
	{
		protected class Log : LogModule<LogModuleConfigs.Services> {}
		
		private readonly ILocalServicesEnvironment env;
		
		
		public LocalQuestService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}
		
		
		public void SyncQuestsInfo()
		{
			env.QuestManager.SyncQuestsInfo();
		}

		public void ClaimQuestReward(NetworkProtocol.Quests.QuestInstance quest)
		{
			env.QuestManager.ClaimQuestReward(quest);
			// Quests whose repeat type is Infinite are reported as daily quests; every other quest
			// is reported as a one-off completion.
			if (quest.quest.repeatType == Balance.Quest.RepeatType.Infinite)
			{
				Statistics.GameProgress.CompleteDailyQuest(quest.quest.name);
			}
			else
			{
				Statistics.GameProgress.CompleteQuest(quest.quest.name);
			}
		}

		public void ClaimAchievementReward(NetworkProtocol.Quests.AchievementInstance achievement)
		{
			env.QuestManager.ClaimAchievementReward(achievement);
			Statistics.GameProgress.CompleteAchievement(achievement.achievement.name);
		}

		public void CompleteNonRepeatableTutorialAction(NetworkProtocol.Quests.TutorialInstance tutorialInstance, string actionId)
		{
			// Matching uses Equals, so the caller's instance only identifies the tutorial; every
			// later step works on the stored one.
			var tutorial = env.Profile.Quests.Tutorials.Find(t => t.Equals(tutorialInstance));
			if (tutorial == null)
			{
				Log.w("Tutorial is null while trying to complete non repeatable tutorial action");
				return;
			}
			// The balance reference is tested through its boolean conversion rather than a plain
			// null comparison.
			if (!tutorial.tutorial)
			{
				Log.w("Tutorial balance ref is null while trying to complete non repeatable tutorial action");
				return;
			}
			if (tutorial.State != NetworkProtocol.Quests.QuestState.Available)
			{
				Log.w("Tutorial state is not available while trying to complete non repeatable tutorial action: {0}", tutorial.tutorial.AccessName);
				return;
			}
			// Completed action ids make the call idempotent: a repeated id returns here before any
			// reward is applied again.
			if (tutorial.CompletedActionIds.Contains(actionId))
			{
				Log.i("Tutorial action {0} already completed, skip reward applying", actionId);
				return;
			}
			var action = FindTutorialAction(tutorial.tutorial.actions, actionId);
			if (action == null)
			{
				Log.e("Tutorial action to complete not found: {0}", actionId);
				return;
			}
			// Each action kind is tested separately. The Set actions overwrite the profile
			// counters rather than adding to them.
			var giveItemsAction = action as Balance.TutorialActions.GiveItems;
			if (giveItemsAction != null)
			{
				foreach (var reward in giveItemsAction.items)
				{
					env.InventoryManager.AddItem(reward, "Tutorial");
				}
			}
			var setFreeSkillPointsAction = action as Balance.TutorialActions.SetFreeSkillPoints;
			if (setFreeSkillPointsAction != null)
			{
				env.Profile.Tutorials.FreeSkillPoints = setFreeSkillPointsAction.count;
			}
			var setFreeEnchantAttempts = action as Balance.TutorialActions.SetFreeEnchantAttempts;
			if (setFreeEnchantAttempts != null)
			{
				env.Profile.Tutorials.FreeEnchantAttempts = setFreeEnchantAttempts.count;
			}
			var setFreeSummonAttempts = action as Balance.TutorialActions.SetFreeSummonAttempts;
			if (setFreeSummonAttempts != null)
			{
				env.Profile.Tutorials.FreeSummonAttemps = setFreeSummonAttempts.count;
			}
			// The id is recorded only after the effects have been applied. Calls that returned
			// early record nothing.
			tutorial.CompletedActionIds.Add(actionId);
		}

		/// <summary>
		/// Depth-first search: each action is checked before its own subActions, and the first
		/// match in list order is returned. A null list at any level yields null.
		/// </summary>
		private static Balance.TutorialActions.TutorialActionBase FindTutorialAction(
			IEnumerable<Balance.TutorialActions.TutorialActionBase> actions,
			string actionId)
		{
			if (actions == null)
			{
				return null;
			}
			foreach (var action in actions)
			{
				if (action.ActionId == actionId)
				{
					return action;
				}
				if (action is Balance.TutorialActions.ITutorialActionsContainer)
				{
					var subAction = FindTutorialAction(((Balance.TutorialActions.ITutorialActionsContainer) action).subActions, actionId);
					if (subAction != null)
					{
						return subAction;
					}
				}
			}
			return null;
		}

		public void CompleteTutorial(NetworkProtocol.Quests.TutorialInstance tutorial)
		{
			// The parameter is replaced with the profile's instance. A missing or non-Available
			// tutorial returns silently, unlike the action method, which logs.
			tutorial = env.Profile.Quests.Tutorials.Find(t => t.Equals(tutorial));
			if (tutorial == null)
			{
				return;
			}
			if (tutorial.State != NetworkProtocol.Quests.QuestState.Available)
			{
				return;
			}
			env.QuestManager.MarkTutorialCompleted(tutorial);
			Statistics.GameProgress.CompleteTutorial(tutorial.tutorial.name);
		}
	}
}
