using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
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
                Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));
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
    public void TheAltarsGoldPackEndsInTheReceiptWithInputBack()
    {
        Online(() =>
        {
            var altar = (AltarWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Altar);
            Frames();
            R.services.cheatService.AddCrystals((int)B.gameSettings.chestShop.goldChestPackPrice.Amount);
            var gold = R.profile.ChestShop.GoldChestCount;
            altar.GetGoldPackChest();
            Until(() => Live<ReceiptAltarWindow>() != null, 600);
            Assert.False(UIDisableInput.Instance.IsInputDisabled);
            Assert.Equal(gold + B.gameSettings.chestShop.goldChestPackSize, R.profile.ChestShop.GoldChestCount);
            Assert.NotEmpty(Shown<ItemIconCommon>(Live<ReceiptAltarWindow>()));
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

    [Fact]
    public void TheHeroListShowsEveryHeroAndTheEnchantingScreenEquipsAndEnchantsAHerosItem()
    {
        Online(() =>
        {
            var list = (MemberListWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Squad);
            Frames(5);
            var plates = Shown<MemberListCardControl>(list).Select(p => F<Card>(p, "card").name).ToList();
            Assert.Equal(B.cardSettings.availableCards.Select(c => c.name).OrderBy(n => n), plates.OrderBy(n => n));
            list.Close();

            // The hero icon, the knight's plate, its first equipment slot and equip button, a sword as material.
            var enchanting = (EnchantingWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Enchanting);
            Frames();
            F<CardIconButton>(enchanting, "selectedHeroIcon").button.onClick.Invoke();
            Frames();
            var knight = R.profile.Deck.Cards.First(c => c.card.name == "knight");
            Shown<SelectPersPlateControl>(Live<SelectPersWindow>()).First(p => p.cardIconButton.card == knight).OnPressed();
            Frames();
            F<EnchantingItemButton[]>(F<EnchantingItemsPanel>(enchanting, "cardEquipmentPanel"), "equipments")[0].OnClick();
            Frames();
            F<Button>(Live<HeroEquipmentItemWindow>(), "equipButton").onClick.Invoke();
            Frames();
            Assert.True(knight.IsWearingEquipmentItem(knight.requiredEquipment.items[0], 0));
            Shown<EnchantingItemIconPlate>(enchanting).First(c => F<ItemInstance>(c, "item").item.name == "short_sword").AddItem();
            enchanting.OnEnchant();
            Frames();
            var helmet = knight.Equipment.First(e => e.Position == 0);
            Assert.True(helmet.Saturation > 0 || helmet.EnhanceLevel > 0);
        });
    }

    [Fact]
    public void TheInventorySelectsAndSellsAnItem()
    {
        Online(() =>
        {
            var inventory = (InventoryWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Inventory);
            Frames(3);
            var sword = Shown<ItemIconCommon>(inventory).First(c => c.itemInstance != null && c.itemInstance.item.name == "short_sword");
            F<Button>(sword, "button").onClick.Invoke();
            Assert.Equal(sword.itemInstance.item.Caption, F<Text>(inventory, "caption").text);
            inventory.OnSell();
            Frames();
            var coins = Money(CurrencyType.Coins);
            var price = sword.itemInstance.item.goldPrice;
            Live<SellItemWindow>().Sell();
            Frames();
            Assert.Equal(coins + price, Money(CurrencyType.Coins));
        });
    }

    [Fact]
    public void TheChatShowsASentMessagesRowAndATooltipFades()
    {
        Online(() =>
        {
            var chat = (ChatWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Chat);
            Frames(5);
            F<InputField>(chat, "inputFieldWorld").text = "hello from the arena";
            chat.OnSend();
            Frames(5);
            Assert.Contains(Shown<ChatMessageControl>(chat), row => F<Text>(row, "message").text == "hello from the arena");
            chat.Close();
            Frames();

            // A building above the player's level answers with a tooltip, which fades and goes.
            Assert.Null(GameGoTo.Instance.GoToTarget(GameGoTo.Target.Church));
            var tooltip = Live<GlobalTextTooltip>();
            Assert.NotEqual("", F<Text>(tooltip, "textDescription").text);
            var group = tooltip.GetComponent<CanvasGroup>();
            Frames(5);
            Assert.Equal(0f, group.alpha);
            Assert.True(tooltip == null);
        });
    }
}
