/*
 * Opens the altar, the crystal store and the Tree of Life difficulty window in turn. For each,
 * AssertInWords checks that no Text starts with the missing-key prefix, and then one named Text,
 * read with Part, must contain a value taken from the settings or the profile.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Client;

// The texts the windows format from the shipped English.txt: no key shows as #key# and the values the calls pass stay in.
public class TextsTests
{
    static void AssertInWords(Component window)
    {
        // Passing true includes inactive children, so texts on hidden panels are checked too; null
        // texts are passed over.
        Assert.DoesNotContain(window.GetComponentsInChildren<Text>(true), t => t.text != null && t.text.StartsWith(Language.keyMissingPrefix));
    }

    [Fact]
    public void TheAltarStoreAndChallengeLevelWindowsShowTheirCountsAndPricesInWords()
    {
        Online(() =>
        {
            var altar = (AltarWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.Altar);
            Frames();
            AssertInWords(altar);
            Assert.Contains(B.gameSettings.chestShop.goldChestPackSize.ToString(), Part<Text>(altar, "buttonGetGoldPackText").text);
            Assert.Contains("/" + B.gameSettings.chestShop.maxBronzeChestsConsumption, Part<Text>(altar, "bronzeTimerOrChancesText").text);
            altar.Close();
            Frames();

            var store = (StoreWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.AddCrystals);
            Frames();
            AssertInWords(store);
            Assert.Contains(R.profile.VipStatus.Status.ToString(), Part<Text>(store, "vipStatus").text);
            store.Close();
            Frames();

            var challenges = (ChallengeWindow)GameGoTo.Instance.GoToTarget(GameGoTo.Target.TreeOfLife);
            Loop.Step();
            Part<ChallengeWindow.ChallengeInfo[]>(challenges, "challenges")[0].button.onClick.Invoke();
            Frames();
            AssertInWords(Live<SelectDifficultyWindow>());
            // The chances text must contain the profile's current tree_of_life attempt count.
            Assert.Contains(R.profile.Challenges.Attempts("tree_of_life").ToString(), Part<Text>(Live<SelectDifficultyWindow>(), "chances").text);
        });
    }
}
