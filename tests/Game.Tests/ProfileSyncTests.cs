using System;
using System.Collections.Generic;
using System.Linq;
using Balance;
using NetworkProtocol;
using UnityEngine;
using Xunit;
using static Client;

// The client's profile and the emulated server's stay one: the client replays each transaction as the server will.
public class ProfileSyncTests
{
    // No line of the log tells of a replay that differs or a refused message id.
    static void Online(Action test)
    {
        Client.Online(() =>
        {
            test();
            Assert.DoesNotContain(log, m => m.Contains("validation failed") || m.Contains("id greater"));
        });
    }

    static SquadSelectWindow SquadWindow()
    {
        return UnityEngine.Object.FindObjectsOfType<SquadSelectWindow>().Last();
    }

    static void Press(SquadSelectWindow window, string hero)
    {
        window.GetComponentsInChildren<CardIconToggle>().Single(t => t.card != null && t.card.card.name == hero).button.onClick.Invoke();
    }

    static int Id(string hero)
    {
        return R.profile.Deck.Cards.Single(c => c.card.name == hero).NetworkId;
    }

    [Fact]
    public void AHeroTakenOutOfTheSquadLeavesItAndAnotherComesIn()
    {
        Online(() =>
        {
            // The team level the arena opens at (the game's own cheat service).
            while (R.profile.Level < B.gameSettings.bardelUnlockLevel)
                R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
            var arena = (ArenaWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.LoveHouse);
            Frames();
            arena.OpenSelectPlayerSquadWindow(false);
            Press(SquadWindow(), "priest");
            SquadWindow().OnSquadSelect();
            Assert.Equal(new[] { Id("knight"), Id("archer") }, R.profile.Multiplayer.Arena.CurrentDefendersSquad.OrderBy(id => id));

            arena.OpenSelectPlayerSquadWindow(false);
            Press(SquadWindow(), "archer");
            Press(SquadWindow(), "priest");
            SquadWindow().OnSquadSelect();
            Assert.Equal(new[] { Id("knight"), Id("priest") }, R.profile.Multiplayer.Arena.CurrentDefendersSquad.OrderBy(id => id));
            Assert.Equal(R.profile.Multiplayer.Arena.CurrentDefendersSquad, ServerProfile().Multiplayer.Arena.CurrentDefendersSquad);
        });
    }

    [Fact]
    public void AfterASquadWindowAndABattleTheServersProfileIsTheClients()
    {
        Online(() =>
        {
            GameGoTo.Instance.GoToLevel(B.gameSettings.map.stages[0].entries[0].normalLevel);
            Frames();
            UnityEngine.Object.FindObjectsOfType<MapObjectView>().First().OnPressed();
            UnityEngine.Object.FindObjectOfType<StartBattleWindow>().OnFight();
            Frames();
            foreach (var hero in new[] { "knight", "archer", "priest" })
                Press(SquadWindow(), hero);
            SquadWindow().OnSquadSelect();
            Until(() => UnityEngine.Object.FindObjectOfType<LevelCompleteWindow>() != null, 6000);
            // The next trusted second's refresh (daily rewards open after this level), made in the frame after it turns, comes before the two are read.
            var second = R.time.TrustedTimeUtc;
            Until(() => R.time.TrustedTimeUtc > second);
            Frames();

            Assert.Equal(3, R.profile.Campaign.LastBattleSquad.Count);
            Assert.True(R.profile.GetCampaignLevel(0, 0, NetworkProtocol.Campaign.Mode.Normal).Stars > 0);
            Assert.Equal(R.profile, ServerProfile());
        });
    }
}
