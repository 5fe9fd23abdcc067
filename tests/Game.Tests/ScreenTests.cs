/*
 * Works the hero, shop, mailbox and inventory windows through their handlers. A wrapper requires
 * the client profile to equal the emulated server's after each test body. Top<T> steps a frame and
 * asserts the current modal's type. That lets each step check both that a window opened and that
 * confirming or closing it went back to the window before. Cheat calls set up coins, experience
 * and items before any window opens. The tests then compare wallet, inventory or stat values taken
 * before and after an action.
 */
using System;
using System.Linq;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Client;

// The hero screen, the shops and the mailbox from the `game` start, through their own buttons; the test player's setup
// (coins, items, levels) goes through the game's cheat service, as its cheat buttons do.
public class ScreenTests
{
    // The emulated server replayed every transaction to the client's profile.
    static void Online(Action test)
    {
        Client.Online(() =>
        {
            test();
            // Compared only once the body has finished, so a mismatch is reported even when every
            // step inside passed.
            Assert.Equal(R.profile, ServerProfile());
        });
    }

    static T Top<T>() where T : ControlModal
    {
        // One frame passes first, so a window opened by the preceding call has become the current
        // modal.
        Frames();
        return Assert.IsType<T>(ControlModal.CurrentModalControl);
    }

    /// <summary>
    /// Looked up anew on every use, so assertions read the knight's current rank, stars and skills
    /// after each action.
    /// </summary>
    static CardInstance Knight { get { return R.profile.Deck.Cards.First(c => c.card.name == "knight"); } }

    // The squad's list, then the knight's plate.
    static HeroWindow OpenKnight()
    {
        GameGoTo.Instance.GoToTarget(GameGoTo.Target.Squad);
        // Five frames let the squad list build its member plates before they are searched.
        Frames(5);
        UnityEngine.Object.FindObjectsOfType<MemberListCardControl>()
            .First(p => p.gameObject.activeInHierarchy && p.GetComponentInChildren<CardIconButton>(true).card == Knight).OnPressed();
        return Top<HeroWindow>();
    }

