/*
 * A wave generator that replays hand-authored waves, so its output depends only on waveIndex and
 * whether an extra wave is asked for. Regular and extra waves are picked by cycling through their
 * arrays. Extra waves fall back to the regular list when none are defined. Each wave becomes a new
 * deck whose cards take their level, stars and rarity from the wave. The cards also get
 * auto-unlocked skills, recomputed stats and a matching battle state.
 */
using System;
using NetworkProtocol.Cards;
using System.Collections.Generic;
using NetworkProtocol.Battle;
using System.Linq;
using NetworkProtocol;

namespace Balance
{
	public class PredefinedCardWavesGenerator : CardWavesGenerator
	{
		[Serializable]
		public class Wave
		{
			public BattleDetails.CardTemplate[] cards;
			public double secondsToNextWave;
			public int level = 1;
			public int rarity = 1;
			public int stars = 1;
		}

		public Wave[] predefinedWaves = new Wave[0];
		public Wave[] predefinedExtraWaves = new Wave[0];

		public override void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
		{
			// Assets are preloaded for every card in both the regular and the extra waves.
			foreach (var wave in predefinedWaves.Concat(predefinedExtraWaves))
			{
				foreach (var card in wave.cards)
				{
					card.card.GetAssetRefsToPreload(ref assetRefs);
				}
			}
		}

		public override CardWave GenerateWave(int waveIndex, int randomSeed)
		{
			return GenerateWaveImpl(waveIndex, randomSeed, false);
		}

		public override CardWave GenerateExtraWave(int waveIndex, int randomSeed)
		{
			return GenerateWaveImpl(waveIndex, randomSeed, true);
		}

		private CardWave GenerateWaveImpl(int waveIndex, int randomSeed, bool isExtraWave)
		{
			// With 3 regular waves, waveIndex 4 uses wave 1. predefinedWaves must be non-empty, or
			// the modulo throws.
			var wave = isExtraWave && predefinedExtraWaves.Length > 0 ? predefinedExtraWaves[waveIndex % predefinedExtraWaves.Length] : predefinedWaves[waveIndex % predefinedWaves.Length];
			var cardWave = new CardWave();
			cardWave.deck = new Deck();
			cardWave.deck.Cards = new List<CardInstance>();
			cardWave.deck.States = new List<CardState>();
			// Rewards stay empty for predefined waves.
			cardWave.rewards = new List<CardDrop>();
			var networkIdToTemplate = new Dictionary<BattleDetails.CardTemplate, int>();

			// Each wave gets a block of 1000 ids: wave 2 starts at 1002000 and its third card gets
			// 1002002. Waves stay apart while a wave holds fewer than 1000 cards.
			int generatedNetworkIdStart = 1000000 + (waveIndex * 1000);
			foreach (var card in wave.cards)
			{
				networkIdToTemplate.Add(card, generatedNetworkIdStart);
				var instance = card.GenerateCardInstance(generatedNetworkIdStart);

				instance.Level = wave.level;
                instance.Stars = wave.stars;
				instance.Rarity = wave.rarity;

                // A skill slot is handled only when it has both a rarity threshold and a matching
                // skill on the card. A level-0 skill unlocked by the wave's rarity is set to the
                // card level minus that slot's cap, so level 30 with cap 10 gives skill level 20.
                for (int i = 0; i < B.cardSettings.unlockSkillAtRarity.Length; i++)
                {
                    if (i >= instance.Skills.Count)
                        break;
                    int rarityCap = B.cardSettings.unlockSkillAtRarity[i];
                    if (instance.Skills[i].Level == 0 && instance.Rarity >= rarityCap)
                    {
                        int skillCap = B.cardSettings.skillLevelCap[i];
                        instance.Skills[i].Level = instance.Level - skillCap;
                    }
                }

				// Stats must be recomputed after level, stars, rarity and skills change, so that
				// the HP copied into the state below is current.
				instance.UpdateStats();

				cardWave.deck.Cards.Add(instance);
				// The state shares the card's network id and starts with full HP, zero mana and
				// the template's boss flag.
				var state = new CardState();
				state.NetworkId = generatedNetworkIdStart;
				state.Hp = instance.stats.hp;
				state.Mana = 0;
				state.Boss = card.boss;
				cardWave.deck.States.Add(state);
				generatedNetworkIdStart++;
			}

			return cardWave;
		}

		public override double GetTimeToNextWave(int currentWaveIndex)
		{
			// Only the regular wave list is used here, cycled the same way as in wave selection.
			return predefinedWaves[currentWaveIndex % predefinedWaves.Length].secondsToNextWave;
		}
	}
}
