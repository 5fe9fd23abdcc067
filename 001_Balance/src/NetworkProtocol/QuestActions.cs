/*
 * Keeps one registration per event interface for every unmet condition of quests, achievements and
 * tutorials, and fans incoming game events out to those registrations. Because the class
 * implements each of those interfaces, one instance can be handed every kind of event. Each
 * handler forwards the event to its list, gathers the entries whose ConditionInstance now reports
 * IsMet, and ProcessMetConditions unregisters them and raises OnActionConditionMet.
 * SyncActionsWithQuestsInfo rebuilds all lists from the profile reached through env, while
 * AddAction and the Remove methods adjust them one registration at a time.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Quests;
using Balance;

namespace NetworkProtocol
{
	public class QuestActions : IQuestAction, IQuestProfileChangeAction, IQuestBattleAction, IQuestSkillAction, IQuestFillEnergyAction, IQuestEnhanceItemAction, IQuestBuyChestItemAction, IQuestCrystalsToCoinsCondition, IQuestSocialFriendsChangeAction, IQuestCustomAction, IQuestActions
	{
		protected class Log : LogModule<LogModuleConfigs.Services> { }

		/// <summary>
		/// One registration: the content that owns the condition, the condition itself, and whether
		/// it came from trigger conditions. SyncActionsWithQuestsInfo sets exactly one of the three
		/// instance fields.
		/// </summary>
		public class ActionInfo
		{
			public NetworkProtocol.Quests.QuestInstance         questInstance;
			public NetworkProtocol.Quests.AchievementInstance   achievementInstance;
			public NetworkProtocol.Quests.TutorialInstance      tutorialInstance;
			public NetworkProtocol.Quests.ConditionInstance     conditionInstance;
			/// <summary>
			/// SyncActionsWithQuestsInfo sets this true for TriggerConditions of NotAvailable
			/// content, and false for the completion conditions of Available quests and
			/// achievements.
			/// </summary>
			public bool                                         isTriggerCondition;

			public enum ContentType
			{
				Quest,
				Achievement,
				Tutorial
			}

			public ContentType contentType
			{
				get
				{
					// Fields are checked in the order quest, achievement, tutorial, so if more
					// than one is set the earlier one wins; with none set the getter throws.
					if (questInstance != null)          { return ContentType.Quest; }
					if (achievementInstance != null)    { return ContentType.Achievement; }
					if (tutorialInstance != null)       { return ContentType.Tutorial; }

					throw new Exception("Unknown ActionInfo content type");
				}
			}
		}

		/// <summary>
		/// Typed registration: action is the same object as conditionInstance.questCondition,
		/// already cast to the interface so handlers can call it directly. A condition implementing
		/// several interfaces gets a separate Action&lt;T&gt; object in each matching list.
		/// </summary>
		private class Action<T> : ActionInfo where T : IQuestAction
		{
			public T action;
		}

		/// <summary>
		/// Only used to reach the profile's quest, achievement and tutorial collections during a
		/// sync.
		/// </summary>
		private readonly ILocalServicesEnvironment env;

		/// <summary>
		/// One list per event interface; an entry stays until its condition is met, it is removed
		/// explicitly, or ClearActions runs.
		/// </summary>
		private List<Action<IQuestBattleAction>>                battleActions           = new List<Action<IQuestBattleAction>>();
		private List<Action<IQuestProfileChangeAction>>         profileActions          = new List<Action<IQuestProfileChangeAction>>();
		private List<Action<IQuestSkillAction>>                 skillActions            = new List<Action<IQuestSkillAction>>();
		private List<Action<IQuestFillEnergyAction>>            fillEnergyActions       = new List<Action<IQuestFillEnergyAction>>();
		private List<Action<IQuestEnhanceItemAction>>           enhanceItemActions      = new List<Action<IQuestEnhanceItemAction>>();
		private List<Action<IQuestBuyChestItemAction>>          buyChestItemActions     = new List<Action<IQuestBuyChestItemAction>>();
		private List<Action<IQuestCrystalsToCoinsCondition>>    crystalsToCoinsActions  = new List<Action<IQuestCrystalsToCoinsCondition>>();
		private List<Action<IQuestSocialFriendsChangeAction>>   socialFriendsActions    = new List<Action<IQuestSocialFriendsChangeAction>>();
		private List<Action<IQuestCustomAction>>                customActions           = new List<Action<IQuestCustomAction>>();

		// Subscribe to this EVENT to monitor the met conditions
		public delegate void OnActionConditionMetDelegate(ActionInfo action);
		/// <summary>
		/// Starts with an empty handler, so raising the event needs no null check even when nobody
		/// has subscribed.
		/// </summary>
		public event OnActionConditionMetDelegate OnActionConditionMet = delegate(ActionInfo a) {};

		//------------------------------------------------------------------------
		// Constructor
		//------------------------------------------------------------------------
		public QuestActions(ILocalServicesEnvironment env)
		{
			this.env = env;
		}
		
		//------------------------------------------------------------------------
		// Clear actions
		//------------------------------------------------------------------------
		public void ClearActions()
		{
			// Registrations are dropped here without raising OnActionConditionMet.
			battleActions.Clear();
			profileActions.Clear();
			skillActions.Clear();
			fillEnergyActions.Clear();
			enhanceItemActions.Clear();
			buyChestItemActions.Clear();
			crystalsToCoinsActions.Clear();
			socialFriendsActions.Clear();
			customActions.Clear();
		}
		
		//------------------------------------------------------------------------
		// Add a conditions list
		//------------------------------------------------------------------------
		public void AddActions(QuestInstance q, AchievementInstance a, TutorialInstance t, List<ConditionInstance> cis, bool isTrigger = false)
		{
			// Each condition is registered independently; an empty list adds nothing, and a null
			// list throws from the foreach.
			foreach (ConditionInstance ci in cis)
			{
				AddAction(q, a, t, ci, isTrigger);
			}
		}

		//------------------------------------------------------------------------
		// Add a condition action
		//------------------------------------------------------------------------
		public void AddAction(QuestInstance q, AchievementInstance a, TutorialInstance t, ConditionInstance ci, bool isTrigger = false)
		{
			// This null check must come before the questCondition access below, which would
			// otherwise throw.
			if (ci == null)
			{
				Log.e("Cannot add null ConditionInstance Action");
				return;
			}

			// A condition with no balance definition would match no list anyway, so it is skipped
			// without logging.
			if (ci.questCondition == null)
			{
				return;
			}

			// Conditions that are already met are not registered, so re-adding finished content
			// does not raise OnActionConditionMet again.
			if (ci.IsMet)
			{
				return;
			}

			// Every list is tried, not just the first match, so a condition implementing several
			// event interfaces is registered in each of them; one implementing none is dropped
			// without a message.
			TryAddConditionAction(battleActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(profileActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(skillActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(fillEnergyActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(enhanceItemActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(buyChestItemActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(crystalsToCoinsActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(socialFriendsActions, q, a, t, ci, isTrigger);
			TryAddConditionAction(customActions, q, a, t, ci, isTrigger);
		}

		//------------------------------------------------------------------------
		// Remove the action from the list of actions
		//------------------------------------------------------------------------
		public void RemoveAction(ActionInfo action)
		{
			// Matches by reference, so only this exact ActionInfo object is removed; entries
			// created for the same condition in other lists stay registered.
			battleActions.RemoveAll(c => c == action);
			profileActions.RemoveAll(c => c == action);
			skillActions.RemoveAll(c => c == action);
			fillEnergyActions.RemoveAll(c => c == action);
			enhanceItemActions.RemoveAll(c => c == action);
			buyChestItemActions.RemoveAll(c => c == action);
			crystalsToCoinsActions.RemoveAll(c => c == action);
			socialFriendsActions.RemoveAll(c => c == action);
			customActions.RemoveAll(c => c == action);
		}
		
		//------------------------------------------------------------------------
		// Remove all actions from the questInstance
		//------------------------------------------------------------------------
		public void RemoveQuestInstanceActions(QuestInstance questInstance)
		{
			// Passing null would match every entry that has no questInstance, which includes all
			// achievement and tutorial registrations.
			battleActions.RemoveAll(c => c.questInstance == questInstance);
			profileActions.RemoveAll(c => c.questInstance == questInstance);
			skillActions.RemoveAll(c => c.questInstance == questInstance);
			fillEnergyActions.RemoveAll(c => c.questInstance == questInstance);
			enhanceItemActions.RemoveAll(c => c.questInstance == questInstance);
			buyChestItemActions.RemoveAll(c => c.questInstance == questInstance);
			crystalsToCoinsActions.RemoveAll(c => c.questInstance == questInstance);
			socialFriendsActions.RemoveAll(c => c.questInstance == questInstance);
			customActions.RemoveAll(c => c.questInstance == questInstance);
		}

		//------------------------------------------------------------------------
		// Remove all actions from the achievementInstance
		//------------------------------------------------------------------------
		public void RemoveAchievementInstanceActions(AchievementInstance achievementInstance)
		{
			// The same per-list sweep keyed on achievementInstance; a null argument would match
			// every non-achievement entry.
			battleActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			profileActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			skillActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			fillEnergyActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			enhanceItemActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			buyChestItemActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			crystalsToCoinsActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			socialFriendsActions.RemoveAll(c => c.achievementInstance == achievementInstance);
			customActions.RemoveAll(c => c.achievementInstance == achievementInstance);
		}

		//------------------------------------------------------------------------
		// Initiate actions
		//------------------------------------------------------------------------
		public void SyncActionsWithQuestsInfo()
		{
			// Clearing first means repeated syncs rebuild the lists instead of duplicating
			// entries.
			ClearActions();
			
			// Quests
			foreach (QuestInstance q in env.Profile.Quests.Quests) 
			{
				// Instances whose balance definition is missing register nothing.
				if (q.quest == null)
				{
					continue;
				}

				// NotAvailable content listens for its trigger conditions and Available content
				// for its completion conditions; any other state registers nothing.
				switch (q.State)
				{
				case QuestState.NotAvailable:
					AddActions(q, null, null, q.TriggerConditions, true);
					break;
				case QuestState.Available:
					AddActions(q, null, null, q.Conditions, false);
					break;
				}
			}
			
			// Achievements
			foreach (AchievementInstance a in env.Profile.Quests.Achievements) 
			{
				if (a.achievement == null)
				{
					continue;
				}

				switch (a.State)
				{
				case QuestState.NotAvailable:
					AddActions(null, a, null, a.TriggerConditions, true);
					break;
				case QuestState.Available:
					// An achievement carries a single completion Condition, hence AddAction rather
					// than AddActions.
					AddAction(null, a, null, a.Condition, false);
					break;
				}
			}
			
			// Tutorials
			foreach (TutorialInstance t in env.Profile.Quests.Tutorials) 
			{
				if (t.tutorial == null)
				{
					continue;
				}
				
				// Tutorials are registered only while NotAvailable, and only for their triggers;
				// no completion conditions are tracked here.
				switch (t.State)
				{
				case QuestState.NotAvailable:
					AddActions(null, null, t, t.TriggerConditions, true);
					break;
				}
			}
		}

		//------------------------------------------------------------------------
		// Process met conditions
		//------------------------------------------------------------------------
		void ProcessMetConditions(List<ActionInfo> actions)
		{
			// Removal comes before the event, so subscribers already see the entry unregistered.
			foreach (ActionInfo a in actions)
			{
				RemoveAction(a);
				OnActionConditionMet(a);
			}
		}

		//------------------------------------------------------------------------
		// Try Add condition action fo the collection of that type
		//------------------------------------------------------------------------
		static private bool TryAddConditionAction<T>(List<Action<T>> collection, QuestInstance q, AchievementInstance a, TutorialInstance t, ConditionInstance ci, bool isTriggerCondition) where T : class, IQuestAction
		{
			// The as-cast yields null when the condition does not implement T, which is how a
			// condition is routed only to the lists it fits.
			T c = ci.questCondition as T;
			
			if (c == null)
			{
				return false;
			}

			// A new registration object is made for each list; the return value tells whether this
			// list took the condition.
			collection.Add(new Action<T>
			{
				questInstance 		= q,
				achievementInstance = a,
				tutorialInstance 	= t,
				conditionInstance 	= ci,
				isTriggerCondition	= isTriggerCondition,
				action 				= c
			});

			return true;
		}

		//------------------------------------------------------------------------
		// IQuestProfileChangeAction implementation
		//------------------------------------------------------------------------
		public void OnProfileChange(PlayerProfile profile)
		{
			// Met entries are only collected inside the loop; removing them during the foreach
			// would modify profileActions mid-enumeration and throw InvalidOperationException, so
			// removal waits for ProcessMetConditions.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestProfileChangeAction> c in profileActions)
			{
				// The condition updates its own progress from the profile, and IsMet is read
				// straight afterwards to decide whether it has resolved.
				c.action.OnProfileChange(profile);

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestBattleAction implementation
		//------------------------------------------------------------------------
		public void OnBattleFinish(BattleResults results)
		{
			// Same collect-then-process pattern as OnProfileChange, driven by the battle results.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestBattleAction> c in battleActions)
			{
				// Every registered battle condition receives the same results object in list
				// order, and one met here is unregistered only after the whole loop finishes.
				c.action.OnBattleFinish(results);

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// QuestSkillAction implementation
		//------------------------------------------------------------------------
		public void OnSkillLevelUp()
		{
			// The event has no argument; every registered skill condition is notified, and met
			// ones are resolved after the loop.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestSkillAction> c in skillActions)
			{
				c.action.OnSkillLevelUp();

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// QuestFillEnergyAction implementation
		//------------------------------------------------------------------------
		public void OnFillEnergy()
		{
			// Every registered fill-energy condition is notified, and met ones are resolved after
			// the loop.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestFillEnergyAction> c in fillEnergyActions)
			{
				c.action.OnFillEnergy();

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestEnhanceItemAction implementation
		//------------------------------------------------------------------------
		public void OnEnhanceItem()
		{
			// Every registered enhance-item condition is notified, and met ones are resolved after
			// the loop.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestEnhanceItemAction> c in enhanceItemActions)
			{
				c.action.OnEnhanceItem();

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestBuyChestItemAction implementation
		//------------------------------------------------------------------------
		public void OnBuyChest(ChestType type, long tryNumber)
		{
			// The chest type and tryNumber are passed unchanged to each chest condition; no
			// filtering by type happens here.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestBuyChestItemAction> c in buyChestItemActions)
			{
				c.action.OnBuyChest(type, tryNumber);

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestCrystalsToCoinsCondition implementation
		//------------------------------------------------------------------------
		public void OnCrystalsToCoins()
		{
			// Every registered crystals-to-coins condition is notified, and met ones are resolved
			// after the loop.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestCrystalsToCoinsCondition> c in crystalsToCoinsActions)
			{
				c.action.OnCrystalsToCoins();

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestSocialFriendsChangeAction implementation
		//------------------------------------------------------------------------
		public void OnSocialFriendsChange(SocialFriendList friends)
		{
			// Each social condition receives the same friend list object, and met ones are
			// resolved after the loop.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestSocialFriendsChangeAction> c in socialFriendsActions)
			{
				c.action.OnSocialFriendsChange(friends);

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
		
		//------------------------------------------------------------------------
		// IQuestCustomAction implementation
		//------------------------------------------------------------------------
		public void OnCustomAction(string key, string value)
		{
			// Every custom condition receives every key/value pair, because no filtering by key is
			// done here.
			List<ActionInfo> resolvedActions = new List<ActionInfo>();

			foreach (Action<IQuestCustomAction> c in customActions)
			{
				c.action.OnCustomAction(key, value);

				if (c.conditionInstance.IsMet)
				{
					resolvedActions.Add(c);
				}
			}

			ProcessMetConditions(resolvedActions);
		}
	}
}
