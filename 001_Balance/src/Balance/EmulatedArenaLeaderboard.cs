/*
 * Turns a serialized, hand-filled list of arena players into the two leaderboard shapes the
 * emulated server returns: a rival list with battle decks for arena matchmaking, and a plain
 * ranked score list. Both converters walk players in array order and copy rank and player info
 * unchanged. The order and rank values stored in the asset are therefore exactly what the client
 * sees.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Balance
{
    namespace EmulatedServer
    {
        public class EmulatedArenaLeaderboard : SingletonBalanceObject<EmulatedArenaLeaderboard>
        {
            [Serializable]
            public class ArenaPlayer
            {
                public NetworkProtocol.PublicPlayerInfo playerInfo;
                public int rank;
                public int winCount;
                public Card[] cards;
            }

            /// <summary>
            /// Array order here is the entry order of both converted leaderboards; neither
            /// converter sorts by rank.
            /// </summary>
            public ArenaPlayer[] players;

            public NetworkProtocol.Leaderboards.ArenaLeaderboard ToNetworkArenaLeaderboard()
            {
                NetworkProtocol.Leaderboards.ArenaLeaderboard leaderboard = new NetworkProtocol.Leaderboards.ArenaLeaderboard();
                leaderboard.Players = new List<NetworkProtocol.Rivals.ArenaRival>();

                foreach (ArenaPlayer p in players)
                {
                    NetworkProtocol.Rivals.ArenaRival rival = new NetworkProtocol.Rivals.ArenaRival();
                    rival.PlayerInfo = p.playerInfo;
                    rival.Rank = p.rank;
                    rival.WinCount = p.winCount;

                    rival.BattleDeck = new NetworkProtocol.Cards.Deck();
                    rival.BattleDeck.Cards = new List<NetworkProtocol.Cards.CardInstance>();

                    // Instance ids restart at 1000000 for each player, so they are unique within
                    // one deck but repeat across rivals; a three-card deck gets 1000000, 1000001
                    // and 1000002. Every card is created at the owner's player level.
                    int cardId = 1000000;
                    foreach (Card card in p.cards)
                    {
                        rival.BattleDeck.AddCard(new NetworkProtocol.Cards.CardInstance(cardId++, card, p.playerInfo.Level));
                    }

                    leaderboard.Players.Add(rival);
                }

                return leaderboard;
            }

            public NetworkProtocol.Leaderboards.Leaderboard ToNetworkLeaderboard()
            {
                NetworkProtocol.Leaderboards.Leaderboard leaderboard = new NetworkProtocol.Leaderboards.Leaderboard();
                leaderboard.Entries = new List<NetworkProtocol.Leaderboards.Entry>();

                foreach (ArenaPlayer p in players)
                {
                    NetworkProtocol.Leaderboards.Entry entry = new NetworkProtocol.Leaderboards.Entry();
                    entry.PlayerInfo = p.playerInfo;
                    entry.Rank = p.rank;
                    // The win count is reported as the score.
                    entry.Score = p.winCount;

                    leaderboard.Entries.Add(entry);
                }

                return leaderboard;
            }
        }
    }
}
