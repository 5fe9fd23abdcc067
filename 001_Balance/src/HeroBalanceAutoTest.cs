using System.Collections.Generic;
using System.Linq;
using Balance;
using FullInspector;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using UnityEngine;

/// <summary>
/// Win rates of hero squads against each other: every squad fights every other one as an arena
/// auto battle, once with each seed from 0 to seedCount - 1, and the wins are logged per pair of
/// squads and per squad.
/// </summary>
public class HeroBalanceAutoTest : BaseBehavior
{
    public class WinRateSquad
    {
        public Deck deck;
        public string name;
        public int win;
        public int lose;
        public int draw;

        public override string ToString()
        {
            return string.Format("{0}\tw:{1},l:{2},d:{3}\t{4:0.00}", name, win, lose, draw, (double)win / (win + lose + draw));
        }
    }

    [SerializeField]
    private BotSettings.Set[] squads;

    [SerializeField]
    private int cardLevel = 10;

    [SerializeField]
    private int cardRank = 1;

    [SerializeField]
    private int cardStars = 1;

    [SerializeField]
    private int seedCount = 10;

    public void StartTest()
    {
        List<WinRateSquad> winRateSquads = squads.Select(CreateSquad).ToList();
        // Wins of the first squad over the second, whichever side it played on.
        var wins = new Dictionary<KeyValuePair<WinRateSquad, WinRateSquad>, int>();
        foreach (WinRateSquad player in winRateSquads)
        {
            foreach (WinRateSquad rival in winRateSquads)
            {
                if (player == rival)
                    continue;
                for (int seed = 0; seed < seedCount; seed++)
                {
                    ArenaAutoComplete battle = new ArenaAutoComplete(player, rival, seed);
                    BattleResultCode result = battle.GetResults().result;
                    // Result codes are from the player squad's side.
                    WinRateSquad winner = result == BattleResultCode.kWin ? battle.playerSquad : result == BattleResultCode.kLose ? battle.rivalSquad : null;
                    if (winner == null)
                    {
                        battle.playerSquad.draw++;
                        battle.rivalSquad.draw++;
                        continue;
                    }
                    WinRateSquad loser = winner == battle.playerSquad ? battle.rivalSquad : battle.playerSquad;
                    winner.win++;
                    loser.lose++;
                    var pair = new KeyValuePair<WinRateSquad, WinRateSquad>(winner, loser);
                    wins[pair] = wins.TryGetOrCreate(pair) + 1;
                }
            }
        }

        // One row per squad: its win rate against each squad of the header, over 2 * seedCount battles.
        string text = "\t" + string.Join("\t", winRateSquads.Select(x => x.name).ToArray()) + "\n";
        foreach (WinRateSquad row in winRateSquads)
        {
            text += row.name;
            foreach (WinRateSquad column in winRateSquads)
            {
                text += row == column ? "\t-" : string.Format("\t{0:0.00}", wins.TryGetOrCreate(new KeyValuePair<WinRateSquad, WinRateSquad>(row, column)) / (2.0 * seedCount));
            }
            text += "\n";
        }
        Debug.LogError(text);
        Debug.LogError(string.Join("\n", winRateSquads.Select(x => x.ToString()).ToArray()));
    }

    /// <summary>
    /// The squad's heroes at the test's level, rarity and stars (never below a hero's base stars),
    /// with skills at two thirds of the level as bot decks have them; network ids run 0, 1, 2...
    /// </summary>
    private WinRateSquad CreateSquad(BotSettings.Set set)
    {
        Deck deck = new Deck();
        int networkId = 0;
        foreach (Card card in set.cards)
        {
            CardInstance cardInstance = new CardInstance(networkId++, card, cardLevel);
            cardInstance.Rarity = cardRank;
            cardInstance.Stars = Mathf.Max(card.baseStars, cardStars);
            foreach (SkillInstance skill in cardInstance.Skills)
            {
                skill.Level = Mathf.Max(1, cardLevel * 2 / 3);
            }
            cardInstance.UpdateStats();
            deck.AddCard(cardInstance, null);
        }
        return new WinRateSquad { deck = deck, name = string.Join(",", set.cards.Select(x => x.name).ToArray()) };
    }
}
