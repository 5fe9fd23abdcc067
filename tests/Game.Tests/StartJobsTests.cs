/*
 * Drives the client through whole screen flows inside Online and checks where each one ends. It
 * covers a level-up window after added experience, the tutorial's battle after the first campaign
 * level is won, a Tree of Life challenge that spends one attempt, and power-save mode switched
 * from the options window. The tests act by calling the windows' own handlers, which they find
 * through Live. Between actions they step frames with Loop.Step or Until so the next window exists
 * before it is used. FightToResult is shared by both battle tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Balance;
using UnityEngine;
using Xunit;
using static Client;

// The start windows, the tutorial's battle, a challenge and the options, each from the client's start through its screens.
public class StartJobsTests
{
    // Frames run the battle to its result window.
    static void FightToResult()
    {
        Fight();
        // The result window's appearance is taken as the battle's end; each caller then closes or
        // inspects that window.
        Until(() => Live<LevelCompleteWindow>() != null, 6000);
    }

    [Fact]
    public void ATeamLevelUpShowsTheSquadLevelUpWindow()
    {
        Online(() =>
        {
            // Adds the experience gameSettings lists for the current level, then expects the squad
            // level-up window while the active scene stays mainMenu.
            R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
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
            // One frame runs after GoToLevel before the map object views are looked up, so the
            // first of them can be pressed to reach the start window.
            UnityEngine.Object.FindObjectsOfType<MapObjectView>().First().OnPressed();
            Live<StartBattleWindow>().OnFight();
            FightToResult();
            Live<LevelCompleteWindow>().Close();
            GameGoTo.Instance.MainMenu();
            // Returning to the main menu after the first win starts the tutorial's battle. The
            // test waits for a battle in progress, then expects the battle scene with the tutorial
            // active, and finally the main menu with the single tutorial quest completed.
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
            // The slots live in a non-public field, so they are read by reflection; the first
            // slot's button is clicked the way a player would click it.
            var slot = ((ChallengeWindow.ChallengeInfo[])typeof(ChallengeWindow).GetField("challenges", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window))[0];
            slot.button.onClick.Invoke();
            Live<SelectDifficultyWindow>().OnSelect(0);
            Live<StartBattleTrialWindow>().OnFight();
            FightToResult();
            Assert.Null(R.profile.CurrentBattle);
            // Attempts are read before the run, so they are checked as a difference: for example,
            // 3 before the fight must leave 2 after it, with no current battle left on the
            // profile.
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
            // The switch is checked twice: once in QualityModes, and once by the yes/no window
            // that appears.
            Assert.NotNull(Live<WindowYesNo>());
        });
    }
}