    [Fact]
    public void TheHeroScreenEquipsTheSixSlotsOfTheHerosRankThenRanksItUp()
    {
        Online(() =>
        {
            // Team experience, card experience and every missing required item come first, so all
            // six slots can be filled. Rank up still stays non-interactable until they are
            // equipped.
            R.services.cheatService.AddExp(3000);
            R.services.cheatService.AddCardExp(Knight.NetworkId, 20000);
            foreach (var item in Knight.requiredEquipment.items.Where(i => !R.profile.Inventory.HasItem(i)))
                R.services.cheatService.AddItem(item.name);
            var hero = OpenKnight();
            Assert.False(Part<Button>(hero, "rankUpButton").interactable);

            var slots = hero.GetComponentsInChildren<EquipmentItemControl>();
            Assert.Equal(6, slots.Length);
            // Each slot opens its item window and equips. The flow must return to the same hero
            // window with that slot in the Equiped state.
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].button.onClick.Invoke();
                var equip = Part<Button>(Top<HeroEquipmentItemWindow>(), "equipButton");
                Assert.True(equip.interactable);
                equip.onClick.Invoke();
                Assert.Same(hero, Top<HeroWindow>());
                Assert.Equal(NetworkProtocol.Inventory.ItemState.Equiped, slots[i].itemState);
            }
            Assert.True(Part<Button>(hero, "rankUpButton").interactable);

            // The old maxHp is kept so the window's before text can be checked against it and its
            // after text against the new value.
            var hp = Knight.statsMain.maxHp;
            hero.OnRankUp();
            var rankUp = Top<HeroRankUpWindow>();
            Assert.Equal(1, Knight.Rarity);
            Assert.Equal(hp.ToString(), Part<Text>(rankUp, "maxHpBefore").text);
            Assert.Equal(Knight.statsMain.maxHp.ToString(), Part<Text>(rankUp, "maxHpAfter").text);
        });
    }

    [Fact]
    public void TheHeroScreenSendsThePlayerForSoulGemsThenEvolvesTheHero()
    {
        Online(() =>
        {
            R.services.cheatService.AddCoins(5000);
            var hero = OpenKnight();
            hero.OnEvolve();
            var gems = Top<HeroSoulgemWindow>();
            // Six presses of the soul gem button; closing returns to the hero window. The 5000
            // coins added earlier pay for the evolution that follows.
            for (int i = 0; i < 6; i++) gems.OnGetSoulGem();
            gems.Close();
            Assert.Same(hero, Top<HeroWindow>());

            var coins = R.profile.Wallet[CurrencyType.Coins].Amount;
            hero.OnEvolve();
            var evolution = Top<HeroEvolutionWindow>();
            // Evolution takes the knight to 2 stars and lowers the coins. The window's strength
            // after text shows the strength at baseStats index 1.
            Assert.Equal(2, Knight.Stars);
            Assert.True(R.profile.Wallet[CurrencyType.Coins].Amount < coins);
            Assert.Equal(Knight.card.baseStats[1].strength.ToString(), Part<Text>(Part<CardStatChangeLine>(evolution, "strength"), "afterText").text);
        });
    }

    [Fact]
    public void TheHeroScreensSkillRowUpgradesASkill()
    {
        Online(() =>
        {
            R.services.cheatService.AddExp(3000);
            R.services.cheatService.AddCardExp(Knight.NetworkId, 20000);
            var hero = OpenKnight();
            var points = R.profile.SkillPoints.Value;
            // Upgrading the first skill row raises skill 0 to level 2 and costs exactly one skill
            // point.
            hero.GetComponentsInChildren<SkillInfoControl>().First().OnUpgrade();
            Frames();
            Assert.Equal(2, Knight.Skills[0].Level);
            Assert.Equal(points - 1, R.profile.SkillPoints.Value);
        });
    }

    [Fact]
    public void AGoodIsBoughtAndTheShopRefreshedInTheCommonAndTheArenaShop()
    {
        Online(() =>
        {
            R.services.cheatService.AddArenaCoins(1000);
            R.services.cheatService.AddCrystals(1000);
            // The same buy-then-refresh steps run for both shops; the arena coins and crystals
            // added above cover their prices.
            foreach (var target in new[] { GameGoTo.Target.CommonShop, GameGoTo.Target.ArenaShop })
            {
                var shop = (ShopWindow)GameGoTo.Instance.GoToTarget(target);
                Frames();
                // Takes the first plate whose price the wallet can cover. The item amount from
                // before the purchase checks a gain of exactly the good's amount.
                var plate = shop.GetComponentsInChildren<ShopItemPlate>().First(p => StoreWindow.CheckHasEnoughCurrency(p.storeItem.price));
                var good = plate.storeItem;
                var owned = R.profile.Inventory.ItemAmount(good.item.item);
                plate.OnPressed();
                Top<BuyInShopWindow>().BuyItem();
                Assert.Same(shop, Top<ShopWindow>());
                Assert.Equal(owned + good.item.amount, R.profile.Inventory.ItemAmount(good.item.item));
                // The bought plate stays listed, at its index, marked purchased.
                Assert.Contains(shop.GetComponentsInChildren<ShopItemPlate>(), p => p.index == plate.index && p.storeItem.purchased);

                // The first good from before the refresh must be gone afterwards, and no good
                // listed after the refresh is purchased.
                var first = shop.GetComponentsInChildren<ShopItemPlate>().First().storeItem;
                shop.OnRefresh();
                Top<RefreshShopWindow>().OnRefreshButton();
                Assert.Same(shop, Top<ShopWindow>());
                Assert.All(shop.GetComponentsInChildren<ShopItemPlate>(), p => Assert.False(p.storeItem.purchased));
                Assert.DoesNotContain(shop.GetComponentsInChildren<ShopItemPlate>(), p => p.storeItem == first);
                shop.Close();
            }
        });
    }

    [Fact]
    public void TheMailboxListsTheWelcomeMailWhoseConfirmGivesItsReward()
    {
        Online(() =>
        {
            var crystals = R.profile.Wallet[CurrencyType.Crystals].Amount;
            var box = (MailBoxWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.MailBox);
            Frames();
            var plates = box.GetComponentsInChildren<MailBoxMessagePlate>();
            Assert.Single(plates);
            plates[0].button.onClick.Invoke();
            // The mail's date text is compared with today's local date in yyyy-MM-dd form.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Part<Text>(Top<MailWindow>(), "date").text);
            Top<MailWindow>().OnConfirm();
            Assert.Same(box, Top<MailBoxWindow>());
            // Confirming removes the plate and the message from the message box, and the crystals
            // go up.
            Assert.Empty(box.GetComponentsInChildren<MailBoxMessagePlate>());
            Assert.Empty(R.messageBox.GetAll<MailClientMessage>());
            Assert.True(R.profile.Wallet[CurrencyType.Crystals].Amount > crystals);
        });
    }

    // A stage entry with no elite level (the balance's first stage) is passed over when the item's levels are looked up.
    [Fact]
    public void AnEquipmentItemsInfoShowsWhereToFindIt()
    {
        Online(() =>
        {
            var inventory = (InventoryWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Inventory);
            // Three frames pass before the inventory's cells are searched for an iron_helmet
            // instance.
            Frames(3);
            var cell = inventory.GetComponentsInChildren<ItemIconCommon>().First(c => c.itemInstance != null && c.itemInstance.item.name == "iron_helmet");
            Part<Button>(cell, "button").onClick.Invoke();
            // OnUse with the helmet's cell selected opens the item info window.
            inventory.OnUse();
            // The first level's table holds it; no other level's does.
            Assert.Single(Top<ItemInfoWindow>().GetComponentsInChildren<WhereToFindItemInfoControl>(), c => Part<bool>(c, "initialized"));
        });
    }
}
