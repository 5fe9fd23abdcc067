using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Balance;
using UnityEngine;
using Xunit;

// The start windows, the tutorial's battle, a challenge and the options, each from the client's start through its screens.
public class StartJobsTests
{
    static readonly List<string> exceptions = new List<string>();

    static void Online(Action test)
    {
        MainThread.Run(() =>
        {
            var saved = Application.persistentDataPath;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "start-jobs-tests-" + Guid.NewGuid().ToString("N"));
            exceptions.Clear();
            Application.LogCallback handler = (message, stackTrace, type) => { if (type == LogType.Exception) exceptions.Add(message + "\n" + stackTrace); };
            Application.logMessageReceived += handler;
            try
            {
                new GameObject("GameApp").AddComponent<GameApp>();
                Until(() => GameApp.Instance.IsInitialized);
                var second = R.time.TrustedTimeUtc;
                Until(() => R.time.TrustedTimeUtc > second);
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

    static T Live<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.gameObject.activeInHierarchy);
    }

    // The squad window's cards pressed, then its fight button; frames run the battle to its result window.
    static void Fight()
    {
        Loop.Step();
        var squad = Live<SquadSelectWindow>();
        foreach (var card in squad.GetComponentsInChildren<CardIconToggle>())
            if (!card.toggle.gameObject.activeSelf)
                card.button.onClick.Invoke();
        squad.OnSquadSelect();
        Until(() => Live<LevelCompleteWindow>() != null, 6000);
    }

    [Fact]
    public void ATeamLevelUpShowsTheRetentionNoticeThenTheSquadLevelUpWindow()
    {
        Online(() =>
        {
            R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
            // The retention's notice first (from the second team level), then the level-up's window.
            Until(() => Live<Retention2DActionWindow>() != null, 300);
            Live<Retention2DActionWindow>().OnOK();
            Until(() => Live<SquadLevelUpWindow>() != null, 300);
            Assert.Equal("mainMenu", Scene.ActiveSceneName);
        });
    }

    [Fact]
    public void TheFirstTutorialsBattleRunsOnTheMainMenuOnceTheFirstLevelIsWon()
    {
        Online(() =>
        {
            GameGoTo.Instance.GoToLevel(B.gameSettings.map.stages[0].entries[0].normalLevel);
            Loop.Step();
            UnityEngine.Object.FindObjectsOfType<MapObjectView>().First().OnPressed();
            Live<StartBattleWindow>().OnFight();
            Fight();
            Live<LevelCompleteWindow>().Close();
            GameGoTo.Instance.MainMenu();
            Until(() => R.battleController.IsBattleInProgress, 300);
            Assert.Equal("battle", Scene.ActiveSceneName);
            Assert.True(TutorialController.Instance.IsTutorialActive);
            Until(() => !TutorialController.Instance.IsTutorialActive, 6000);
            Assert.Equal("mainMenu", Scene.ActiveSceneName);
            Assert.Equal(NetworkProtocol.Quests.QuestState.Completed, R.profile.Quests.Tutorials.Single().State);
        });
    }

    [Fact]
    public void ATreeOfLifeChallengeIsFoughtFromItsScreenToItsResult()
    {
        Online(() =>
        {
            var attempts = R.profile.Challenges.Attempts("tree_of_life");
            var window = (ChallengeWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.TreeOfLife);
            Loop.Step();
            var slot = ((ChallengeWindow.ChallengeInfo[])typeof(ChallengeWindow).GetField("challenges", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window))[0];
            slot.button.onClick.Invoke();
            Live<SelectDifficultyWindow>().OnSelect(0);
            Live<StartBattleTrialWindow>().OnFight();
            Fight();
            Assert.Null(R.profile.CurrentBattle);
            Assert.Equal(attempts - 1, R.profile.Challenges.Attempts("tree_of_life"));
        });
    }

    [Fact]
    public void TheOptionsWindowSavesThePowerSaveModeAndTellsOfTheRestart()
    {
        Online(() =>
        {
            ((ProfileWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.TeamInfo)).OnOptions();
            Loop.Step();
            Live<ParametersWindow>().SwitchPowerSaveMode(true);
            Loop.Step();
            Assert.True(QualityModes.Instance.IsPowerSaveMode);
            Assert.NotNull(Live<WindowYesNo>());
        });
    }
}
