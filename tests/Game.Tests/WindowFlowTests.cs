/*
 * Opens windows through GameGoTo inside Online and presses their handlers the way buttons would.
 * It reads private parts with Part and visible children with Shown, then checks what the player
 * sees after the frames run. Coins and crystals are granted through cheatService before a
 * purchase. Frames or Until separate the steps so each window's reaction has run before the next
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Client;

// The windows' flows from the client's start, through their own buttons, on the placeholder prefabs: each runs to its end
// with no exception in the log.
public class WindowFlowTests
{
    static List<T> Shown<T>(Component window) where T : Component
    {
        // Called without includeInactive, so only active children, the ones a player can see, are
        // returned.
        return window.GetComponentsInChildren<T>().ToList();
    }

    // A pack of ten bronze and one of ten gold chests each end in the receipt with its ten items and input back.
    [Fact]
    public void TheAltarsPacksEndInTheReceiptOfTenItemsWithInputBack()
    {
        Online(() =>
        {
            var altar = (AltarWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Altar);
            Frames();
            R.services.cheatService.AddCoins((int)B.gameSettings.chestShop.bronzeChestPackPrice.Amount);
            // Grants exactly the two pack prices, so both packs are affordable.
            R.services.cheatService.AddCrystals((int)B.gameSettings.chestShop.goldChestPackPrice.Amount);
            var gold = R.profile.ChestShop.GoldChestCount;
            foreach (var buy in new Action[] { altar.GetBronzePackChest, altar.GetGoldPackChest })
            {
                buy();
                Until(() => Live<ReceiptAltarWindow>() != null, 600);
                Assert.False(UIDisableInput.Instance.IsInputDisabled);
                // After each pack's receipt appears, input must be enabled again and the receipt
                // must hold ten icons.
                Assert.Equal(10, Part<List<ItemIconCommon>>(Live<ReceiptAltarWindow>(), "icons").Count);
                Live<ReceiptAltarWindow>().Close();
                Frames();
            }
            // The gold count grows by goldChestPackSize.
            Assert.Equal(gold + B.gameSettings.chestShop.goldChestPackSize, R.profile.ChestShop.GoldChestCount);
        });
    }

    [Fact]
    public void TheDailyRewardWindowShowsTheDaysRewardAndCloses()
    {
        Online(() =>
        {
            R.services.cheatService.OpenNextCampaignLevel(0);
            // Opening the next campaign level is followed by a wait until daily rewards are
            // enabled.
            Until(() => R.profile.DailyRewards.Enabled);
            var window = (DailyRewardWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.DailyRewards);
            Frames();
            window.GetReward();
            Until(() => !UIDisableInput.Instance.IsInputDisabled, 300);
            Assert.Single(R.profile.DailyRewards.ReceivedRewards);
            // After input returns, exactly one reward is received, and its item is the one shown
            // in today's reward plate.
            Assert.Equal(R.profile.DailyRewards.ReceivedRewards[0].item, Part<ItemIconCommon>(Part<RewardItemControl>(window, "todayRewardPlate"), "itemIcon").itemInstance.item);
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
            var plates = Shown<MemberListCardControl>(list).Select(p => Part<Card>(p, "card").name).ToList();
            // The shown plates are compared with every available card, with both lists sorted by
            // name.
            Assert.Equal(B.cardSettings.availableCards.Select(c => c.name).OrderBy(n => n), plates.OrderBy(n => n));
            list.Close();

            // The hero icon, the knight's plate, its first equipment slot and equip button, a sword as material.
            var enchanting = (EnchantingWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Enchanting);
            Frames();
            Part<CardIconButton>(enchanting, "selectedHeroIcon").button.onClick.Invoke();
            Frames();
            var knight = R.profile.Deck.Cards.First(c => c.card.name == "knight");
            // Presses the knight's plate in the selection window.
            Shown<SelectPersPlateControl>(Live<SelectPersWindow>()).First(p => p.cardIconButton.card == knight).OnPressed();
            Frames();
            Part<EnchantingItemButton[]>(Part<EnchantingItemsPanel>(enchanting, "cardEquipmentPanel"), "equipments")[0].OnClick();
            Frames();
            Part<Button>(Live<HeroEquipmentItemWindow>(), "equipButton").onClick.Invoke();
            Frames();
            // The knight now wears its first required equipment item in slot 0.
            Assert.True(knight.IsWearingEquipmentItem(knight.requiredEquipment.items[0], 0));
            Shown<EnchantingItemIconPlate>(enchanting).First(c => Part<ItemInstance>(c, "item").item.name == "short_sword").AddItem();
            enchanting.OnEnchant();
            Frames();
            var helmet = knight.Equipment.First(e => e.Position == 0);
            // Either raised saturation or a higher enhance level on the position-0 item counts as
            // enchanted.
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
            Part<Button>(sword, "button").onClick.Invoke();
            Assert.Equal(sword.itemInstance.item.Caption, Part<Text>(inventory, "caption").text);
            inventory.OnSell();
            Frames();
            // Coins are read once the sell window is open, just before Sell, so the change is
            // exactly the sword's goldPrice.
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
            Part<InputField>(chat, "inputFieldWorld").text = "hello from the arena";
            chat.OnSend();
            Frames(5);
            // Some shown chat row must carry the sent text.
            Assert.Contains(Shown<ChatMessageControl>(chat), row => Part<Text>(row, "message").text == "hello from the arena");
            chat.Close();
            Frames();

            // A building above the player's level answers with a tooltip, which fades and goes.
            Assert.Null(GameGoTo.Instance.GoToTarget(GameGoTo.Target.Church));
            var tooltip = Live<GlobalTextTooltip>();
            Assert.NotEqual("", Part<Text>(tooltip, "textDescription").text);
            var group = tooltip.GetComponent<CanvasGroup>();
            Frames(5);
            Assert.Equal(0f, group.alpha);
            // tooltip == null uses Unity's overloaded equality, which is true once the object is
            // destroyed even though the C# reference is still set.
            Assert.True(tooltip == null);
        });
    }
}
