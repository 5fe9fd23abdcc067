/*
 * Evolution conditions, each checked against a card instance and the player who owns it. The base
 * class logs an error and reports the condition as met, and each concrete condition here overrides
 * isMeet.
 */
using System.Security.AccessControl;
using UnityEngine;
using NetworkProtocol.Cards;
using NetworkProtocol;

namespace Balance
{
	public class EvolutionCondition : BalanceObject<EvolutionCondition>
	{

		public bool hidden;

		public virtual bool isMeet(CardInstance card, PlayerProfile player)
		{
			LogModule<LogModuleConfigs.Global>.e("method have to be overriden!");

			return true;
		}
	}

	public class EvolutionLevelCondition : EvolutionCondition
	{
		public int level;

		public override bool isMeet(CardInstance card, PlayerProfile player)
		{
			// The condition is met when the card's level is at least the required level, so a
			// level-10 card meets a requirement of 10.
			return card.Level >= level;
		}
	}

	public class EvolutionResourceCondition : EvolutionCondition
	{
		public int amount;
		public ResourceType type;

		public override bool isMeet(CardInstance card, PlayerProfile player)
		{
			return true;
		}
	}

	public class EvolutionCardCondition : EvolutionCondition
	{
		public Card card;

		public override bool isMeet(CardInstance cardInstance, PlayerProfile player)
		{
			// This ignores the card instance and is met when any card in the player's deck is the
			// required card.
			return player.Deck.Cards.FindIndex(c => c.card == this.card) != -1;
		}
	}
}
