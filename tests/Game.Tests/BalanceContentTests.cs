using System;
using System.Linq;
using Balance;
using NetworkProtocol.Campaign;
using UnityEngine.UI;
using Xunit;
using static Client;

// What the built-in balance holds for the client's jobs (the challenges, recipes, the campaign and its elite levels),
// each from the client's start through its screens' own handlers, with the shipped data as it is.
public class BalanceContentTests
{
    /// <summary>
    /// Adds, on each pass, the experience the balance's table gives for the profile's current
    /// level, until the level is reached. A profile already at or above the level is left as it is.
    /// </summary>
    static void RaiseLevel(int level)
    {
        while (R.profile.Level < level)
            R.services.cheatService.AddExp(B.gameSettings.teamExpByLevel.GetExperience(R.profile.Level));
    }

    // The start window's fight, the squad's heroes, frames to the result window, which is closed.
    static void FightToResult(Action onFight)
    {
        onFight();
        Fight();
        // The result window opens only once the battle has played out, so this waits for it
        // instead of running a fixed number of frames.
        Until(() => Live<LevelCompleteWindow>() != null, 8000);
        Live<LevelCompleteWindow>().Close();
        Frames();
    }

    // The level's marker on the stage map, pressed.
    static void FightLevel(int index)
    {
        // Opening the map at this entry's normal level builds the stage whose markers are pressed
        // next.
        GameGoTo.Instance.GoToLevel(B.gameSettings.map.stages[0].entries[index].normalLevel);
        Frames();
        Part<MapObjectView[]>(Live<global::Stage>(), "levels")[index].OnPressed();
        // Markers count from 0 and captions from 1, so index 0 gives "Level 1" and index 2 gives
        // "Level 3".
        Assert.Equal("Level " + (index + 1), Part<Text>(Live<StartBattleWindow>(), "caption").text);
        FightToResult(Live<StartBattleWindow>().OnFight);
    }

    // The squad's list, then the knight's plate.
    static HeroWindow OpenKnight()
    {
        var knight = R.profile.Deck.Cards.First(c => c.card.name == "knight");
        GameGoTo.Instance.GoToTarget(GameGoTo.Target.Squad);
        Frames(5);
        // Only active plates count, since the list can hold hidden ones. The icon is looked up
        // with inactive children included.
        UnityEngine.Object.FindObjectsOfType<MemberListCardControl>().First(p => p.gameObject.activeInHierarchy && p.GetComponentInChildren<CardIconButton>(true).card == knight).OnPressed();
        Frames();
        return Live<HeroWindow>();
    }

    // Each challenge's window, its first challenge, its first difficulty, fought to its result window.
    [Fact]
    public void TheChurchAndTheEggsOfFateEachFightAChallengeLevelToItsResult()
    {
        Online(() =>
        {
            // The higher of the two unlock levels opens both windows, so one raise serves the
            // whole loop.
            RaiseLevel(Math.Max(B.gameSettings.churchUnlockLevel, B.gameSettings.eggesUnlockLevel));
            foreach (var type in new[] { Challenge.Type.Church, Challenge.Type.EggsOfFate })
            {
                var challenge = B.gameSettings.challenges.Single(c => c.type == type);
                var window = (ChallengeWindow)GameGoTo.Instance.GoToTarget(type == Challenge.Type.Church ? GameGoTo.Target.Church : GameGoTo.Target.EggsOfFate);
                Frames();
                Part<ChallengeWindow.ChallengeInfo[]>(window, "challenges")[0].button.onClick.Invoke();
                Live<SelectDifficultyWindow>().OnSelect(0);
                Live<StartBattleTrialWindow>().OnFight();
                Fight();
                // The Eggs of Fate end in their own result window, so either window ends the wait.
                Until(() => Live<LevelCompleteWindow>() != null || Live<LevelEggsCompleteWindow>() != null, 8000);
                // One fight takes one attempt. A challenge allowing 3 is left with 2.
                Assert.Equal(challenge.maxAttemps - 1, R.profile.Challenges.Attempts(challenge.name));
                // Whichever result window is on top is closed, so the next pass starts from the
                // map.
                ControlModal.CurrentModalControl.Close();
                Frames();
            }
            // The profile is expected to hold exactly one of the church's first-level reward item,
            // which is taken from the balance's single reward entry.
            Assert.Equal(1, R.profile.Inventory.ItemAmount(B.gameSettings.challenges.Single(c => c.type == Challenge.Type.Church).levels[0].rewardTable.rewards.Single().item.item));
        });
    }

