/*
 * Fills the scene's squad selection window on start, with either the player's deck or, when
 * allCards is set, a generated deck holding every card at the given level; the last battle squad
 * is preselected.
 */
using UnityEngine;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using Balance;

public class SetSquadForTestBattle : MonoBehaviour {

    public bool allCards;

    public int level = 1;

    private void Start()
    {
        var squadWindow = FindObjectOfType<SquadSelectWindow>();

        if (allCards)
        {
            var deck = new Deck();
            deck.Cards = new List<CardInstance>();
            int uid = 0;
            foreach (var card in BalanceObject<Card>.GetAll())
            {
                // Instance ids count up from 1 in enumeration order, and each skill is set to the
                // card level.
                var ci = new CardInstance(++uid, card, level);
                foreach (var s in ci.Skills) s.Level = level;
                deck.AddCard(ci);
            }
            // A missing last squad is replaced with an empty list, so Init never receives null.
            squadWindow.Init(deck, R.profile.Campaign.LastBattleSquad ?? new List<int>(), SquadSelectWindow.Options.None);
        }
        else
        {
            squadWindow.Init(R.profile.Deck, R.profile.Campaign.LastBattleSquad ?? new List<int>(), SquadSelectWindow.Options.None);
        }
    }
}
