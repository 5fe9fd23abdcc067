/*
 * Defines social-friend reward tiers, each pairing a condition with items and a localized
 * description. One condition counts invited friends. The other counts invited friends whose player
 * level has reached teamLevel. Both compare that count with invitedFriendsCount.
 * SocialFriendsReward reads the required amount and team level from its condition to fill the
 * description's format arguments.
 */
using System;
using System.Linq;
using NetworkProtocol;
using UnityEngine;

namespace Balance
{
    public class SocialFriendsRewardConditionNInvitation : ISocialFriendsRewardCondition
    {
        [SerializeField] int invitedFriendsCount;

        /// <summary>
        /// The condition is met once the count reaches the requirement. For example, a requirement
        /// of 3 is met with 3 or more invited friends.
        /// </summary>
        public bool IsMet(SocialFriendList friends)
        {
            return this.invitedFriendsCount <= this.CurrentAmount(friends);
        }

        public int CurrentAmount(SocialFriendList friends)
        {
            return friends.Friends.Count(x => x.Invited);
        }
        public int RequiredAmount
        {
            get
            {
                return this.invitedFriendsCount;
            }
        }
    }
    public class SocialFriendsRewardConditionNTeamLevel : ISocialFriendsRewardCondition
    {
        [SerializeField] int invitedFriendsCount;

        public int teamLevel;

        public bool IsMet(SocialFriendList friends)
        {
            return this.invitedFriendsCount <= this.CurrentAmount(friends);
        }

        public int CurrentAmount(SocialFriendList friends)
        {
            // A friend counts only when both hold: invited, and at least teamLevel.
            return friends.Friends.Count(x => x.PlayerInfo.Level >= this.teamLevel && x.Invited);
        }
        public int RequiredAmount
        {
            get
            {
                return this.invitedFriendsCount;
            }
        }
    }

    public class SocialFriendsReward : BalanceObject<SocialFriendsReward>
    {
        /// <summary>
        /// Must be set, because count and description read RequiredAmount from it without a null
        /// check.
        /// </summary>
        public ISocialFriendsRewardCondition condition;
        public ItemStack[] items;

        [SerializeField] string descriptionKey;
        public string description
        {
            get
            {
                // Passes count and level as format arguments to the localization lookup for
                // descriptionKey.
                return LC.T(this.descriptionKey, this.count, this.level);
            }
        }

        public int count
        {
            get
            {
                return this.condition.RequiredAmount;
            }
        }

        /// <summary>
        /// Conditions other than the team-level one report 1, so descriptions keep a valid level
        /// argument.
        /// </summary>
        public int level
        {
            get
            {
                SocialFriendsRewardConditionNTeamLevel conditionTeamLevel = this.condition as SocialFriendsRewardConditionNTeamLevel;
                if (conditionTeamLevel != null)
                    return conditionTeamLevel.teamLevel;
                return 1;
            }
        }
    }
}
