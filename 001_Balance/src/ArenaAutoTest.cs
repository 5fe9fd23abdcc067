/*
 * Plays every bot deck against every other bot deck in a balance simulation, then prints
 * win/loss/draw tallies, per-card damage and per-deck damage. StartTest builds one deck per bot
 * set through CreateArenaDeck, runs an ArenaAutoComplete battle for each ordered pair of distinct
 * decks, and repeats the round repeatCount times. Wins, losses, draws and damage are keyed by the
 * Deck objects themselves. It prints three tab-separated reports through Debug.LogError, only when
 * logEnabled is set. The card level, rank and stars come either from the fixed inspector values or
 * from the bot curves for a random rank, depending on useRank.
 */
using Balance;
using FullInspector;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ArenaAutoTest : BaseBehavior
{
    /// <summary>
    /// Running damage total and sample count for one card. ToString gives the integer-division
    /// average: damage 250 over count 3 prints 83. count starts at 1 when an entry is created, so
    /// the division never sees zero.
    /// </summary>
    private class Count
    {
        public int damage;

        public int count;

        public override string ToString()
        {
            return (this.damage / this.count).ToString();
        }
    }

    private class ScoreCount
    {
        public int win;

        public int lose;

        public int draw;

        public override string ToString()
        {
            return string.Format("w:{0},l:{1},d:{2}", this.win, this.lose, this.draw);
        }
    }

    [SerializeField]
    private bool useRank;

    [SerializeField]
    private BotSettings bots;

    [SerializeField]
    private bool logEnabled;

    [InspectorHideIf("useRank")]
    [SerializeField]
    private int cardLevel = 10;

    [InspectorHideIf("useRank")]
    [SerializeField]
    private int cardRank = 1;

    [SerializeField]
    [InspectorHideIf("useRank")]
    private int cardStars = 1;

    [SerializeField]
    [InspectorShowIf("useRank")]
    private int maxRank = 1;

    [SerializeField]
    [InspectorShowIf("useRank")]
    private int minRank = 1;

    [SerializeField]
    private int repeatCount = 1;

    /// <summary>
    /// Each ordered pair fights once per repeat, so every deck plays 2 × (decks − 1) battles per
    /// repeat: once as left and once as right against each rival.
    /// </summary>
    public void StartTest()
    {
        List<Deck> decks = new List<Deck>();
        Dictionary<Deck, ScoreCount> scores = new Dictionary<Deck, ScoreCount>();
        Dictionary<Deck, double> deckDamage = new Dictionary<Deck, double>();
        foreach (BotSettings.Set @set in this.bots.sets)
        {
            Deck arenaDeck = this.CreateArenaDeck(@set);
            decks.Add(arenaDeck);
            scores.Add(arenaDeck, new ScoreCount());
            deckDamage.Add(arenaDeck, 0.0);
        }
        List<ArenaAutoComplete.Result> allResults = new List<ArenaAutoComplete.Result>();
        for (int i = this.repeatCount; i > 0; i--)
        {
            foreach (Deck left in decks)
            {
                foreach (Deck right in decks)
                {
                    if (left != right)
                    {
                        ArenaAutoComplete arenaAutoComplete = new ArenaAutoComplete(left, right);
                        ArenaAutoComplete.Result results = arenaAutoComplete.GetResults();
                        // Only kWin credits the left deck and only kLose credits the right deck.
                        // Any other result code counts as a draw for both decks.
                        if (results.result == BattleResultCode.kWin)
                        {
                            scores[left].win++;
                            scores[right].lose++;
                        }
                        else if (results.result == BattleResultCode.kLose)
                        {
                            scores[right].win++;
                            scores[left].lose++;
                        }
                        else
                        {
                            scores[left].draw++;
                            scores[right].draw++;
                        }
                        deckDamage[left] += (double)results.leftDamage;
                        deckDamage[right] += (double)results.rightDamage;
                        allResults.Add(results);
                    }
                }
            }
        }
        // Per-card damage is merged across all battles. A card gets one sample for each result
        // whose damage map lists it.
        Dictionary<Card, ArenaAutoTest.Count> cardDamage = new Dictionary<Card, ArenaAutoTest.Count>();
        foreach (ArenaAutoComplete.Result result in allResults)
        {
            foreach (KeyValuePair<Card, int> damageEntry in result.damage)
            {
                if (!cardDamage.ContainsKey(damageEntry.Key))
                {
                    cardDamage.Add(damageEntry.Key, new ArenaAutoTest.Count
                    {
                        count = 1,
                        damage = damageEntry.Value
                    });
                }
                else
                {
                    cardDamage[damageEntry.Key].damage += damageEntry.Value;
                    cardDamage[damageEntry.Key].count++;
                }
            }
        }
        List<KeyValuePair<Card, ArenaAutoTest.Count>> cardDamageList = cardDamage.ToList<KeyValuePair<Card, ArenaAutoTest.Count>>();
        // The three reports are built even when logging is off. Only the Debug.LogError calls are
        // skipped.
        string text = string.Empty;
        foreach (KeyValuePair<Card, ArenaAutoTest.Count> cardEntry in cardDamageList)
        {
            text = string.Concat(new string[]
            {
                text,
                cardEntry.Key.name,
                "\t",
                cardEntry.Value.ToString(),
                "\n"
            });
        }
        if (this.logEnabled)
        {
            Debug.LogError(text);
        }
        text = string.Empty;
        foreach (KeyValuePair<Deck, ArenaAutoTest.ScoreCount> scoreEntry in scores)
        {
            foreach (CardInstance cardInstance in scoreEntry.Key.Cards)
            {
                text += cardInstance.card.name;
                text += ",";
            }
            text = text + "\t" + scoreEntry.Value + "\n";
        }
        if (this.logEnabled)
        {
            Debug.LogError(text);
        }
        text = string.Empty;
        foreach (KeyValuePair<Deck, double> damageEntry in deckDamage)
        {
            foreach (CardInstance cardInstance in damageEntry.Key.Cards)
            {
                text += cardInstance.card.name;
                text += ",";
            }
            // Average damage per battle. With 3 decks and repeatCount 2, each deck fought 2 × 2 ×
            // 2 = 8 battles, so the summed damage is divided by 8. Max(1, …) keeps a single-deck
            // run from dividing by zero.
            text = string.Concat(new object[]
            {
                text,
                "\t",
                damageEntry.Value / (double)(this.repeatCount * 2 * Mathf.Max(1, decks.Count - 1)),
                "\n"
            });
        }
        if (this.logEnabled)
        {
            Debug.LogError(text);
        }
    }

    /// <summary>
    /// Builds one bot deck from a bot set, numbering the cards with network ids 0, 1, 2… in set
    /// order. Cards whose baseStars lift them above the target star count push the deck over its
    /// star budget. That surplus is then taken back from other cards that still have spare stars.
    /// </summary>
    public Deck CreateArenaDeck(BotSettings.Set set)
    {
        Deck deck = new Deck();
        List<Card> cards = set.cards.ToList<Card>();
        List<CardInstance> reducibleCards = new List<CardInstance>();
        int extraStars = 0;
        int rank = UnityEngine.Random.Range(this.maxRank, this.minRank);
        int networkId = 0;
        foreach (Card card in cards)
        {
            int level = (!this.useRank) ? this.cardLevel : MathfExt.RoundToInt(this.bots.cardLevelFromRank.GetModifier(rank));
            int rarity = (!this.useRank) ? this.cardRank : MathfExt.ClampToZero(MathfExt.RoundToInt(this.bots.rarityFromRank.GetModifier(rank)));
            int stars = (!this.useRank) ? this.cardStars : Mathf.Clamp(MathfExt.RoundToInt(this.bots.starsFromRank.GetModifier(rank)), 1, 5);
            CardInstance cardInstance = new CardInstance(networkId, card, level);
            // A card can never go below its baseStars. The amount forced above the target is
            // collected in extraStars. Cards sitting at the target with more than one star are
            // queued as candidates to give stars back.
            cardInstance.Stars = Mathf.Max(card.baseStars, stars);
            if (cardInstance.Stars > stars)
            {
                extraStars += cardInstance.Stars - stars;
            }
            else if (cardInstance.Stars > 1)
            {
                reducibleCards.Add(cardInstance);
            }
            if (cardInstance.Skills != null)
            {
                foreach (SkillInstance skill in cardInstance.Skills)
                {
                    // Skill level is two thirds of the card level, truncated and at least 1. Level
                    // 10 gives 6, and level 1 gives 0, which is raised to 1.
                    skill.Level = Mathf.Max(1, (int)((float)level * (2f / 3f)));
                }
            }
            cardInstance.Rarity = rarity;
            int position = 0;
            // Scans all six equipment slots and equips each required item whose minLevel the card
            // has reached. The Equipment list is only created once a first item qualifies.
            while (position < 6)
            {
                EquipmentItem equipmentItem = cardInstance.requiredEquipment.items[position];
                if (cardInstance.Level >= equipmentItem.minLevel)
                {
                    if (cardInstance.Equipment == null)
                    {
                        cardInstance.Equipment = new List<EquipmentInstance>();
                    }
                    EquipmentInstance equipmentInstance = new EquipmentInstance();
                    equipmentInstance.Position = position;
                    equipmentInstance.ItemRef = equipmentItem;
                    cardInstance.Equipment.Add(equipmentInstance);
                }
                position++;
            }
            // Stats are recomputed after stars, skills, rarity and equipment are all set, so the
            // deck gets final values.
            cardInstance.UpdateStats();
            deck.AddCard(cardInstance, null);
            networkId++;
        }
        // Spends the star surplus in queue order. Example: extraStars 3 and a first candidate at 3
        // stars with baseStars 1 drops to 1 star, leaving 1. The next candidate then loses one
        // star. Stops early if candidates run out. Each reduced card gets its stats recomputed.
        while (extraStars > 0)
        {
            if (reducibleCards.Count == 0)
            {
                break;
            }
            CardInstance reducedCard = reducibleCards.First<CardInstance>();
            int oldStars = reducedCard.Stars;
            reducedCard.Stars = Mathf.Max(reducedCard.card.baseStars, reducedCard.Stars - extraStars);
            extraStars -= oldStars - reducedCard.Stars;
            reducedCard.UpdateStats();
            reducibleCards.Remove(reducedCard);
        }
        return deck;
    }
}
