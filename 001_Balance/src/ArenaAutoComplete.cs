/*
 * Runs one arena battle between two decks without a player and reports how much damage each card
 * dealt, plus the battle's result code. Both constructors store the decks and seed, then Init
 * builds a BattleInfo whose context holds copies of both decks. GetResults simulates on its first
 * call and caches the Result, so later calls return that same object without running the battle
 * again. PerformAutoBattle ticks a BattleSimulator until the battle completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ArenaAutoComplete
{
    public class Result {
        public List<KeyValuePair<Balance.Card, int>> left;
        public List<KeyValuePair<Balance.Card, int>> right;
        /// <summary>
        /// Builds a new list on each access, with left-side entries first and right-side entries
        /// after them.
        /// </summary>
        public List<KeyValuePair<Balance.Card, int>> damage {
            get {
                List<KeyValuePair<Balance.Card, int>> result = new List<KeyValuePair<Balance.Card, int>>();
                result.AddRange(left);
                result.AddRange(right);
                return result;
            }
        }
        public double leftDamage {
            get {
                return left.Sum(x => x.Value);
            }
        }
        public double rightDamage {
            get {
                return right.Sum(x => x.Value);
            }
        }
        public NetworkProtocol.Battle.BattleResultCode result;
    }

    /// <summary>
    /// Set only by the seeded squad constructor; stays null when the object is built from bare
    /// decks.
    /// </summary>
    public HeroBalanceAutoTest.WinRateSquad playerSquad { get; private set; }
    public HeroBalanceAutoTest.WinRateSquad rivalSquad { get; private set; }
	public NetworkProtocol.Cards.Deck player { get; private set; }
    public NetworkProtocol.Cards.Deck rival { get; private set; }
    public int seed { get; private set; }
    public bool failed = false;

    Result result;
    NetworkProtocol.Battle.BattleInfo battleInfo;
    public ArenaAutoComplete(NetworkProtocol.Cards.Deck player, NetworkProtocol.Cards.Deck rival)
    {
        this.player = player;
        this.rival = rival;
		// Unity's integer Range excludes the upper bound, so the seed falls in 0..99999, and two
		// objects built from the same decks can play out differently.
		seed = UnityEngine.Random.Range (0, 100000);
        Init();
    }
    
    public ArenaAutoComplete(HeroBalanceAutoTest.WinRateSquad player, HeroBalanceAutoTest.WinRateSquad rival, int seed)
    {
        this.player = player.deck;
        this.rival = rival.deck;
        this.seed = seed;
        playerSquad = player;
        rivalSquad = rival;
        Init();
    }
    void Init()  {
        var arenaBattle = new NetworkProtocol.Battle.ArenaBattle
        {
            PlayerSquad = GetPlayerSquad()
        };
        battleInfo = new NetworkProtocol.Battle.BattleInfo
        {
            Type = NetworkProtocol.Battle.BattleType.kArena,
            Source = arenaBattle,
            Context = GenerateArenaBattleContext(arenaBattle),
        };
    }

    public NetworkProtocol.Battle.BattleInfo GetBattleInfo
    {
        get
        {
            return battleInfo;
        }
    }

    public Result GetResults() {
        if (result != null)
            return result;
        // Any card missing from AllCardsDamage is recorded with 0 damage, so each card in the
        // context decks gets exactly one entry.
        var battleResult = PerformAutoBattle(battleInfo);
        var newResult = new Result();
        newResult.left = new List<KeyValuePair<Balance.Card, int>>();
        foreach (var card in battleInfo.Context.ArenaBattleContext.PlayerDeck.Cards) {
            int cardDamage = 0;
            if (battleResult.AllCardsDamage.ContainsKey(card.NetworkId)) {
                cardDamage = battleResult.AllCardsDamage[card.NetworkId];
            }
            newResult.left.Add(new KeyValuePair<Balance.Card, int>(card.card, cardDamage));
		}
        newResult.right = new List<KeyValuePair<Balance.Card, int>>();
		foreach (var card in battleInfo.Context.ArenaBattleContext.EnemyDeck.Cards) {
			int cardDamage = 0;
			if (battleResult.AllCardsDamage.ContainsKey(card.NetworkId)) {
				cardDamage = battleResult.AllCardsDamage[card.NetworkId];
			}
			newResult.right.Add(new KeyValuePair<Balance.Card, int>(card.card, cardDamage));
		}
        newResult.result = battleResult.ResultCode;
        result = newResult;
        return result;
    }
    
    /// <summary>
    /// Collects the NetworkId of each card in the player deck into the ArenaBattle's PlayerSquad.
    /// </summary>
    List<int> GetPlayerSquad()
	{
		var result = new List<int>();
		foreach (var card in player.Cards)
			result.Add(card.NetworkId);
		return result;
	}
    NetworkProtocol.Battle.ArenaBattleContext GenerateArenaBattleContext(NetworkProtocol.Battle.ArenaBattle arenaBattle)
    {
        var battleContext = new NetworkProtocol.Battle.ArenaBattleContext
        {
            PlayerDeck = player.Copy(),
			EnemyDeck = rival.Copy (),
        };
		// Enemy cards are renumbered on both instance and state, starting at 1000000, so the third
		// enemy card gets 1000002. This keeps enemy ids apart from player ids as long as player
		// ids stay below 1000000, which GetResults relies on when it looks up damage by NetworkId.
		var currentNetworkId = 1000000;
		foreach (var card in battleContext.EnemyDeck.CardsWithStates) {
			card.instance.NetworkId = currentNetworkId;
			card.state.NetworkId = currentNetworkId;
			currentNetworkId += 1;
		}
        battleContext.RandomSeed = seed;
        // Attacker and defender both get an empty PlayerInfo at level 1.
        battleContext.Attacker = new NetworkProtocol.PublicPlayerInfo
        {
            Info = new NetworkProtocol.PlayerInfo(),
            Level = 1,
        };
        battleContext.Defender = new NetworkProtocol.PublicPlayerInfo
        {
            Info = new NetworkProtocol.PlayerInfo(),
            Level = 1,
        };
        return battleContext;
    }

    public static NetworkProtocol.Battle.BattleResult PerformAutoBattle(NetworkProtocol.Battle.BattleInfo battleInfo)
    {
        var simContext = new BattleSimulator();
        simContext.SetupHandlers();
        // Receives battleInfo.Copy() rather than the stored battleInfo itself.
        simContext.SetupBattleSimContext(battleInfo.Copy());
        simContext.SimContext.fullAutoBattle = true;
        // The loop has no tick limit and returns only once the simulator reports that the battle
        // is completed.
        while (!simContext.SimContext.IsBattleCompleted)
        {
            simContext.Tick(BattleSimulator.kDeltaTick);
        }
        return simContext.GetBattleResult();
    }
}
