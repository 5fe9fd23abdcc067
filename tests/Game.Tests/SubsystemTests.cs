/*
 * Calls the client's services inside Online and checks each change twice: on R.profile right after
 * the call, and on ServerProfile() where the server keeps it. It covers quests, the common shop,
 * chat, the emulated social friends and a real-money purchase. Starting amounts are read first, so
 * the asserts check differences rather than fixed totals.
 */
using System;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Quests;
using NetworkProtocol.Server;
using UnityEngine;
using Xunit;
using static Client;

// The client's subsystems on the emulated server, each through the game's own classes as GameApp joins them.
public class SubsystemTests
{
    /// <summary>
    /// Reads a profile's crystal amount; it is used on both the client's and the server's profile.
    /// </summary>
    static long Crystals(PlayerProfile profile) { return profile.Wallet[CurrencyType.Crystals].Amount; }

    [Fact]
    public void AQuestCompletesOnItsConditionAndItsClaimGivesTheReward()
    {
        Online(() =>
        {
            var quest = BalanceObject<Quest>.GetAll().Single(q => q.name == "quest_buy_bronze_chest");
            // The instance is looked up afresh on each call, so every assert sees the profile's
            // current state rather than a stale object.
            Func<QuestInstance> instance = () => R.profile.Quests.Quests.Single(q => q.quest == quest);
            var crystals = Crystals(R.profile);
            Assert.Equal(QuestState.Available, instance().State);

            // Buying one bronze chest meets the quest's condition.
            R.services.storeService.BuyBronzeChest();
            Assert.True(R.profile.Quests.IsQuestCompleted(quest));
            Assert.Equal(QuestState.Completed, instance().State);

            R.services.questService.ClaimQuestReward(instance());
            Assert.Equal(QuestState.RewardReceived, instance().State);
            // The claim must add exactly 50 crystals, on the client here and on the server below.
            Assert.Equal(crystals + 50, Crystals(R.profile));
            var server = ServerProfile();
            Assert.Equal(QuestState.RewardReceived, server.Quests.Quests.Single(q => q.quest == quest).State);
            Assert.Equal(crystals + 50, Crystals(server));
        });
    }

    [Fact]
    public void ASoftCurrencyPurchaseTakesItsPriceAndGivesTheItem()
    {
        Online(() =>
        {
            var shop = R.profile.Shops.Common;
            var goods = shop.GetGoods();
            // Picks the first coin-priced good not yet bought; BuyStoreItem takes its index
            // together with the shop's type name.
            var index = goods.FindIndex(g => g.price.Type == CurrencyType.Coins && !g.purchased);
            var good = goods[index];
            var coins = R.profile.Wallet[CurrencyType.Coins].Amount;
            var owned = R.profile.Inventory.ItemAmount(good.item.item);
            // A precondition: the price is positive and affordable, so the purchase must succeed.
            Assert.True(good.price.Amount > 0 && good.price.Amount <= coins);

            R.services.storeService.BuyStoreItem(shop.GetType().Name, index);
            Assert.Equal(coins - good.price.Amount, R.profile.Wallet[CurrencyType.Coins].Amount);
            Assert.Equal(owned + good.item.amount, R.profile.Inventory.ItemAmount(good.item.item));
            var server = ServerProfile();
            Assert.Equal(coins - good.price.Amount, server.Wallet[CurrencyType.Coins].Amount);
            Assert.Equal(owned + good.item.amount, server.Inventory.ItemAmount(good.item.item));
            // The same slot, now purchased, is offered again and the call throws.
            Assert.Throws<Exception>(() => R.services.storeService.BuyStoreItem(shop.GetType().Name, index));
        });
    }

    [Fact]
    public void ChatMessagesSentAreReadBack()
    {
        Online(() =>
        {
            R.chat.SendRoomMessage(ChatController.kWorldRoomId, new ChatMessageBody { Message = "hello world" });
            R.chat.SendPrivateMessage(R.playerUuid, new ChatMessageBody { Message = "note to self" });
            // Frames run so the sent messages come back before the room and private lists are
            // read.
            Frames();

            // Single requires exactly one world-room message: the one just sent.
            var room = R.chat.GetRoomMessages(ChatController.kWorldRoomId).Single();
            Assert.Equal("hello world", room.Body.Message);
            Assert.Equal(R.playerUuid, room.Sender.Uuid);
            Assert.Equal(R.profile.PlayerInfo.Name, room.Sender.Info.Name);
            Assert.Equal("note to self", R.chat.GetPrivateMessages().Single().Body.Message);
        });
    }

    // In this version nothing makes the emulated social network (SocialNetworkFactory has none, and
    // SocialManager reads the emulated friend list only in the editor).
    // The emulated server is the social login: its session start names the player's social account, and its
    // social friends service lists the friends of the balance's EmulatedFriendList to the client's message box.
    [Fact]
    public void TheEmulatedSocialLoginListsItsFriends()
    {
        Online(() =>
        {
            // As ServerSessionController.UpdateServerFriendList asks for them.
            R.server.socialFriendsService.getSocialFriendList(R.session, new SocialFriendFilter
            {
                NetworkType = NetworkProtocol.Server.Social.SocialNetworkType.Facebook,
                Invited = false,
            }).OnSuccess += response => R.messageBox.AddAny(response.NewClientMessages);
            Frames();

            var friends = R.messageBox.GetLatest<SocialFriendsClientMessage>().m.Friends.Friends;
            Assert.Equal(new[] { "Emulated Friend One", "Emulated Friend Two" }, friends.Select(f => f.PlayerInfo.Info.Name));
            Assert.Equal(new[] { "emu_friend_1", "emu_friend_2" }, friends.Select(f => f.SocialUserIds.Single().UserId));

            R.sessionController.UpdateInvitedFriendsCount();
            // The emulated server counts one invited friend.
            Assert.Equal(1, R.profile.SocialFriends.TotalInvitedFriends);
        });
    }

    [Fact]
    public void ARealMoneyPurchaseIsUnpaidAndGrantsNothing()
    {
        Online(() =>
        {
            var item = B.store.hardCurrencyItems.Single();
            // Waits until the in-app store inventory is available before buying.
            Until(() => InAppPurchaseManager.Instance.InventoryStatus == InAppPurchaseManager.AvailableStatus.Available);
            var wallet = R.profile.Wallet.Copy();
            var bought = false;

            PurchaseController.Instance.BuyItem(item, false, () => bought = true);
            Until(() => UnityEngine.Object.FindObjectOfType<WindowYesNo>() != null);
            Assert.False(bought);
            UnityEngine.Object.FindObjectOfType<WindowYesNo>().confirmBtn.onClick.Invoke();
            // The callback has not fired before the confirm button is pressed; the test then waits
            // for it.
            Until(() => bought);

            Assert.Equal(wallet, R.profile.Wallet);
            Assert.Empty(R.messageBox.GetAll<PurchaseClientMessage>());
            // The wallet is unchanged on both the client and the server, and no purchase message
            // arrives.
            Assert.Equal(wallet, ServerProfile().Wallet);
        });
    }
}
