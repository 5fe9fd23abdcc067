/*
 * An evolution recipe made of conditions, all of which must hold.
 */
using System.Security.AccessControl;
using UnityEngine;
using NetworkProtocol.Cards;
using NetworkProtocol;

namespace Balance
{
	public class EvolutionReceipt : BalanceObject<EvolutionReceipt>
	{
		public EvolutionCondition[] conditions;

		public bool isMeet(CardInstance card, PlayerProfile player)
		{
			// The loop stops at the first failing condition, and an empty list counts as met.
			foreach(var c in conditions)
			{
				if (!c.isMeet(card, player))
					return false;
			}
			return true;
		}
		
	}
}
