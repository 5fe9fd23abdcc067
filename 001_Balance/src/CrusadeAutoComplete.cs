/*
 * Simulates a crusade run with one player deck against an ordered list of rivals, with damage
 * carried between battles. Each GetResults iteration picks a squad of surviving cards and builds a
 * battle context that holds only those cards. It runs the battle to completion in a
 * BattleSimulator, then writes the resulting card states back. Player states go to cardStates, and
 * enemy states go to the current rival's BattleDeck.States. index moves to the next rival only
 * when the current one is passed. Otherwise the same rival is fought again by the remaining cards,
 * until no card qualifies or all rivals are passed.
 */
using Balance;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using NetworkProtocol.Rivals;
using UnityEngine;
using System.Linq;
using System.Diagnostics;
using System;
using System.Collections.Generic;

public class CrusadeAutoComplete
{
    /// <summary>
    /// Summary of one passed rival: the deck's dead and alive counts at that point and the cards of
    /// the winning squad.
    /// </summary>
    public class WaveResult
    {
        public int index;

        public int alive;

        public int dead;

        public List<Card> cards;
        public override string ToString()
        {
            string text = string.Empty;
            foreach (Card card in this.cards)
            {
                text = text + card.name + ",";
            }
            return string.Format("[WaveResult] " + this.index + " Alive: " + this.alive + " Dead: " + this.dead + "\n Win squad: " + text, new object[0]);
        }
    }

    public class Result
    {
        public int wave;

        public double time;

        public List<CrusadeAutoComplete.WaveResult> waves;
    }

    /// <summary>
    /// Saved battle state for each player card that has fought, keyed by NetworkId. Cards missing
    /// from it keep their default state.
    /// </summary>
    private List<CrusadeAutoComplete.WaveResult> waves = new List<CrusadeAutoComplete.WaveResult>();

    private bool hardMode;

    private Deck Deck;

    private List<CrusadeRival> rivals;

    private List<CardState> cardStates = new List<CardState>();

    private int index;

    public CrusadeAutoComplete(Deck Deck, List<CrusadeRival> rivals, bool hardMode)
    {
        this.Deck = Deck;
        this.rivals = rivals;
        this.hardMode = hardMode;
    }

    /// <summary>
    /// time is the measured milliseconds divided by (index + 1) × 1000. Example: 12000 ms with 3
    /// rivals passed gives 12000 / 4000 = 3. Timing covers the simulation and ApplyCrusadeBattle
    /// but not context generation.
    /// </summary>
    public CrusadeAutoComplete.Result GetResults()
    {
        Stopwatch stopwatch = new Stopwatch();
        double totalTime = 0.0;
        while (true)
        {
            CrusadeBattle crusadeBattle = new CrusadeBattle();
            crusadeBattle.PlayerSquad = this.GetPlayerSquad();
            if (crusadeBattle.PlayerSquad.Count == 0)
            {
                break;
            }
            crusadeBattle.RivalIdx = this.index;
            BattleInfo battleInfo = new BattleInfo();
            battleInfo.Type = BattleType.kCrusade;
            battleInfo.Source = crusadeBattle;
            battleInfo.Context = this.GenerateCrusadeBattleContext(crusadeBattle);
            stopwatch.Reset();
            stopwatch.Start();
            BattleResult battleResult = CrusadeAutoComplete.PerformAutoBattle(battleInfo);
            this.ApplyCrusadeBattle(crusadeBattle, battleResult);
            stopwatch.Stop();
            totalTime += (double)stopwatch.ElapsedMilliseconds;
            if (this.index == this.rivals.Count)
            {
                break;
            }
        }
        return new CrusadeAutoComplete.Result
        {
            wave = this.index,
            time = totalTime / ((this.index + 1) * 1000.0),
            waves = this.waves
        };
    }

    private List<int> GetPlayerSquad()
    {
        List<int> squad = new List<int>();
        this.Deck.ApplyStates(this.cardStates);
        // Only cards with Hp left and at least the configured crusade level are eligible.
        List<Deck.Card> available = (from card in this.Deck.CardsWithStates
        where card.state.Hp > 0 && card.instance.Level >= B.gameSettings.crusade.levelFilter
        select card).ToList<Deck.Card>();
        if (available.Count == 0)
        {
            return squad;
        }
        // The leader is the eligible card with the best score: full Hp if range is 0, otherwise Hp
        // / 3. Example: a range-0 card with 300 Hp scores 300 and beats a ranged card with 600 Hp,
        // which scores 200. Up to four more slots go to the highest-level cards.
        Deck.Card leader = available.FindMax((Deck.Card x) => (int)x.instance.card.range == 0 ? x.state.Hp : x.state.Hp / 3);
        available.Remove(leader);
        squad.Add(leader.instance.NetworkId);
        while (squad.Count < 5 && available.Count != 0)
        {
            Deck.Card next = available.FindMax((Deck.Card x) => x.instance.Level);
            available.Remove(next);
            squad.Add(next.instance.NetworkId);
        }
        // The final squad is reordered by the battle settings' range sorting order, highest first.
        squad = (from x in squad
        orderby B.battleSettings.rangeOrdering.GetCardSortingOrder(this.Deck.Cards.Find((CardInstance c) => c.NetworkId == x).card) descending
        select x).ToList<int>();
        return squad;
    }

