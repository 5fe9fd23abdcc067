/*
 * Starts a test battle when the scene starts, choosing the kind by the inspector-set TestType:
 * hand-built decks for both sides, a campaign wave as the enemy, one stored replay, or an
 * automatic run of every listed replay. Decks come from CardTemplate entries, which turn inspector
 * card settings into CardInstance objects. Replays are read from files under the application data
 * folder, named after the listed TextAssets.
 */
using System;
using System.Collections.Generic;
using Balance;
using FullInspector;
using LogModuleConfigs;
using Application = UnityEngine.Application;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using Thrift.Unity.Transport;
using UnityEngine;

public class BattleTestAutoStart : BaseBehavior
{
	public enum TestType
	{
		Common,
		Campaign,
		FromReplay,
		AllReplays
	}

	[Serializable]
	public class CardTemplate
	{
		public Card card;

		public int rarity;

		public int level = 1;

		public int stars = 1;

		/// <summary>
		/// Builds a card with the template's rarity and stars. It then opens each skill slot still
		/// at level 0 whose unlock rarity the card meets, setting that slot to card level minus the
		/// slot's cap; level 10 with cap 4 gives skill level 6. The pass stops at the shorter of
		/// the unlock table and the card's skill list, and stats are recomputed afterward.
		/// </summary>
		public CardInstance GenerateCardInstance(int networkId = -1)
		{
			CardInstance cardInstance = new CardInstance(networkId, card, level);
			cardInstance.Rarity = rarity;
			cardInstance.Stars = stars;
			cardInstance.UpdateStats();
			for (int i = 0; i < B.cardSettings.unlockSkillAtRarity.Length; i++)
			{
				if (i >= cardInstance.Skills.Count)
				{
					break;
				}
				int unlockRarity = B.cardSettings.unlockSkillAtRarity[i];
				if (cardInstance.Skills[i].Level == 0 && cardInstance.Rarity >= unlockRarity)
				{
					int levelCap = B.cardSettings.skillLevelCap[i];
					cardInstance.Skills[i].Level = cardInstance.Level - levelCap;
				}
			}
			cardInstance.UpdateStats();
			return cardInstance;
		}
	}

	[Serializable]
	public class CommonBattleDetail
	{
		[SerializeField]
		private CardTemplate[] playerCards;

		[SerializeField]
		private CardTemplate[] enemyCards;

		public Background background;

		/// <summary>
		/// Each read of player or enemy builds a new deck. Player ids start at 1 and enemy ids at
		/// 1000000, so the two sides get distinct network ids.
		/// </summary>
		public Deck player => GenerateDeck(playerCards, 1);

		public Deck enemy => GenerateDeck(enemyCards, 1000000);

		private Deck GenerateDeck(CardTemplate[] cardTemplates, int generatedNetworkIdStart)
		{
			Deck deck = new Deck();
			deck.Cards = new List<CardInstance>();
			deck.States = new List<CardState>();
			int networkId = generatedNetworkIdStart;
			foreach (CardTemplate cardTemplate in cardTemplates)
			{
				CardInstance cardInstance = cardTemplate.GenerateCardInstance(networkId);
				// Runs the unlock pass again without the level-0 check, so every slot the card's
				// rarity unlocks ends at card level minus its cap.
				for (int j = 0; j < B.cardSettings.unlockSkillAtRarity.Length; j++)
				{
					if (j >= cardInstance.Skills.Count)
					{
						break;
					}
					int unlockRarity = B.cardSettings.unlockSkillAtRarity[j];
					if (cardInstance.Rarity >= unlockRarity)
					{
						int levelCap = B.cardSettings.skillLevelCap[j];
						cardInstance.Skills[j].Level = cardInstance.Level - levelCap;
					}
				}
				cardInstance.UpdateStats();
				deck.AddCard(cardInstance);
				networkId++;
			}
			return deck;
		}
	}

	public const string kReplayPath = "battleInfo.txt";

	[SerializeField]
	private List<TextAsset> replayFiles;

	[SerializeField]
	private TestType type;

	[SerializeField]
	private CommonBattleDetail commonBattle;

	[SerializeField]
	[InspectorShowIf("type", TestType.Campaign)]
	private CampaignLevel campaignLevel;

	[SerializeField]
	[InspectorShowIf("type", TestType.Campaign)]
	[Range(0f, 2f)]
	private int wave;

	public static void SaveReplay(BattleReplay replay)
	{
		LogModule<Global>.i("Save replay {0}", replay);
		// Writes to the same file in the data folder every time, the name that kReplayPath holds.
		TSerializer.Write(replay, new System.IO.FileInfo(System.IO.Path.Combine(Application.dataPath, "battleInfo.txt")));
	}

	[InspectorButton]
	private void UpdateReplays()
	{
	}

	private void Start()
	{
		if (type == TestType.AllReplays)
		{
			foreach (TextAsset replayFile in replayFiles)
			{
				BattleReplay replay = new BattleReplay();
				// The path comes from the asset's name plus .txt, not from the TextAsset's
				// contents. Each replay's auto-battle result code is logged.
				System.IO.FileInfo path = new System.IO.FileInfo(System.IO.Path.Combine(Application.dataPath, replayFile.name + ".txt"));
				TSerializer.Read(replay, path);
				LogModule<Global>.e(ArenaAutoComplete.PerformAutoBattle(replay.BattleInfo).ResultCode);
			}
		}
		else if (type == TestType.FromReplay)
		{
			BattleReplay replay = new BattleReplay();
			// Only the first listed replay is used, and an empty list throws here.
			System.IO.FileInfo path = new System.IO.FileInfo(System.IO.Path.Combine(Application.dataPath, replayFiles[0].name + ".txt"));
			R.battleController.StartReplayBattle(TSerializer.Read(replay, path));
		}
		else
		{
			R.battleController.StartTestBattle(commonBattle.player.Cards, GetEnemyCards());
		}
	}

	private List<CardInstance> GetEnemyCards()
	{
		if (type == TestType.Campaign)
		{
			// wave indexes the campaign level's waves, and the enemy ids again start at 1000000.
			return campaignLevel.waves[wave].GenerateDeck(1000000, campaignLevel.level, campaignLevel.stars, campaignLevel.rarity, 1.0).Cards;
		}
		return commonBattle.enemy.Cards;
	}
}
