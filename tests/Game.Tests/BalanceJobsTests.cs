using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Quests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Client;

// The jobs the built-in balance and resources let run, each from the client's start through its screens' own handlers,
// with the shipped data as it is.
public class BalanceJobsTests
{
    static int Amount(string item) { return R.profile.Inventory.ItemAmount(Item.Get(item)); }

    // Presses the inventory's icon of an item, then the window's use button.
    static void Use(InventoryWindow inventory, string item)
    {
        // Empty cells have no item instance and are skipped.
        var icon = inventory.GetComponentsInChildren<ItemIconCommon>().First(i => i.itemInstance != null && i.itemInstance.item.name == item);
        Part<CustomButton>(icon, "button").onClick.Invoke();
        // Use acts on the icon pressed just before, so the press has to come first.
        inventory.OnUse();
        Frames();
    }

    [Fact]
    public void TheInventoryGivesAPotionToAHeroAndCraftsTheHelmetFromItsFragments()
    {
        Online(() =>
        {
            var inventory = (InventoryWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Inventory);
            Frames();
            Use(inventory, "experience_potion");
            var hero = Part<Transform>(Live<AddExperienceWindow>(), "placeForCardInstances").GetComponentsInChildren<MemberListCardControl>().First();
            hero.Button.onClick.Invoke();
            Frames();
            // Using one potion is expected to leave two, and its 100 experience goes to the hero
            // whose plate was pressed.
            Assert.Equal(2, Amount("experience_potion"));
            Assert.Equal(100, R.profile.Deck.GetCard(hero.NetworkId).Exp);
            // The plate shows current over required experience, as in "100/" followed by the
            // required amount.
            Assert.Equal("100/" + R.profile.Deck.GetCard(hero.NetworkId).requiredExperience, Part<Text>(hero, "sliderText").text);
            Live<AddExperienceWindow>().Close();
            Frames();

            // Coins are read before crafting, so the drop equals the helmet's craft price.
            var coins = Money(CurrencyType.Coins);
            Use(inventory, "iron_helmet_fragment");
            Live<CraftPartItemWindow>().Craft();
            Frames();
            // Every fragment goes into the craft. The new helmet joins the starting one, making
            // two.
            Assert.Equal(0, Amount("iron_helmet_fragment"));
            Assert.Equal(2, Amount("iron_helmet"));
            Assert.Equal(coins - Item.Get("iron_helmet").craft.price, Money(CurrencyType.Coins));
        });
    }

    [Fact]
    public void ABronzeChestCompletesTheAchievementAndTheDailyQuestAndBothRewardsAreClaimed()
    {
        Online(() =>
        {
            var altar = (AltarWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Altar);
            Frames();
            altar.GetBronzeChest();
            Until(() => Live<ReceiptAltarWindow>() != null, 600);
            Live<ReceiptAltarWindow>().Close();
            altar.Close();
            Frames();

            // The balance is expected to hold one achievement, and one bronze chest completes it.
            var achievement = R.profile.Quests.Achievements.Single();
            Assert.Equal(QuestState.Completed, achievement.State);
            var crystals = Money(CurrencyType.Crystals);
            // The reward is claimed through the quest service, not a window.
            R.services.questService.ClaimAchievementReward(achievement);
            Assert.Equal(crystals + achievement.achievement.rewards.Single().amount, Money(CurrencyType.Crystals));
            Assert.Equal(QuestState.RewardReceived, R.profile.Quests.Achievements.Single().State);

            var daily = (QuestWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.DailyQuests);
            Frames();
            var coins = Money(CurrencyType.Coins);
            daily.GetComponentsInChildren<QuestControl>().Single(q => q.quest.name == "daily_quest_bronze_chest").Claim();
            Frames();
            Live<QuestRewardWindow>().OnTake();
            Frames();
            Assert.Equal(coins + 100, Money(CurrencyType.Coins));
            // A claimed daily quest leaves the list.
            Assert.DoesNotContain(daily.GetComponentsInChildren<QuestControl>(), q => q.quest.name == "daily_quest_bronze_chest");
        });
    }

    [Fact]
    public void TheSupportWindowListsTheFaq()
    {
        Online(() =>
        {
            var profile = (ProfileWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.TeamInfo);
            Frames();
            profile.OnSupport();
            Frames();
            var questions = Live<SupportWindow>().GetComponentsInChildren<FAQItemPlate>().Select(p => p.Question).Where(q => !string.IsNullOrEmpty(q));
            Assert.Equal(new[] { "How do I get more energy?", "How do I contact the developers?" }, questions);
        });
    }

    [Fact]
    public void TheNewsStartsButtonShowsTheNewsPageWithTheEntrysLink()
    {
        MainThread.Run(() =>
        {
            // This start runs from the "news" entry without the online setup the other tests use.
            Program.starts["news"](new string[0]);
            Frames();
            var window = UnityEngine.Object.FindObjectOfType<NewsWindow>();
            // Only one news button is expected to be visible.
            window.GetComponentsInChildren<NewsButton>().Single(b => b.gameObject.activeSelf).button.onClick.Invoke();
            Assert.Contains("<a href=\"http://news.example/\">", Part<PowerUI.WorldUI>(window, "ui").document.innerHTML);
        });
    }

    [Fact]
    public void TicketsBoughtInTheirWindowAreCounted()
    {
        Online(() =>
        {
            var tickets = R.profile.TicketsCount;
            var crystals = Money(CurrencyType.Crystals);
            // The window that AddTickets opens buys the three tickets. At a ticket price of 10
            // crystals, 30 are spent.
            GameGoTo.Instance.AddTickets(3).BuyTickets();
            Frames();
            Assert.Equal(tickets + 3, R.profile.TicketsCount);
            Assert.Equal(crystals - 3 * B.gameSettings.shops.ticketCurrency.Amount, Money(CurrencyType.Crystals));
        });
    }

    [Fact]
    public void TheCrusadeWindowsResetResetsTheCrusadeOnce()
    {
        Online(() =>
        {
            // The crusade opens at its team level (the game's cheat gives the experience).
            while (R.profile.Level < B.gameSettings.travelUnlockLevel)
                R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
            GameGoTo.Instance.GoToTarget(GameGoTo.Target.Travel);
            Frames();
            var crusade = Live<CrusadeWindow>();
            // Reset first opens a Yes/No window, which is answered here with No.
            crusade.Reset();
            Frames();
            Live<WindowYesNo>().OnNo();
            Frames();
            Assert.Equal(1, R.profile.Multiplayer.Crusade.ResetAttempts);
        });
    }
}