    public void ApplyCrusadeBattle(CrusadeBattle crusadeBattle, BattleResult battleResult)
    {
        CrusadeAutoComplete.WaveResult waveResult = new CrusadeAutoComplete.WaveResult();
        // Player states are picked out by membership in PlayerSquad. The enemy ids set in
        // GenerateCrusadeBattleContext must not overlap player ids, or enemy states would be taken
        // as player states.
        List<CardState> playerStates = battleResult.AllCardStates.FindAll((CardState s) => crusadeBattle.PlayerSquad.Contains(s.NetworkId));
        foreach (CardState playerBattleResultCardState in playerStates)
        {
            int stateIndex = this.cardStates.FindIndex((CardState x) => x.NetworkId == playerBattleResultCardState.NetworkId);
            if (stateIndex == -1)
            {
                this.cardStates.Add(playerBattleResultCardState);
            }
            else
            {
                this.cardStates[stateIndex] = playerBattleResultCardState;
            }
        }
        CrusadeRival crusadeRival = this.rivals[this.index];
        IEnumerable<CardState> enemyStates = battleResult.AllCardStates.Except(playerStates);
        // Writing into the rival's own state list keeps enemy damage for the next attempt against
        // the same rival.
        List<CardState> states = crusadeRival.BattleDeck.States;
        foreach (CardState enemyCardState in enemyStates)
        {
            int stateIndex = states.FindIndex((CardState x) => x.NetworkId == enemyCardState.NetworkId);
            if (stateIndex != -1)
            {
                states[stateIndex] = enemyCardState;
            }
            else
            {
                UnityEngine.Debug.LogError("Got incorrect enemy card id in crusade battle result");
            }
        }
        if (crusadeRival.IsPassed)
        {
            // dead counts every stored player state with no Hp, from all battles so far. Cards
            // that have not fought have no state and count as alive.
            waveResult.dead = this.cardStates.FindAll((CardState x) => x.Hp <= 0).Count;
            waveResult.alive = this.Deck.Cards.Count - waveResult.dead;
            waveResult.cards = playerStates.ConvertAll<Card>((CardState x) => this.Deck.Cards.Find((CardInstance k) => k.NetworkId == x.NetworkId).card);
            waveResult.index = this.index;
            this.waves.Add(waveResult);
            this.index++;
        }
    }

    private CrusadeBattleContext GenerateCrusadeBattleContext(CrusadeBattle crusadeBattle)
    {
        CrusadeBattleContext crusadeBattleContext = new CrusadeBattleContext();
        // Works on a copy reset to default states with the saved states laid on top. Cards without
        // a saved state therefore enter at full defaults, and the stored deck is not altered.
        Deck deck = this.Deck.Copy();
        deck.SetDefaultStates();
        deck.ApplyStates(this.cardStates);
        crusadeBattleContext.PlayerDeck = new Deck();
        crusadeBattleContext.PlayerDeck.Cards = new List<CardInstance>();
        foreach (int networkId in crusadeBattle.PlayerSquad)
        {
            crusadeBattleContext.PlayerDeck.AddCard(deck.GetCardInstance(networkId), deck.GetCardState(networkId, false));
        }
        crusadeBattleContext.HardMode = this.hardMode;
        crusadeBattleContext.EnemyDeck = this.rivals[this.index].BattleDeck;
        // Enemy cards are renumbered from 1000000 on both instance and state, keeping them apart
        // from the player ids.
        int enemyNetworkId = 1000000;
        foreach (Deck.Card enemyCard in crusadeBattleContext.EnemyDeck.CardsWithStates)
        {
            enemyCard.instance.NetworkId = enemyNetworkId;
            enemyCard.state.NetworkId = enemyNetworkId;
            enemyNetworkId++;
        }
        crusadeBattleContext.RandomSeed = UnityEngine.Random.Range(0, 100000);
        return crusadeBattleContext;
    }

    /// <summary>
    /// Simulates a copy of the battle info with full auto play. It ticks by the fixed kDeltaTick
    /// until the simulator reports completion, with no tick limit.
    /// </summary>
    private static BattleResult PerformAutoBattle(BattleInfo battleInfo)
    {
        BattleSimulator battleSimulator = new BattleSimulator();
        battleSimulator.SetupHandlers();
        battleSimulator.SetupBattleSimContext(battleInfo.Copy());
        battleSimulator.SimContext.fullAutoBattle = true;
        while (!battleSimulator.SimContext.IsBattleCompleted)
        {
            battleSimulator.Tick(BattleSimulator.kDeltaTick);
        }
        return battleSimulator.GetBattleResult();
    }
}
