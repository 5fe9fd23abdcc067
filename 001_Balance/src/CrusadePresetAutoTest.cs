/*
 * Runs one crusade simulation for a fixed preset squad instead of a server-picked deck. StartTest
 * builds a Deck from the preset's card templates and asks the server for rivals that fit that deck
 * at the configured level. On success, StartSimulations runs CrusadeAutoComplete once and logs
 * each entry of the result's waves list on its own line.
 */
using System;
using System.Collections.Generic;
using FullInspector;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Rivals;
using NetworkProtocol.Server;
using UnityEngine;

public class CrusadePresetAutoTest : BaseBehavior
{
    [SerializeField]
    private bool hard;
    [SerializeField]
    private int level = 10;
    [SerializeField]
    private Balance.PresetDeck squad;

    private Deck deck = new Deck();
    private List<CrusadeRival> rivalsList;

    public void StartTest()
    {
        // Card instances are numbered from 1 in squad order, and that number is passed to
        // GenerateCardInstance.
        int i = 1;
        foreach (var cardTemplate in squad.cards)
        {
            deck.AddCard(cardTemplate.GenerateCardInstance(i), null);
            ++i;
        }

        List<int> powers = new List<int>();
        foreach (var card in deck.Cards)
        {
            powers.Add(card.stats.power);
        }
        powers.Sort((x, y) => y - x);

        int[] ms = {
            1,
            5,
            15
        };
        foreach (var m in ms)
        {
            int powerAvg = 0;
            for (int j = 0, max = Mathf.Min(powers.Count, m); j < max; ++j)
            {
                powerAvg += powers[j];
            }
            powerAvg /= Mathf.Min(deck.Cards.Count, m);
        }

        // ms[1], which is 5, is the second argument. rivalsList stays null until this success
        // handler runs, so StartSimulations depends on it being called from here.
        ServerAutoTestService.Instance.autoTestService.getCrusadeAutoTestForDeck(level, ms[1], deck).OnSuccess += crusadeAutoTest => {
            rivalsList = crusadeAutoTest.Rivals;
            StartSimulations();
        };
    }

    private void StartSimulations()
    {
        CrusadeAutoComplete autoComplete = new CrusadeAutoComplete(deck, rivalsList, hard);
        CrusadeAutoComplete.Result result = autoComplete.GetResults();

        string s = string.Empty;
        foreach (var wave in result.waves)
        {
            s += wave + "\n";
        }

        Debug.LogError(s);
    }
}
