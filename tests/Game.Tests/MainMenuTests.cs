/*
 * Drives the main menu inside Client.Online. Each window is opened from its handler, checked as
 * the current modal and closed again. The wallet's texts are compared with the profile's values.
 */
using System;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using UnityEngine.UI;
using Xunit;
using static Client;

// The main menu's top panel and the store's VIP page from the `game` start, through their own buttons; the daily
// rewards are turned on by a won first level, given through the game's cheat service as its cheat buttons do.
public class MainMenuTests
{
    /// <summary>
    /// Presses, waits frames, requires the current modal to be exactly T, closes it and waits
    /// again, so the close has taken effect before the next button is pressed.
    /// </summary>
    static void Opens<T>(Action button) where T : ControlModal
    {
        button();
        Frames();
        Assert.IsType<T>(ControlModal.CurrentModalControl).Close();
        Frames();
    }

    [Fact]
    public void TheTopPanelsButtonsOpenTheirWindowsAndItsWalletShowsTheProfile()
    {
        Online(() =>
        {
            Assert.Equal("mainMenu", Scene.ActiveSceneName);
            var panel = Live<GamePanelMenu>();
            Opens<MailBoxWindow>(panel.OnMailBox);
            Opens<QuestWindow>(panel.OnQuests);
            Opens<InventoryWindow>(panel.OnInventory);
            Opens<ChatWindow>(panel.OnChat);
            // The daily button opens the same QuestWindow type as the quests button.
            Opens<QuestWindow>(panel.OnDaily);
            Opens<ProfileWindow>(panel.OnTeamInfo);

            var wallet = Live<CurrencyEnergyPanel>();
            Assert.Equal(Money(CurrencyType.Coins).ToString(), Part<CurrencyView>(wallet, "money").money.text);
            Assert.Equal(Money(CurrencyType.Crystals).ToString(), Part<CurrencyView>(wallet, "money").crystals.text);
            Assert.Equal(R.profile.Energy.Value + "/" + R.profile.Energy.MaxEnergy, Part<Text>(wallet, "energy").text);
            Opens<BuyEnergyWindow>(wallet.OnAddEnegry);

            var actions = Live<ActionLayout>();
            // The daily rewards button starts hidden. After the cheat opens the next campaign
            // level, Until steps frames until the button becomes active, rather than checking at
            // once.
            Assert.False(Part<CustomButton>(actions, "dailyRewardsButton").gameObject.activeSelf);
            R.services.cheatService.OpenNextCampaignLevel((int)Mode.Normal);
            Until(() => Part<CustomButton>(actions, "dailyRewardsButton").gameObject.activeSelf);
            Opens<DailyRewardWindow>(actions.OnDailyRewardsButton);
        });
    }

    [Fact]
    public void TheStoresVipPageListsTheBenefitsOfItsStatus()
    {
        Online(() =>
        {
            Live<CurrencyEnergyPanel>().OnAddCrystals();
            Frames();
            var store = Live<StoreWindow>();
            store.OnBenefits(1);
            Frames();

            // Gathers every Text under the parent of benefitLine; the free-tickets line for VIP
            // status 1 must be one of them.
            var line = Part<UnityEngine.GameObject>(store, "benefitLine");
            var lines = line.transform.parent.GetComponentsInChildren<Text>().Select(t => t.text).ToList();
            Assert.Contains(LC.T("vip_free_tickets", B.gameSettings.vip[1].freeTickets), lines);
        });
    }
}
