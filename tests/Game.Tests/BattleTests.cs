using System.Linq;
using Balance;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static int lastId;

    // The shipped balance, joined as AutoTestApplication joins it.
    static void JoinBalance()
    {
        var app = new GameObject("app");
        app.AddComponent<BalanceAccessor>();
        app.AddComponent<GameBalanceSingletones>();
    }

    static Deck Squad(int level, params string[] cards)
    {
        var deck = new Deck();
        foreach (var card in cards)
            deck.AddCard(new CardInstance(++lastId, Card.Get(card), level));
        return deck;
    }

    static BattleInfo TestBattle(Deck player, Deck enemy, int seed)
    {
        return new BattleInfo
        {
            Type = BattleType.kTest,
            Source = new TestBattle { PlayerDeck = player, EnemyDeck = enemy, HpRegenerationCoeff = 1 },
            Context = new TestBattleContext { PlayerDeck = player.Copy(), EnemyDeck = enemy.Copy(), RandomSeed = seed },
        };
    }

    static BattleResult Play(BattleInfo info)
    {
        var sim = new BattleSimulator();
        sim.SetupHandlers();
        sim.SetupBattleSimContext(info.Copy());
        while (!sim.SimContext.IsBattleCompleted)
            sim.Tick(BattleSimulator.kDeltaTick);
        return sim.GetBattleResult();
    }

    [Fact]
    public void AnArenaBattleOfShippedCardsRunsToAResultAndReplaysTheSame()
    {
        MainThread.Run(() =>
        {
            JoinBalance();
            var player = new HeroBalanceAutoTest.WinRateSquad { deck = Squad(10, "knight", "archer", "priest") };
            var rival = new HeroBalanceAutoTest.WinRateSquad { deck = Squad(10, "berserker", "mage", "rogue") };
            var auto = new ArenaAutoComplete(player, rival, 7);
            var result = auto.GetResults();
            Assert.Contains(result.result, new[] { BattleResultCode.kWin, BattleResultCode.kLose });
            Assert.True(result.leftDamage > 0 && result.rightDamage > 0);

            var replay = ArenaAutoComplete.PerformAutoBattle(auto.GetBattleInfo);
            Assert.Equal(result.result, replay.ResultCode);
            Assert.Equal(replay, ArenaAutoComplete.PerformAutoBattle(auto.GetBattleInfo));
        });
    }

    [Fact]
    public void ACrusadeOfEmulatedDecksFightsItsRivalsInTurnUntilTheSquadFallsOrAllArePassed()
    {
        MainThread.Run(() =>
        {
            JoinBalance();
            var test = new NetworkProtocol.EmulatedAutoTestService().getCrusadeAutoTest(1);
            var result = new CrusadeAutoComplete(test.Decks, test.Rivals, false).GetResults();
            Assert.Equal(Enumerable.Range(0, result.wave), result.waves.Select(w => w.index));
            Assert.True(result.wave == test.Rivals.Count || test.Rivals[result.wave].BattleDeck.States.Exists(s => s.Hp > 0));
        });
    }

    [Fact]
    public void ATestBattleReplaysTheSameFromItsSeedAndAnotherSeedPlaysOtherwise()
    {
        MainThread.Run(() =>
        {
            JoinBalance();
            var player = Squad(10, "knight", "archer", "priest");
            var enemy = Squad(10, "berserker", "mage", "rogue");
            var result = Play(TestBattle(player, enemy, 3));
            Assert.Contains(result.ResultCode, new[] { BattleResultCode.kWin, BattleResultCode.kLose });
            Assert.Equal(result, Play(TestBattle(player, enemy, 3)));
            Assert.NotEqual(result, Play(TestBattle(player, enemy, 4)));
        });
    }

    [Fact]
    public void TheLastDeathOnASideDecidesTheBattleAndTheClockEndsItLost()
    {
        MainThread.Run(() =>
        {
            JoinBalance();
            var won = Play(TestBattle(Squad(20, "knight", "archer"), Squad(1, "rogue"), 1));
            Assert.Equal(BattleResultCode.kWin, won.ResultCode);
            Assert.Equal(0, won.AllCardStates.Last().Hp);

            var lost = Play(TestBattle(Squad(1, "rogue"), Squad(20, "knight", "archer"), 1));
            Assert.Equal(BattleResultCode.kLose, lost.ResultCode);
            Assert.Equal(0, lost.AllCardStates.First().Hp);

            B.battleSettings.fightTimeSec = 2;
            var timedOut = Play(TestBattle(Squad(10, "knight"), Squad(10, "priest"), 1));
            Assert.Equal(BattleResultCode.kLose, timedOut.ResultCode);
            Assert.All(timedOut.AllCardStates, s => Assert.True(s.Hp > 0));
        });
    }

    static double[] Draws(StateRandom random, int count)
    {
        return Enumerable.Range(0, count).Select(i => random.Next(1000) + random.NextDouble()).ToArray();
    }

    [Fact]
    public void TheBattleRandomReplaysFromItsSeedAndSkipsTheDrawsItIsGiven()
    {
        var first = Draws(new StateRandom(5, 0), 10);
        Assert.Equal(first, Draws(new StateRandom(5, 0), 10));
        Assert.NotEqual(first, Draws(new StateRandom(6, 0), 10));

        var resumed = new StateRandom(5, 8);
        Assert.Equal(first.Skip(4), Draws(resumed, 6));
        Assert.Equal(20, resumed.NumberOfInvokes);
    }

    [Fact]
    public void ArmourCutsDamageByTheBalanceFormula()
    {
        MainThread.Run(() =>
        {
            JoinBalance();
            var armor = B.cardSettings.armorFormula;
            Assert.Equal(0.5, armor.Get(100, 10, 10), 9);
            Assert.Equal(0.8, armor.Get(25, 1, 30), 9);
            Assert.Equal(1.0, armor.Get(-20, 10, 10), 9);
        });
    }
}
