/*
 * Tracks invited friends and turns them into rewards and experience buffs in the profile.
 * UpdateInvitedFriendsCount counts the invited friends in a client message and credits only the
 * increase to the collected buff. GetRewards calls it first, then grants a named configured reward
 * at most once when its condition holds, and notifies quest actions in every case.
 * ApplyFriendsExperienceBuff moves up to the configured maximum from collected to applied and
 * grants the invite reward item. MarkAsInvitedPlayerAndGiveBuff starts a buff from being invited,
 * with nothing applied.
 */
using System.Collections.Generic;
using System.Linq;

namespace NetworkProtocol
{
    using Inventory;
    using Server;
    using ServerMessages;

    public class SocialFriendsManager : ManagerBase
    {
        public SocialFriendsManager(ILocalServicesEnvironment env) : base(env)
        {
        }

        public void UpdateInvitedFriendsCount(SocialFriendsClientMessage message)
        {
            var count = message.Friends.Friends.Count(x => x.Invited);
            // Only growth counts: with 3 recorded and 5 invited now, Collected rises by 2 and the
            // total becomes 5; a lower count changes nothing.
            if (env.Profile.SocialFriends.TotalInvitedFriends < count)
            {
                env.Profile.SocialFriends.ExpBuff.Collected += count - env.Profile.SocialFriends.TotalInvitedFriends;
                env.Profile.SocialFriends.TotalInvitedFriends = count;

                // The logged amount is the new total, not the increase.
                LogStatisticMessage(StatisticsMessageType.GoodsIncomeCount,
                    new Currency { Type = CurrencyType.Invite, Free = env.Profile.SocialFriends.TotalInvitedFriends }, 
                    "InvitedFriends", Statistics.Params("amount", env.Profile.SocialFriends.TotalInvitedFriends.ToString()));

                env.Profile.SocialFriends.ShowNotification = true;
            }
        }

        public List<ItemInstance> GetRewards(SocialFriendsClientMessage message, string name)
        {
            UpdateInvitedFriendsCount(message);
            var items = new List<ItemInstance>();
            var configReward = B.gameSettings.friends.socialFriendsRewards.Find(x => x.name == name);
            // The condition is checked against the whole friends list in the message.
            if (configReward.condition.IsMet(message.Friends))
            {
                // Each reward name is granted once: an entry in RecievedRewards blocks repeats,
                // and the entry is recorded before the items are added.
                if (env.Profile.SocialFriends.RecievedRewards.FindIndex(x => x.Name == configReward.name) == -1)
                {
                    env.Profile.SocialFriends.RecievedRewards.Add(new BalanceRef() { obj = configReward });
                    foreach (var itemStack in configReward.items)
                    {
                        var item = new ItemInstance { item = itemStack.item, Amount = itemStack.amount };
                        items.Add(item);
                        env.InventoryManager.AddItem(item, "socialFriendsReward", Statistics.Params("reward", configReward.name));
                    }
                }
            }
            // Quest actions hear about the friends list whether or not a reward was granted, and
            // an empty list is returned when none was.
            env.QuestActions.OnSocialFriendsChange(message.Friends);
            return items;
        }

        public void ApplyFriendsExperienceBuff()
        {
            // The logged amount is Collected before any of it is applied.
            LogStatisticMessage(StatisticsMessageType.GoodsIncomeCount,
                new Currency { Type = CurrencyType.Invite, Free = env.Profile.SocialFriends.TotalInvitedFriends }, 
                "ApplyExpBonus", 
                Statistics.Params("amount", env.Profile.SocialFriends.ExpBuff.Collected.ToString()));

            // Caps one application: with Collected 7 and a maximum of 5, Applied becomes 5 and 2
            // stay collected.
            var appliedCount = System.Math.Min(env.Profile.SocialFriends.ExpBuff.Collected, B.gameSettings.friends.maxExperienceBuffCount);
            env.Profile.SocialFriends.ExpBuff.Collected -= appliedCount;
            env.Profile.SocialFriends.ExpBuff.Applied = appliedCount;
            env.Profile.SocialFriends.ExpBuff.Timestamp = env.TrustedTime.ToUnixTimestamp();
            env.Profile.SocialFriends.ExpBuff.ShowNotification = true;

            // The reward amount is looked up from the applied count, not from the total number of
            // invites.
            var inviteReward = B.gameSettings.friends.GetRewardsByInvite(appliedCount);
            env.InventoryManager.AddItem(B.gameSettings.friends.InviteRewardItem, inviteReward, "RewardsFromInvite");
        }

        public void HideFriendsExperienceBuffNotification()
        {
            env.Profile.SocialFriends.ExpBuff.ShowNotification = false;
        }

        public void MarkAsInvitedPlayerAndGiveBuff()
        {
            LogStatisticMessage(StatisticsMessageType.GoodsIncomeCount,
                new Currency { Type = CurrencyType.Invite, Free = env.Profile.SocialFriends.TotalInvitedFriends }, 
                "InstallFromInvite");

            // No friend count is applied here; ByInvite records that the buff came from being
            // invited.
            env.Profile.SocialFriends.ExpBuff.Applied = 0;
            env.Profile.SocialFriends.ExpBuff.ByInvite = true;
            env.Profile.SocialFriends.ExpBuff.Timestamp = env.TrustedTime.ToUnixTimestamp();
            env.Profile.SocialFriends.ExpBuff.ShowNotification = true;
        }
    }
}
