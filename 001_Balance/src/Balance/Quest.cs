/*
 * Quest balance data and the rules deciding when a quest is offered and how its text is built. A
 * Quest holds its repeat mode, trigger and progress conditions and rewards, plus, for infinite
 * quests, a restart time, daily time windows and an optional pluggable IQuestAvailableCondition.
 * The description comes either from a pluggable ICustomQuestDescription or from descriptionKey
 * formatted with the summed required amount. The nested classes are serializable implementations
 * of those two interfaces, keyed on the profile's VIP and subscription state.
 */
using System;
using FullInspector;
using UnityEngine;
using System.Linq;
using Balance;
using NetworkProtocol;

namespace Balance
{
    public abstract class QuestGoTo
    {
        public abstract void OnGoTo();
    }

    public class Quest : BalanceObject<Quest>
    {
        public interface IQuestAvailableCondition
        {
            bool IsAvailable(PlayerProfile profile, DateTime time);
        }

        public interface ICustomQuestDescription
        {
            string GetDescription(int totalRequiredAmount);
        }

        public class SubscripbtionQuestDescription : ICustomQuestDescription
        {
            [SerializeField]
            protected int minUpgradeLevel = 0;
            
            [SerializeField]
            protected string descriptionNoSubscriptionKey = string.Empty;

            [SerializeField]
            protected string descriptionKey = string.Empty;

            [SerializeField]
            protected string descriptionKeyWithRemider = string.Empty;

            /// <summary>
            /// Picks one of three keys: the no-subscription key when there is no subscription or
            /// its upgrade level is below minUpgradeLevel, otherwise the reminder key when a
            /// reminder may be shown, otherwise the plain key; the last two are given the remaining
            /// days.
            /// </summary>
            public string GetDescription(int totalRequiredAmount)
            {
                var p = R.profile;
                if(!p.VipStatus.HasSubscription || p.VipStatus.UpgradeLevel < minUpgradeLevel)
                {
                    return LC.T(descriptionNoSubscriptionKey);
                }

                int count = p.VipStatus.GetRemainSubscruptionDays(R.time.TrustedTime);
                if (p.VipStatus.CanShowSubscriptionReminder(R.time.TrustedTime))
                {
                    return LC.T(descriptionKeyWithRemider, count);
                }

                return LC.T(descriptionKey, count);
            }
        }
        
        public class ClaimTicketQuestDescription : ICustomQuestDescription
        {
            [SerializeField]
            protected string descriptionNoVipKey = string.Empty;

            [SerializeField]
            protected string descriptionVipKey = string.Empty;

            public string GetDescription(int totalRequiredAmount)
            {
                // A Status of 0 selects the no-VIP key; every other value selects the VIP key.
                if(R.profile.VipStatus.Status == 0)
                {
                    return LC.T(descriptionNoVipKey);
                }

                return LC.T(descriptionVipKey);
            }
        }
        
        public class SubscribtionLevelCondition : IQuestAvailableCondition
        {
            [SerializeField]
            private int subscribtionLevel;
            
            public bool IsAvailable(PlayerProfile profile, DateTime time)
            {
                // Requires an exact match, so a higher upgrade level does not satisfy it.
                return subscribtionLevel == profile.VipStatus.UpgradeLevel;
            }
        }

        public class HasSubscribtionCondition : IQuestAvailableCondition
        {
            public bool IsAvailable(PlayerProfile profile, DateTime time)
            {
                return profile.VipStatus.HasSubscription;
            }
        }

		public enum RepeatType
		{
			/// <summary>
			/// Квест выполняется 1 раз. Квест считается выполненным пользователем, когда он получит все награды за квест. 
			/// </summary>
			Once = 0,

			/// <summary>
			/// Бесконечно повторяющийся квест. Награда за квест тут же выдается пользователю, но сам квест не закрывается, а просто возвращает свое начальное состояние и выполняется повторно. 
			/// </summary>
            Infinite = 1
		}

        public RepeatType repeatType = RepeatType.Once;
        public int showPriority;
        
        [StaticQuestConditionsOnly]
        public QuestConditionContainer[] triggerConditions;
        public QuestConditionContainer[] conditions;
        public ItemStack[] rewards;

        /// <summary>
        /// Restart time and intervals appear in the inspector only for infinite quests, which
        /// matches IsAvailable ignoring them for other quests.
        /// </summary>
        [FullInspector.InspectorShowIf("repeatType", RepeatType.Infinite)]
        public TimeSpanContainer restartTime;

        [FullInspector.InspectorShowIf("repeatType", RepeatType.Infinite)]
        public Intervals availableIntervals;
        
        [SerializeField]
        private IQuestAvailableCondition availableCondition;

        public QuestGoTo goToWindow;
        public AssetRef<Sprite> icon;
        
        [SerializeField]
        private bool useCustomDescription;

        [SerializeField]
        [InspectorShowIf("useCustomDescription")]
        private ICustomQuestDescription customDescription = null;
        
        [SerializeField]
        protected string captionKey = string.Empty;

        [SerializeField]
        [FullInspector.InspectorHideIf("useCustomDescription")]
        protected string descriptionKey = string.Empty;

        /// <summary>
        /// Recomputed on every read by summing requiredAmount over all conditions; an empty array
        /// gives 0.
        /// </summary>
        public int totalRequiredAmount
        {
            get
            {
                int requiredAmount = 0;
                foreach (var condition in conditions)
                {
                    requiredAmount += condition.requiredAmount;
                }

                return requiredAmount;
            }
        }

        /// <summary>
        /// Only infinite quests are gated: they need the optional availableCondition to pass, and
        /// then either no intervals configured or the time of day falling inside at least one
        /// interval. Once quests always return true here.
        /// </summary>
        public bool IsAvailable(PlayerProfile profile, DateTime time)
        {
            if(repeatType != RepeatType.Infinite)
            {
                return true;
            }

            if (availableCondition != null && !availableCondition.IsAvailable(profile, time))
            {
                return false;
            }

            if (availableIntervals == null || availableIntervals.values == null || availableIntervals.values.Length == 0)
            {
                return true;
            }

            foreach (var interval in availableIntervals.values)
            {
                if(time.TimeOfDay.IsInsideInterval(interval))
                {
                    return true;
                }
            }

            return false;
        }

        public string caption { get { return LC.T(captionKey); } }

        public string description {
            get {
                // The custom description is used only when the flag is on and an implementation is
                // assigned; otherwise descriptionKey is passed to LC.T with totalRequiredAmount.
                if (useCustomDescription && customDescription != null)
                {
                    return customDescription.GetDescription(totalRequiredAmount);
                }

                return LC.T(descriptionKey, totalRequiredAmount);
            } 
        }
    }
}