    [Fact]
    public void TheHeroSlotsFindButtonOpensTheFormulaWindowForEveryEquipmentItem()
    {
        Online(() =>
        {
            var slots = OpenKnight().GetComponentsInChildren<EquipmentItemControl>();
            // The knight's hero window is expected to show six equipment slots.
            Assert.Equal(6, slots.Length);
            foreach (var slot in slots)
            {
                slot.button.onClick.Invoke();
                Frames();
                var item = Live<HeroEquipmentItemWindow>();
                Part<Button>(item, "findButton").onClick.Invoke();
                Frames();
                var formula = Live<HeroEquipmentFormulaWindow>();
                Assert.Equal(Part<Balance.EquipmentItem>(item, "item").Caption, Part<Text>(formula, "caption").text);
                // The windows close in the order they opened, so each slot is pressed from the
                // hero window again.
                formula.Close();
                item.Close();
                Frames();
            }
        });
    }

    [Fact]
    public void TheCampaignsSecondAndThirdLevelsAreWonInTurnWithWhatTheFirstAndTheStartingInventoryGive()
    {
        Online(() =>
        {
            // Winning the first level opens the second. The helmet is equipped before the next two
            // fights.
            FightLevel(0);
            // The starting helmet on the knight, from its hero window's slot.
            OpenKnight().GetComponentsInChildren<EquipmentItemControl>()[0].button.onClick.Invoke();
            Frames();
            Part<Button>(Live<HeroEquipmentItemWindow>(), "equipButton").onClick.Invoke();
            Frames();

            FightLevel(1);
            // Any stars mark the level as won.
            Assert.True(R.profile.GetCampaignLevel(0, 1, Mode.Normal).Stars > 0);
            FightLevel(2);
            Assert.True(R.profile.GetCampaignLevel(0, 2, Mode.Normal).Stars > 0);
        });
    }

    [Fact]
    public void TheEliteModeShowsItsLevelOnceUnlockedAndItIsFought()
    {
        Online(() =>
        {
            var stage = B.gameSettings.map.stages[0];
            FightLevel(0);
            GameGoTo.Instance.GoToLevel(stage.entries[0].normalLevel);
            Frames();
            var map = Live<Map>();
            // Below the elite unlock level the switch does not take, and the elite button stays
            // pressable.
            map.OnSwitchMode((int)Mode.Elite);
            Assert.True(Part<Button>(map, "elite").interactable);

            // At its team level the elite mode shows the first entry's level open, and the marker fights it.
            RaiseLevel(stage.GetUnlockLevel(Mode.Elite));
            map.OnSwitchMode((int)Mode.Elite);
            Frames();
            // Once the switch takes, the elite button goes inactive because it marks the current
            // mode.
            Assert.False(Part<Button>(map, "elite").interactable);
            var marker = Part<MapObjectView[]>(Live<global::Stage>(), "levels")[0];
            Assert.True(Part<StageLevel>(marker, "level").Available);
            // The soul gems are counted before the fight, so the reward shows up as a rise.
            var gems = R.profile.Inventory.ItemAmount(stage.entries[0].eliteLevel.soulGem);
            marker.OnPressed();
            Assert.Equal("A lone berserker holds the road out of the village.", Part<Text>(Live<StartBattleWindow>(), "description").text);
            FightToResult(Live<StartBattleWindow>().OnFight);
            Assert.True(R.profile.GetCampaignLevel(0, 0, Mode.Elite).Stars > 0);
            Assert.True(R.profile.Inventory.ItemAmount(stage.entries[0].eliteLevel.soulGem) > gems);
        });
    }
}
