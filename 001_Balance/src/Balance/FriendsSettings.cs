/*
 * Settings for friend rewards and friend experience buffs. Invite rewards come from a table
 * indexed by invite count and clamped at its last entry. Personal and team experience buffs have
 * separate enable flags, but both are timed by the same experienceBuffPeriod. A buff's multiplier
 * is a fixed invite value when Applied is zero. Otherwise it comes from a formula over the Applied
 * count.
 */
using System;
using NetworkProtocol;
using FullInspector;

namespace Balance
{
    public class FriendsSettings : BalanceObject<FriendsSettings>
    {
        public int maxExperienceBuffCount;
        public TimeSpanContainer experienceBuffPeriod;

        public SocialFriendsReward[] socialFriendsRewards;

        public int friendPictureSize = 250;

        public Item InviteRewardItem { get; private set; }

        [UnityEngine.SerializeField]
        private bool enableTeamExpBuff;
        [UnityEngine.SerializeField]
        private ValueByParamFormula teamExperienceMultiplier;
        [UnityEngine.SerializeField]
        private double byInviteTeamExperienceMutiplier;

        [UnityEngine.SerializeField]
        private bool enableExpBuff;
        [UnityEngine.SerializeField]
        private ValueByParamFormula experienceMultiplier;
        [UnityEngine.SerializeField]
        private double byInviteExperienceMutiplier;

        [InspectorName("RewardAmountByInvite")]
        [UnityEngine.SerializeField]
        private int[] ticketsAmountByInvites;

        public int GetRewardsByInvite(int inviteCount)
        {
            // Counts past the end of the table reuse the last entry: with three entries,
            // inviteCount 7 reads index 2.
            return ticketsAmountByInvites[Math.Min(inviteCount, ticketsAmountByInvites.Length - 1)];
        }

        public bool HasExperienceModifier(SocialFriendsExperienceBuff buff, DateTime currentTime)
        {
            if (!enableExpBuff)
                return false;

            // The buff is active while the time since buff.Timestamp, as Unix timestamps, is
            // shorter than the buff period converted the same way.
            return currentTime.ToUnixTimestamp() - buff.Timestamp < experienceBuffPeriod.timeSpan.ToUnixTimestamp();
        }

        public bool HasTeamExperienceModifier(SocialFriendsExperienceBuff buff, DateTime currentTime)
        {
            if (!enableTeamExpBuff)
                return false;

            // This uses the same time window as the personal buff; only the enable flag differs.
            return currentTime.ToUnixTimestamp() - buff.Timestamp < experienceBuffPeriod.timeSpan.ToUnixTimestamp();
        }

        public double GetTeamExperienceModifier(SocialFriendsExperienceBuff buff)
        {
            // Applied == 0 selects the fixed invite multiplier; otherwise the formula is evaluated
            // at the Applied count.
            if (buff.Applied == 0)
                return byInviteTeamExperienceMutiplier;
            return teamExperienceMultiplier.Get(buff.Applied);
        }

        public double GetExperienceModifier(SocialFriendsExperienceBuff buff)
        {
            if (buff.Applied == 0)
                return byInviteExperienceMutiplier;
            return experienceMultiplier.Get(buff.Applied);
        }
    }
}
