/*
 * Runs a crusade balance check. StartTest asks the server for a deck and rival list at the
 * configured level, and each successful response triggers the next request until count sets are
 * stored. StartSimulations then plays every deck against its own rivals through
 * CrusadeAutoComplete with the hard flag. It logs the decks, the highest and lowest wave, the
 * average wave and time, and a per-wave tally. decks and rivalsList are filled together, so index
 * i in one belongs with index i in the other.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol.Cards;
using NetworkProtocol;
using UnityEngine;
using NetworkProtocol.Rivals;
using NetworkProtocol.Server;
using System.Linq;

public class CrusadeAutoTest : MonoBehaviour
{
    [SerializeField]
    private bool hard;
    [SerializeField]
    private int level = 10;

    [HeaderAttribute("Max count 30")]
    [SerializeField]
    private int count = 1;

    private List<Deck> decks = new List<Deck>();

    private List<List<CrusadeRival>> rivalsList = new List<List<CrusadeRival>>();

    private int currentCount = 0;

    public void StartTest()
    {
        // Caps the run at 30 fetches, matching the header hint; fetching stops once currentCount
        // reaches or passes count.
        count = Mathf.Min(30, count);
        // Requests are chained, not parallel: the next call is made only inside the success
        // handler, so a failed request ends the chain and StartSimulations never runs.
        ServerAutoTestService.Instance.autoTestService.getCrusadeAutoTest(level).OnSuccess += (crusadeAutoTest) => {
            crusadeAutoTest.Decks.SetDefaultStates();
            decks.Add(crusadeAutoTest.Decks);
            rivalsList.Add(crusadeAutoTest.Rivals);
            currentCount++;
            if (currentCount >= count)
            {
                StartSimulations();
            }
            else
            {
                StartTest();
            }
        };
    }

    private void StartSimulations()
    {
        List<CrusadeAutoComplete.Result> results = new List<CrusadeAutoComplete.Result>();

        string s = String.Empty;
        for (int i = 0; i < decks.Count; i++)
        {
            var deck = decks[i];
            s += deck.Power + " :";
            foreach (var card in deck.Cards)
            {
                s += card.card.name + ",";
            }
            s += "\n";

            var rivals = rivalsList[i];

            var autoComplete = new CrusadeAutoComplete(deck, rivals, hard);
            results.Add(autoComplete.GetResults());

            // Resets the deck and each rival's battle deck after the run, so state changed during
            // the simulation does not stay in the stored objects.
            deck.SetDefaultStates();

            foreach (var rival in rivals)
            {
                rival.BattleDeck.SetDefaultStates();
            }
        }

        Debug.LogError(s);

        var countResults = new Dictionary<int, int>();
        var max = results.FindMax(x => x.wave);
        var min = results.FindMin(x => x.wave);
        var wave = 0.0f;
        var time = 0.0;
        foreach (var result in results)
        {
            // Tallies how many results ended on each wave number, while also summing waves and
            // times for the averages below.
            countResults[result.wave] = countResults.TryGetOrCreate(result.wave) + 1;
            wave += result.wave;
            time += result.time;
        }
        wave /= results.Count;
        time /= results.Count;

        Debug.LogError("Max wave " + max.wave);
        Debug.LogError("Min wave " + min.wave);
        Debug.LogError("Average " + wave);
        Debug.LogError("Average time " + time);

        var list = countResults.ToList();
        // Sorts the tally by ascending wave, so results with waves 3, 5, 3 are logged as "3:2"
        // then "5:1".
        list.Sort((x, y) => x.Key - y.Key);

        s = String.Empty;
        foreach (var waveResults in list)
        {
            s += waveResults.Key + ":" + waveResults.Value + "\n";
        }

        Debug.LogError(s);
    }
}
