using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using UnityEngine;
using Xunit;
using static Client;

// Each battle of the client started from its screen as the player does: the scene the game loads holds its scripts,
// the windows' buttons open the squad window and start the battle, frames run it to its result window.
public class BattleScreensTests
{
    static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(); }

    // The level's start window, from its marker on the campaign map.
    static StartBattleWindow OpenFirstLevel()
    {
        GameGoTo.Instance.GoToLevel(B.gameSettings.map.stages[0].entries[0].normalLevel);
        Loop.Step();
        Assert.Equal("map", Scene.ActiveSceneName);
        UnityEngine.Object.FindObjectsOfType<MapObjectView>().First().OnPressed();
        return Find<StartBattleWindow>();
    }

    static void RaiseLevel(int level)
    {
        while (R.profile.Level < level)
            R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
    }

    [Fact]
    public void ACampaignLevelsFightIsPlayedToItsEndItsResultAppliedAndTheCompleteWindowRestartsIt()
    {
        Online(() =>
        {
            var energy = R.profile.Energy.Value;
            var coins = R.profile.Wallet[CurrencyType.Coins].Amount;
            OpenFirstLevel().OnFight();
            Fight();
            Until(() => Find<LevelCompleteWindow>() != null, 6000);

            Assert.Equal("battle", Scene.ActiveSceneName);
            Assert.Equal(energy - B.gameSettings.map.stages[0].GetEnergyTotalPrice(Mode.Normal), R.profile.Energy.Value);
            Assert.True(R.profile.Experience > 0);
            Assert.True(R.profile.Wallet[CurrencyType.Coins].Amount > coins);
            Assert.True(R.profile.GetCampaignLevel(0, 0, Mode.Normal).Stars > 0);
            Assert.True(R.profile.GetCampaignLevel(0, 1, Mode.Normal).Available);

            Find<LevelCompleteWindow>().OnReplay();
            Loop.Step();
            Assert.Equal("map", Scene.ActiveSceneName);
            Assert.NotNull(Find<StartBattleWindow>());
        });
    }

    [Fact]
    public void ATicketBattleOnAWonLevelTakesATicketAndGivesTheRewards()
    {
        Online(() =>
        {
            R.services.cheatService.OpenNextCampaignLevel((int)Mode.Normal);
            var tickets = R.profile.TicketsCount;
            var coins = R.profile.Wallet[CurrencyType.Coins].Amount;
            OpenFirstLevel().OnAutoBattle(1);
            Until(() => Find<LevelCompleteByTripsWindow>() != null);

            Assert.Equal(tickets - 1, R.profile.TicketsCount);
            Assert.True(R.profile.Wallet[CurrencyType.Coins].Amount > coins);
            Assert.True(R.profile.Experience > 0);
        });
    }

    [Fact]
    public void ACrusadeRivalsBattleIsPlayedToItsResultWindow()
    {
        Online(() =>
        {
            RaiseLevel(B.gameSettings.travelUnlockLevel);
            GameGoTo.Instance.GoToTarget(GameGoTo.Target.Travel);
            Until(() => R.profile.Multiplayer.Crusade.Rivals.Count > 0);
            Loop.Step();
            Find<CrusadeWindow>().GetComponentsInChildren<CrusadeRivalControl>()[0].OnPressed();
            Find<CrusadeRivalPlate>().OnFight();
            Fight();
            Until(() => Find<LevelCompleteWindow>() != null, 6000);

            // The result applied: the battle done, the heroes' states kept for the next rival.
            Assert.Null(R.profile.CurrentBattle);
            Assert.NotEmpty(R.profile.Multiplayer.Crusade.PlayerCardStates);
        });
    }

    [Fact]
    public void AnArenaFightIsPlayedToItsResultWindow()
    {
        Online(() =>
        {
            RaiseLevel(B.gameSettings.bardelUnlockLevel);
            var attempts = R.profile.Multiplayer.Arena.AttemptsLeft;
            var arena = (ArenaWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.LoveHouse);
            Until(() => arena.GetComponentsInChildren<ArenaRivalPlate>().Length > 0);
            Part<UnityEngine.UI.Button>(arena.GetComponentsInChildren<ArenaRivalPlate>()[0], "fightButton").onClick.Invoke();
            Fight();
            Until(() => Find<LevelArenaCompleteWindow>() != null, 6000);

            Assert.NotNull(R.profile.CurrentBattle.Result);
            Assert.Equal(attempts - 1, R.profile.Multiplayer.Arena.AttemptsLeft);
        });
    }
}
