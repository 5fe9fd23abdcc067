/*
 * Base class for balance objects that build battle waves. Subclasses make a deck plus rewards for
 * each wave index and report the delay before the next wave. Extra waves use regular generation
 * unless a subclass overrides it.
 */
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Battle;

namespace Balance
{
	public abstract class CardWavesGenerator : BalanceObject<CardWavesGenerator>
	{
		public class CardWave
		{
			public Deck deck;
			public List<CardDrop> rewards;
		}

		public abstract void GetAssetRefsToPreload(ref List<AssetRef> assetRefs);

		public virtual CardWave GenerateExtraWave(int waveIndex, int randomSeed)
		{
			return GenerateWave(waveIndex, randomSeed);
		}
		public abstract CardWave GenerateWave(int waveIndex, int randomSeed);
		public abstract double GetTimeToNextWave(int currentWaveIndex);
	}
}
