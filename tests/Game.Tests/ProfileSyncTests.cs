using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Balance;
using NetworkProtocol;
using UnityEngine;
using Xunit;

// The client's profile and the emulated server's stay one: the client replays each transaction as the server will.
public class ProfileSyncTests
{
    readonly List<string> log = new List<string>();

    // The client started as the player does; no line of the log tells of a replay that differs or a refused message id.
    void Online(Action test)
    {
        MainThread.Run(() =>
        {
            var saved = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "profile-sync-" + Guid.NewGuid().ToString("N"));
            Application.LogCallback handler = (message, stackTrace, type) => log.Add(message);
            Application.logMessageReceived += handler;
            try
            {
                new GameObject("GameApp").AddComponent<GameApp>();
                Until(() => GameApp.Instance.IsInitialized);
                // A trusted second on, the time-based managers make their first refresh (a transaction of its own).
                var second = R.time.TrustedTimeUtc;
                Until(() => R.time.TrustedTimeUtc > second);
                test();
                Assert.DoesNotContain(log, m => m.Contains("validation failed") || m.Contains("id greater"));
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
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            Loop.Step();
            Thread.Sleep(1);
        }
        Assert.True(done());
    }

    static void Frames(int count = 3)
    {
        for (int i = 0; i < count; i++) Loop.Step();
    }

    static PlayerProfile ServerProfile()
    {
        R.sessionController.Sync();
        Frames();
        var call = R.server.playerSessionService.loadProfile(R.session.SessionId);
        Frames();
        return call.Result.ProfileState.Profile;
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

            Assert.Equal(3, R.profile.Campaign.LastBattleSquad.Count);
            Assert.True(R.profile.GetCampaignLevel(0, 0, NetworkProtocol.Campaign.Mode.Normal).Stars > 0);
            Assert.Equal(R.profile, ServerProfile());
        });
    }
}
