/*
 * Keeps the profile's quest, achievement and tutorial instances in step with the balance data and
 * moves them between the NotAvailable, Available, Completed and RewardReceived states. A sync
 * first reconciles the instance lists with balance, then rebuilds the lookup caches, then
 * re-registers actions with QuestActions, and finally applies pending transitions. Transitions
 * come from two paths: a periodic scan in ChangeContentStates, run first as a dry check and then
 * for real, and QuestActions callbacks when a single condition becomes met. Claim methods grant
 * rewards for completed items, and the query members read either the caches or the profile lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol.Quests;

namespace NetworkProtocol
{
    public class QuestManager : ManagerBase, ITimeBasedManager
    {
        /// <summary>
        /// Starts with an empty handler so it can be raised with no subscribers. Only the
        /// time-based refresh raises it.
        /// </summary>
        public event Action onQuestsChanged = () => { };

        /// <summary>
        /// These balance-object-to-instance lookups are rebuilt only by ResetBalanceObjectsCache,
        /// so they go stale whenever the profile lists change.
        /// </summary>
        Dictionary<Quest, QuestInstance> questBalanceMap;
        Dictionary<Achievement, AchievementInstance> achievementBalanceMap;
        Dictionary<Tutorial, TutorialInstance> tutorialBalanceMap;

        QuestActions actions;

        public QuestManager(ILocalServicesEnvironment env)
            : base(env)
        {
            actions = new QuestActions(env);
            // The handler is attached before the action sync at the end of the constructor, so any
            // condition callbacks raised from then on reach this manager.
            actions.OnActionConditionMet += OnActionConditionMet;

            // The profile may arrive with no lists at all, as SyncQuestsInfo allows for, and both
            // steps below read them.
            if (env.Profile.Quests.Quests == null)
                env.Profile.Quests.Quests = new List<QuestInstance>();
            if (env.Profile.Quests.Achievements == null)
                env.Profile.Quests.Achievements = new List<AchievementInstance>();
            if (env.Profile.Quests.Tutorials == null)
                env.Profile.Quests.Tutorials = new List<TutorialInstance>();

            // The cache is built from the lists as they arrive. Reconciling them against balance
            // happens only in SyncQuestsInfo.
            ResetBalanceObjectsCache();
            actions.SyncActionsWithQuestsInfo();
        }

        bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
        {
            // This is a dry run: it returns true as soon as any instance would change state, and
            // it changes nothing.
            return ChangeContentStates(false);
        }

        void ITimeBasedManager.RefreshTimeBasedManager()
        {
            // The dry check comes first so that the event fires only when a transition will really
            // happen.
            if (!ChangeContentStates(false))
                return;

            // This is a single real pass. A transition that enables another on the same item is
            // applied right away. Anything it enables for an item already visited waits for the
            // next refresh.
            ChangeContentStates(true);
            onQuestsChanged();
        }

        public Balance.IQuestActions GetQuestActionsInterface()
        {
            return actions;
        }

        #region Quests & Achievements Instances Stuff

        /// <summary>
        /// Order matters. The caches are rebuilt only after the lists are reconciled, and actions
        /// are resynced before pending transitions are applied. Unlike the time-based refresh, this
        /// does not raise onQuestsChanged.
        /// </summary>
        public void SyncQuestsInfo()
        {
            SyncQuestInstances();
            SyncAchievementInstances();
            SyncTutorialInstances();

            ResetBalanceObjectsCache();

            actions.SyncActionsWithQuestsInfo();
            actions.OnProfileChange(env.Profile);

            ChangeContentStates(true);
        }

        // This method synchronizes balance Quest objects with response from server
        // Here we make next updates
        // 1. Remove QuestInstances with balance info which is missing in balance any more
        // 2. Create missing QuestInstances for newly added quests
        // 3. Create missing QuestCondition instances for quests
        // 4. Remove QuestCondition instances for quests which was removed from balance
        void SyncQuestInstances()
        {
            if (env.Profile.Quests.Quests == null)
                env.Profile.Quests.Quests = new List<QuestInstance>();

            var instances = env.Profile.Quests.Quests;
            var balance = BalanceObject<Quest>.GetAll();

            // Remove Quests and conditions which was removed from balance
            foreach (var questInstance in new List<QuestInstance>(instances))
            {
                if (balance.FindIndex((bq) => bq == questInstance.quest) == -1)
                {
                    LogModule<LogModuleConfigs.Services>.e("[SyncQuestInstances] quest not found " + questInstance.quest.name);
                    instances.Remove(questInstance);
                }
            }

            // Add newly added quests
            foreach (var balanceQuest in balance)
            {
                // Existing instances keep their state; only missing ones are created. Every
                // instance, new or old, is re-pointed at the current balance object and resynced
                // with SyncConditions(false), whereas activation passes true.
                var questInstance = instances.Find((qi) => qi.quest == balanceQuest);
                if (questInstance == null)
                {
                    questInstance = new QuestInstance();
                    LogModule<LogModuleConfigs.Services>.e("[SyncQuestInstances] added new quest " + balanceQuest.name);
                    instances.Add(questInstance);
                }

                // This may change quest instance state!
                questInstance.quest = balanceQuest;
                questInstance.SyncConditions(false);
            }
        }

        // This method synchronizes balance Achievement objects with response from server
        void SyncAchievementInstances()
        {
            if (env.Profile.Quests.Achievements == null)
                env.Profile.Quests.Achievements = new List<AchievementInstance>();

            var instances = env.Profile.Quests.Achievements;
            var balance = BalanceObject<Achievement>.GetAll();

            // Remove Achievements which was removed from balance
            foreach (var achievementInstance in new List<AchievementInstance>(instances))
            {
                if (balance.FindIndex((ba) => ba == achievementInstance.achievement) == -1)
                {
                    instances.Remove(achievementInstance);
                }
            }

            // Add newly added achievements
            foreach (var balanceAchievement in balance)
            {
                // Same pattern as quests, but an achievement has a single condition to resync.
                var achievementInstance = instances.Find((ai) => ai.achievement == balanceAchievement);
                if (achievementInstance == null)
                {
                    achievementInstance = new AchievementInstance();
                    instances.Add(achievementInstance);
                }

                // This may change achievement instance state!
                achievementInstance.achievement = balanceAchievement;
                achievementInstance.SyncCondition(false);
            }
        }

        void SyncTutorialInstances()
        {
            if (env.Profile.Quests.Tutorials == null)
                env.Profile.Quests.Tutorials = new List<TutorialInstance>();

            var instances = env.Profile.Quests.Tutorials;
            var balance = BalanceObject<Tutorial>.GetAll();

            // Remove Tutorials which was removed from balance
            foreach (var tutorialInstance in new List<TutorialInstance>(instances))
            {
                if (balance.FindIndex((bt) => bt == tutorialInstance.tutorial) == -1)
                {
                    instances.Remove(tutorialInstance);
                }
            }

            // Add newly added Tutorials
            foreach (var balanceTutorial in balance)
            {
                // Unlike quests and achievements, existing tutorial instances are left untouched.
                // Only new ones are created, each with an empty completed-action list.
                if (instances.FindIndex((ti) => ti.tutorial == balanceTutorial) != -1)
                    continue;

                var tutorialInstance = new TutorialInstance();
                tutorialInstance.tutorial = balanceTutorial;
                tutorialInstance.CompletedActionIds = new List<string>();
                instances.Add(tutorialInstance);
            }
        }

        void ResetBalanceObjectsCache()
        {
            // Fresh dictionaries replace the old ones so that instances removed by a sync drop
            // out. Dictionary.Add throws if two instances point to the same balance object.
            // Instances with no balance object are skipped.
            questBalanceMap = new Dictionary<Quest, QuestInstance>();
            achievementBalanceMap = new Dictionary<Achievement, AchievementInstance>();
            tutorialBalanceMap = new Dictionary<Tutorial, TutorialInstance>();

            foreach (var questInstance in env.Profile.Quests.Quests)
            {
                if (questInstance.quest != null)
                {
                    questBalanceMap.Add(questInstance.quest, questInstance);
                }
            }

            foreach (var instance in env.Profile.Quests.Achievements)
            {
                if (instance.achievement != null)
                {
                    achievementBalanceMap.Add(instance.achievement, instance);
                }
            }

            foreach (var instance in env.Profile.Quests.Tutorials)
            {
                if (instance.tutorial != null)
                {
                    tutorialBalanceMap.Add(instance.tutorial, instance);
                }
            }
        }
        #endregion

        /// <summary>
        /// Scans every instance in list order. With reallyChange false it returns true at the first
        /// transition it finds and changes nothing. With true it applies every transition it finds
        /// and always ends by returning false.
        /// </summary>
        bool ChangeContentStates(bool reallyChange)
        {
            // Check and modify quest instances states
            foreach (var q in env.Profile.Quests.Quests)
            {
                if (q.quest == null)
                    continue;

                // ------------------- Check if quest should activate (TriggerConditions) ---------------------
                if ((q.State == QuestState.NotAvailable && q.TriggerConditions.IsAllMet()) ||
                    (q.State == QuestState.Available || q.State == QuestState.RewardReceived) && q.ShouldReset(env.TrustedTime))
                {
                    // quest schedule should be checked after trigger conditions
                    if (q.quest.IsAvailable(env.Profile, env.TrustedTime))
                    {
                        if (reallyChange)
                            ActivateQuest(q);
                        else
                            return true;
                    }
                }

                // --------------------------------- Check if quest should complete --------------------------
                if (q.State == QuestState.Available && q.Conditions.IsAllMet())
                {
                    if (reallyChange)
                        CompleteQuest(q);
                    else
                        return true;
                }

                // -------------- Check if quest will go inactive by schedule or trigger conditions -----------
                if (q.State == QuestState.Available || q.State == QuestState.Completed)
                {
                    if (!q.quest.IsAvailable(env.Profile, env.TrustedTime))
                    {
                        if (reallyChange)
                            DeactivateQuest(q);
                        else
                            return true;
                    }
                }
            }

            // Check and modify achievement instances states
            foreach (var a in env.Profile.Quests.Achievements)
            {
                if (a.achievement == null)
                    continue;

                // Achievements have no schedule or reset check, only triggers.
                if (a.State == QuestState.NotAvailable && a.TriggerConditions.IsAllMet())
                {
                    if (reallyChange)
                        ActivateAchievement(a);
                    else
                        return true;
                }

                // An achievement has a single Condition, so its IsMet flag alone completes it.
                if (a.State == QuestState.Available && a.Condition.IsMet)
                {
                    if (reallyChange)
                        CompleteAchievement(a);
                    else
                        return true;
                }
            }

            // Check and modify tutorial instances states
            foreach (var t in env.Profile.Quests.Tutorials)
            {
                if (t.tutorial == null)
                    continue;

                // Tutorials are only activated here. Completion comes from MarkTutorialCompleted.
                if (t.State == QuestState.NotAvailable && t.TriggerConditions.IsAllMet())
                {
                    if (reallyChange)
                        ActivateTutorial(t);
                    else
                        return true;
                }
            }

            return false;
        }

        #region Activate, Complete

        /// <summary>
        /// Used both for first activation and for resetting an Available or RewardReceived quest.
        /// The state is set before the conditions are resynced with true.
        /// </summary>
        void ActivateQuest(QuestInstance questInstance)
        {
            questInstance.State = QuestState.Available;
            questInstance.SyncConditions(true);

            // Mutate our info we store only for own usage.
            // Should not be changed if we have zero knowledge of changes done by server itself
            questInstance.StartTimestamp = env.TrustedTime.ToUnixTimestamp();

            // Add actions for activated quest
            actions.RemoveQuestInstanceActions(questInstance); // do not handle rarely cases
            actions.AddActions(questInstance, null, null, questInstance.Conditions);
            // Each state change in this class ends with OnProfileChange so that QuestActions sees
            // the updated profile.
            actions.OnProfileChange(env.Profile);
        }

        void DeactivateQuest(QuestInstance questInstance)
        {
            // Conditions are not resynced here. They are resynced with true when the quest is next
            // activated.
            questInstance.State = QuestState.NotAvailable;

            // You won't be able to use actions quest info anymore
            actions.RemoveQuestInstanceActions(questInstance);
            actions.OnProfileChange(env.Profile);
        }    

        void ActivateAchievement(AchievementInstance achievementInstance)
        {
            achievementInstance.State = QuestState.Available;
            LogModule<LogModuleConfigs.Services>.i("Achievement activated: {0}", achievementInstance.achievement.name);
            achievementInstance.SyncCondition(true);

            // Removing before adding keeps a repeated activation from registering the condition
            // twice.
            actions.RemoveAchievementInstanceActions(achievementInstance);
            actions.AddAction(null, achievementInstance, null, achievementInstance.Condition);
            actions.OnProfileChange(env.Profile);
        }

        void ActivateTutorial(TutorialInstance tutorialInstance)
        {
            // Activation registers no actions for a tutorial; only its state changes.
            tutorialInstance.State = QuestState.Available;
            LogModule<LogModuleConfigs.Services>.i("Tutorial activated: {0}", tutorialInstance.tutorial.name);

            actions.OnProfileChange(env.Profile);
        }

        void CompleteQuest(QuestInstance qi)
        {
            // Returning early keeps the log entry and the profile notification from repeating when
            // the same quest is reported as met more than once.
            if (qi.State == QuestState.Completed)
                return; // Already completed

            qi.State = QuestState.Completed;
            LogModule<LogModuleConfigs.Services>.i("Quest completed: {0}", qi.quest.name);

            actions.OnProfileChange(env.Profile);
        }

        void CompleteAchievement(AchievementInstance ai)
        {
            if (ai.State == QuestState.Completed)
                return; // Already completed

            ai.State = QuestState.Completed;
            LogModule<LogModuleConfigs.Services>.i("Achievement completed: {0}", ai.achievement.name);

            actions.OnProfileChange(env.Profile);
        }
        #endregion

        #region TriggerConditionMet

        void OnActionConditionMet(QuestActions.ActionInfo action)
        {
            // QuestActions flags each action as either a trigger or a standard condition. Triggers
            // lead to activation and standard conditions to completion.
            if (action.isTriggerCondition)
            {
                ProcessTriggerConditionMet(action);
                return;
            }

            ProcessStandartConditionMet(action);
        }

        void ProcessTriggerConditionMet(QuestActions.ActionInfo actionInfo)
        {
            switch (actionInfo.contentType)
            {
                case QuestActions.ActionInfo.ContentType.Quest:
                    // A callback can arrive for one trigger while others are still unmet, so the
                    // state, all triggers and the schedule are checked again before activating.
                    if (actionInfo.questInstance.State == QuestState.NotAvailable &&
                        actionInfo.questInstance.TriggerConditions.IsAllMet() &&
                        actionInfo.questInstance.quest.IsAvailable(env.Profile, env.TrustedTime))
                    {
                        ActivateQuest(actionInfo.questInstance);
                    }
                    break;

                case QuestActions.ActionInfo.ContentType.Achievement:
                    // Achievements and tutorials have no schedule, so only their triggers are
                    // checked again.
                    if (actionInfo.achievementInstance.TriggerConditions.IsAllMet())
                    {
                        ActivateAchievement(actionInfo.achievementInstance);
                    }
                    break;

                case QuestActions.ActionInfo.ContentType.Tutorial:
                    if (actionInfo.tutorialInstance.TriggerConditions.IsAllMet())
                    {
                        ActivateTutorial(actionInfo.tutorialInstance);
                    }
                    break;
            }
        }

        void ProcessStandartConditionMet(QuestActions.ActionInfo action)
        {
            // Tutorial actions have no case here. A tutorial is completed only through
            // MarkTutorialCompleted.
            switch (action.contentType)
            {
                // All conditions for quest met? Let's complete it
                case QuestActions.ActionInfo.ContentType.Quest:
                    if (action.questInstance.Conditions.IsAllMet())
                    {
                        CompleteQuest(action.questInstance);
                    }
                    break;

                // Any condition for achievement met? Let's complete it
                case QuestActions.ActionInfo.ContentType.Achievement:
                    // An achievement has one condition, so this callback alone completes it.
                    CompleteAchievement(action.achievementInstance);
                    break;
            }
        }
        #endregion

        #region Mark as received methods

        public void ClaimQuestReward(QuestInstance questInstance)
        {
            // The lookup uses Equals on the profile list, so the caller may pass any equal object.
            // Rewards and state changes are applied to the stored instance.
            QuestInstance myInstance = env.Profile.Quests.Quests.Find((q) => q.Equals(questInstance));

            if (myInstance == null)
                throw new Exception("Quest to claim not found");

            // Only Completed qualifies. After a claim the state becomes RewardReceived, so a
            // second claim throws here.
            if (myInstance.State != QuestState.Completed)
                throw new Exception("Quest to claim incomplete");

            foreach (var r in myInstance.quest.rewards)
            {
                // If AddItem throws partway through, the quest stays Completed and the rewards
                // already added are kept.
                env.InventoryManager.AddItem(r, "Quest", Statistics.Params("quest", myInstance.quest.name));
            }

            MarkQuestRewardReceived(myInstance);
        }

        public void ClaimAchievementReward(AchievementInstance achievementInstance)
        {
            AchievementInstance myInstance = env.Profile.Quests.Achievements.Find((a) => a.Equals(achievementInstance));

            if (myInstance == null)
                throw new Exception("Achievement to claim not found");

            if (myInstance.State != QuestState.Completed)
                throw new Exception("Achievement to claim incomplete");

            foreach (var r in myInstance.achievement.rewards)
            {
                // Achievement rewards are added without a source or statistics parameters, unlike
                // quest rewards.
                env.InventoryManager.AddItem(r);
            }
            env.QuestManager.MarkAchievementRewardReceived(myInstance);
        }

        public void MarkQuestRewardReceived(QuestInstance qi)
        {
            // The state is set without any check. ClaimQuestReward is where the Completed check
            // happens.
            qi.State = QuestState.RewardReceived;

            //Reset Timestamp to keep the daily quest timing going
            if (qi.ShouldReset(env.TrustedTime))
            {
                //Mutate our info that we store only for own usage.
                //Should not be changed if we have zero knowledge of changes done by server itself.            
                qi.StartTimestamp = env.TrustedTime.ToUnixTimestamp();
            }
            LogModule<LogModuleConfigs.Services>.i("Quest reward received: {0}", qi.quest.name);

            actions.OnProfileChange(env.Profile);
        }

        public void MarkAchievementRewardReceived(AchievementInstance ai)
        {
            ai.State = QuestState.RewardReceived;
            LogModule<LogModuleConfigs.Services>.i("Achievement reward received: {0}", ai.achievement.name);

            actions.OnProfileChange(env.Profile);
        }

        public void MarkTutorialCompleted(TutorialInstance ti)
        {
            ti.State = QuestState.Completed;
            LogModule<LogModuleConfigs.Services>.i("Tutorial completed: {0}", ti.tutorial.name);

            actions.OnProfileChange(env.Profile);
        }
        #endregion

        #region Is something completed

        /// <summary>
        /// Reads the cache, so an instance added since the last ResetBalanceObjectsCache reports
        /// false. Both Completed and RewardReceived count as done. A null quest makes TryGetValue
        /// throw.
        /// </summary>
        public bool IsQuestCompleted(Quest quest)
        {
            QuestInstance questInstance;

            if (!questBalanceMap.TryGetValue(quest, out questInstance))
                return false;

            return questInstance.State == QuestState.Completed ||
                   questInstance.State == QuestState.RewardReceived;
        }

        public bool IsAchievementCompleted(Achievement achievement)
        {
            AchievementInstance achievementInstance;

            if (!achievementBalanceMap.TryGetValue(achievement, out achievementInstance))
                return false;

            return achievementInstance.State == QuestState.Completed ||
                   achievementInstance.State == QuestState.RewardReceived;
        }

        public bool IsTutorialCompleted(Tutorial tutorial)
        {
            TutorialInstance tutorialInstance;

            if (!tutorialBalanceMap.TryGetValue(tutorial, out tutorialInstance))
                return false;

            return tutorialInstance.State == QuestState.Completed ||
                   tutorialInstance.State == QuestState.RewardReceived;
        }

        public bool HasAvailableTutorial
        {
            get
            {
                // Scans the profile list directly rather than a cache, so it reflects the current
                // states.
                foreach (var ti in env.Profile.Quests.Tutorials)
                {
                    if (ti.State == QuestState.Available)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Evaluated lazily: the state test runs during enumeration, and changing the Tutorials
        /// list while enumerating throws.
        /// </summary>
        public IEnumerable<TutorialInstance> AvailableTutorials
        {
            get
            {
                foreach (var ti in env.Profile.Quests.Tutorials)
                {
                    if (ti.State == QuestState.Available)
                        yield return ti;
                }
            }
        }

        /// <summary>
        /// Includes NotAvailable tutorials as well as Available ones.
        /// </summary>
        public IEnumerable<TutorialInstance> NotCompletedTutorials
        {
            get
            {
                foreach (var ti in env.Profile.Quests.Tutorials)
                {
                    if (ti.State != QuestState.Completed && ti.State != QuestState.RewardReceived)
                        yield return ti;
                }
            }
        }
        #endregion
    }
}
