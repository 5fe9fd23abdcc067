/*
 * A serializable pair of an evolution receipt and a flag that marks it hidden.
 */
using System.Security.AccessControl;
using UnityEngine;
using NetworkProtocol.Cards;
using NetworkProtocol;

namespace Balance
{
	[System.Serializable]
	public class CardEvolution
	{
		public EvolutionReceipt receipt;
		public bool hidden;
	}
}
