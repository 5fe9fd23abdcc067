/*
 * Answers crusade auto-test requests in the emulator by generating decks rather than reading
 * stored ones. The player's deck and each crusade rival's deck come from the master profile
 * service's arena deck builder. Each deck uses a rank drawn at random between the bot generator's
 * configured bounds.
 */
using System;
using System.Collections.Generic;


using  NetworkProtocol;
using NetworkProtocol.Cards; 
using NetworkProtocol.Leaderboards;
using NetworkProtocol.Rivals;
using NetworkProtocol.Server;
using System.Linq;
using UnityEngine;

namespace NetworkProtocol
{
    public class EmulatedAutoTestService : AutoTestService.Iface
    {
        public EmulatedAutoTestService() {}

        public CrusadeAutoTestResponse getCrusadeAutoTest(int level)
        {           
            Balance.BotSettings settings = B.gameSettings.botGenerator;
            CrusadeAutoTestResponse result = new CrusadeAutoTestResponse();
            result.Decks = global::MasterClient.MasterProfileService.CreateArenaDeckMessage( UnityEngine.Random.Range(settings.maxDeckRank, settings.minDeckRank)).ArenaDeck;
            result.Rivals = new List<CrusadeRival>();

            result.Rivals = new List<CrusadeRival>();
            // One rival is produced per travel opponent in the crusade settings, each with its own
            // independently drawn rank.
            for (int i=0; i < B.gameSettings.crusade.travelOpponentsCount; ++i)
            {
                CrusadeRival rival = new CrusadeRival();
                rival.BattleDeck = global::MasterClient.MasterProfileService.CreateArenaDeckMessage( UnityEngine.Random.Range(settings.maxCrusadeRivalsRank, settings.minCrusadeRivalsRank)).ArenaDeck;
                result.Rivals.Add(rival);
            }

             return result;           
        }


        public CrusadeAutoTestResponse getCrusadeAutoTestForDeck(int level, int power, Deck deck)
        {
           return null;
        }        
    }
}
