/*
 * Drives daily rewards and the Retention2D reward in the player profile. As a time-based manager,
 * it first answers whether a refresh is due and then applies it. The Retention2D condition becomes
 * met once the profile level reaches RequiredLevel. Daily rewards switch on once the activation
 * campaign level has stars. Each new day clears the daily Consumed flag, clears received rewards
 * when the trusted month changes, and opens the Retention2D reward once its condition is met.
 */
namespace NetworkProtocol
{
    public class RewardsManager : ManagerBase, ITimeBasedManager
    {
        public RewardsManager(ILocalServicesEnvironment env) : base(env)
        {
        }

        /// <summary>
        /// These checks must match RefreshTimeBasedManager; if the two drift apart, a due refresh
        /// is skipped or a refresh changes nothing.
        /// </summary>
        bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
        {
            if (!env.Profile.DailyRewards.Retention2D.ConditionMet)
            {
                // With a null retention2D setting the condition can never become met.
                if (B.gameSettings.retention2D != null && env.Profile.Level >= B.gameSettings.retention2D.RequiredLevel)
                    return true;
            }

            if (!env.Profile.DailyRewards.Enabled)
            {
                foreach (var level in env.Profile.Campaign.Levels)
                {
                    // Zero-star levels are skipped; only a level with stars can switch daily
                    // rewards on.
                    if (level.Stars == 0)
                        continue;

                    if (level.LevelRef.campaignLevel == B.gameSettings.dailyRewardsActivationLevel)
                        return true;
                }
            }

            return false;
        }

        void ITimeBasedManager.RefreshTimeBasedManager()
        {
            if (!env.Profile.DailyRewards.Retention2D.ConditionMet)
            {
                if (B.gameSettings.retention2D != null && env.Profile.Level >= B.gameSettings.retention2D.RequiredLevel)
                {
                    env.Profile.DailyRewards.Retention2D.ConditionMet = true;
                }
            }

            if (!env.Profile.DailyRewards.Enabled)
            {
                foreach (var level in env.Profile.Campaign.Levels)
                {
                    if (level.Stars == 0)
                        continue;

                    if (level.LevelRef.campaignLevel == B.gameSettings.dailyRewardsActivationLevel)
                    {
                        env.Profile.DailyRewards.Enabled = true;
                        // Running DailyRewardsNextDay right after enabling sets ActiveMonth to the
                        // trusted month and Consumed to false.
                        DailyRewardsNextDay();
                        break;
                    }
                }
            }
        }

        public void Initialize()
        {
            // Runs only while ActiveMonth is still 0, and DailyRewardsNextDay itself does nothing
            // unless daily rewards are enabled.
            if (env.Profile.DailyRewards.ActiveMonth == 0)
            {
                DailyRewardsNextDay();
            }
        }

        public void OnNextDay()
        {
            DailyRewardsNextDay();
            Retention2DNextDay();
        }

        public bool CanGiveRetention2DReward()
        {
            // True only after Retention2DNextDay has opened the reward and while it has not been
            // received.
            return !env.Profile.DailyRewards.Retention2D.RewardReceived && env.Profile.DailyRewards.Retention2D.CanGiveReward;
        }

        private void DailyRewardsNextDay()
        {
            if (env.Profile.DailyRewards.Enabled)
            {
                // Received rewards are kept per month: with ActiveMonth 3 and trusted month 4, the
                // list is cleared and 4 is stored.
                if (env.Profile.DailyRewards.ActiveMonth != env.TrustedTime.Month)
                {
                    env.Profile.DailyRewards.ActiveMonth = env.TrustedTime.Month;
                    env.Profile.DailyRewards.ReceivedRewards.Clear();
                }

                env.Profile.DailyRewards.Consumed = false;
            }
        }

        private void Retention2DNextDay()
        {
            // CanGiveReward turns true on the first day change after ConditionMet, never within
            // the refresh that sets the condition.
            if (!env.Profile.DailyRewards.Retention2D.CanGiveReward && env.Profile.DailyRewards.Retention2D.ConditionMet)
            {
                env.Profile.DailyRewards.Retention2D.CanGiveReward = true;
            }
        }
    }
}
