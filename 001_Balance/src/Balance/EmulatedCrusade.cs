/*
 * Supplies crusade opponents for the emulated server from a serialized list of players, turning a
 * player's card list into a network battle deck.
 */
using UnityEngine;
using System;

namespace Balance
{
	namespace EmulatedServer
	{
		public class EmulatedCrusade : SingletonBalanceObject<EmulatedCrusade>
		{
			[Serializable]
			public class CrusadePlayer
			{
				public NetworkProtocol.PublicPlayerInfo playerInfo;
				public Card[]                           cards;
			}

			public CrusadePlayer[] players;

			public NetworkProtocol.Rivals.CrusadeRival GetRival(int level, int power, int index)
			{
				// The rival is always built from the first configured player, so players must hold
				// at least one entry or this indexing throws.
				var player  = players[0];  


				var rival          = new NetworkProtocol.Rivals.CrusadeRival();
		        rival.PlayerInfo   = player.playerInfo;

                rival.BattleDeck = new NetworkProtocol.Cards.Deck();
                rival.BattleDeck.Cards = new System.Collections.Generic.List<NetworkProtocol.Cards.CardInstance>();

                // Deck instance ids start at 1000000 and rise by one per card, and each card takes
                // its level from the player's level.
                int cardId = 1000000;
                foreach (Card card in player.cards)
                {
                    rival.BattleDeck.AddCard(new NetworkProtocol.Cards.CardInstance(cardId++, card, player.playerInfo.Level));
                }

                return rival;
            }
        }
	}
}
