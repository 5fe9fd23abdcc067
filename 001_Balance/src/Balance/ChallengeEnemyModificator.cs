/*
 * Serializable enemy modifiers that a challenge can apply to a battle card. Each concrete modifier
 * sets one damage-ignore flag on the card passed to Apply.
 */
using System;
using NetworkProtocol;
using UnityEngine;
using NetworkProtocol.Cards;
using NetworkProtocol.Battle;

namespace Balance
{
	[System.Serializable]
	public abstract class ChallengeEnemyModificator
	{
		public abstract void Apply(BattleCard card);
	}

	[System.Serializable]
	public class PhysDamageIgnoreModificator : ChallengeEnemyModificator
	{
		public override void Apply(BattleCard card)
		{
			card.IsIngorePhysDamage = true;
		}
	}

	[System.Serializable]
	public class MagicDamageIgnoreModificator : ChallengeEnemyModificator
	{
		public override void Apply(BattleCard card)
		{
			card.IsIngoreMagicDamage = true;
		}
	}
}
