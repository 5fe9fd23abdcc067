using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The windows' flows from the client's start, through their own buttons, on the placeholder prefabs: each runs to its end
// with no exception in the log.
public class WindowFlowTests
{
    static readonly List<string> exceptions = new List<string>();

    static void Online(Action test)
    {
        MainThread.Run(() =>
        {
            var saved = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "window-flow-tests-" + Guid.NewGuid().ToString("N"));
            exceptions.Clear();
            Application.LogCallback handler = (message, stackTrace, type) => { if (type == LogType.Exception) exceptions.Add(message + "\n" + stackTrace); };
            Application.logMessageReceived += handler;
            try
            {
                new GameObject("GameApp").AddComponent<GameApp>();
                Until(() => GameApp.Instance.IsInitialized);
                var second = R.time.TrustedTimeUtc;
                Until(() => R.time.TrustedTimeUtc > second);
                Frames();
                test();
                Assert.Empty(exceptions);
            }
            finally
            {
                Application.logMessageReceived -= handler;
                Loop.Reset();
                Directory.Delete(Application.persistentDataPath, true);
                Application.persistentDataPath = saved;
            }
        });
    }

    static void Until(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) { Loop.Step(); Thread.Sleep(1); }
        Assert.True(done(), string.Join("\n", exceptions));
    }

    static void Frames(int count = 3) { for (int i = 0; i < count; i++) Loop.Step(); }

    // A window's part, as its own code reads it.
    static T F<T>(object target, string name)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }

    static T Live<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.gameObject.activeInHierarchy);
    }

    static List<T> Shown<T>(Component window) where T : Component
    {
        return window.GetComponentsInChildren<T>().ToList();
    }

    static long Money(CurrencyType type) { return R.profile.Wallet[type].Amount; }

    [Fact]
    public void TheAltarsPaidChestAndPackEndInTheReceiptAndAQuestsClaimShowsItsReward()
    {
        Online(() =>
        {
            var altar = (AltarWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Altar);
            Frames();
            var coins = Money(CurrencyType.Coins);
            altar.GetBronzeChest();
            Until(() => Live<ReceiptAltarWindow>() != null, 600);
            Assert.False(UIDisableInput.Instance.IsInputDisabled);
            Assert.True(Money(CurrencyType.Coins) < coins + B.gameSettings.chestShop.bronzeChestPrice.Amount);
            Live<ReceiptAltarWindow>().Close();
            Frames();

            R.services.cheatService.AddCrystals((int)B.gameSettings.chestShop.goldChestPackPrice.Amount);
            var gold = R.profile.ChestShop.GoldChestCount;
            altar.GetGoldPackChest();
            Until(() => Live<ReceiptAltarWindow>() != null, 600);
            Assert.False(UIDisableInput.Instance.IsInputDisabled);
            Assert.True(R.profile.ChestShop.GoldChestCount > gold);
            Assert.NotEmpty(Shown<ItemIconCommon>(Live<ReceiptAltarWindow>()));
            Live<ReceiptAltarWindow>().Close();
            altar.Close();
            Frames();

            // The bronze chest fulfilled the quest to buy one: its claim shows the reward, and the list goes on without it.
            var quests = (QuestWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Quests);
            Frames();
            var row = Shown<QuestControl>(quests).Single(q => q.quest.name == "quest_buy_bronze_chest");
            row.Claim();
            Frames();
            var reward = Live<QuestRewardWindow>();
            Assert.NotNull(reward);
            reward.OnTake();
            Frames();
            Assert.Null(Live<QuestRewardWindow>());
            Assert.DoesNotContain(Shown<QuestControl>(quests), q => q.quest.name == "quest_buy_bronze_chest");
        });
    }

    [Fact]
    public void TheDailyRewardWindowShowsTheDaysRewardAndCloses()
    {
        Online(() =>
        {
            R.services.cheatService.OpenNextCampaignLevel(0);
            Until(() => R.profile.DailyRewards.Enabled);
            var window = (DailyRewardWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.DailyRewards);
            Frames();
            window.GetReward();
            Until(() => !UIDisableInput.Instance.IsInputDisabled, 300);
            Assert.Single(R.profile.DailyRewards.ReceivedRewards);
            Assert.Equal(R.profile.DailyRewards.ReceivedRewards[0].item, F<ItemIconCommon>(F<RewardItemControl>(window, "todayRewardPlate"), "itemIcon").itemInstance.item);
            window.Close();
            Frames();
            Assert.Null(Live<DailyRewardWindow>());
        });
    }
}
