/*
 * Root balance singleton that collects the game configuration: the player's starting config,
 * energy and skill point restoration, feature unlock levels, and the settings objects for battle,
 * items, cards, resources, stores, shops, arena, crusade, chat, visuals, sales, bots and friends.
 * Several nested serializable classes add small calculations on top of their data. They turn
 * campaign stages into card experience, reset attempts into crystal prices, VIP status into
 * benefit rows, battle text types into colors, and Midas uses into prices and rewards. The class
 * also builds the support e-mail link and picks the server URL list by build type.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using NetworkProtocol.Shops;
using System.Linq;
using UnityEngine;
using UnityHttp;

namespace Balance
{
	public class GameSettings : SingletonBalanceObject<GameSettings>
	{
		public InitPlayerConfig initConfig;
		public CampaignSettings campaign;

		public TimeSpanContainer energyRestorationPeriod;
		public ValueByLevelFormula maxEnergy;
		public double energyToExp = 1;
		public int maxSkillPoints = 10;
		public int maxTeamLevel = 90;

		public TimeSpanContainer skillPointsRestorationPeriod;
		public Map map;
		public TeamUpgradeSettings teamUpgradeSettings;
		/// <summary>
		/// A second name for teamUpgradeSettings; both return the same object.
		/// </summary>
		public TeamUpgradeSettings teamExpByLevel
		{
			get
			{
				return teamUpgradeSettings;
			}
		}
		public BattleSettings battleSetings;
		public TutorialSettings tutorialSettings;
		public int maxTeamNameLength = 10;
		public int eggesUnlockLevel = 10;
		public int shopUnlockLevel = 10;
		public int treeOfLifeUnlockLevel = 10;
		public int churchUnlockLevel = 10;
		public int bardelUnlockLevel = 10;
		public int travelUnlockLevel = 10;
		public int priestessUnlockLevel = 9;
		public int skillLevelUpUnlockLevel = 3;
		public int midasUnlockLevel = 13;
		public ItemSettings itemSettings;
		public CardSystemSettings cardSettings;
		public ResourcesSettings resourceSettings;
		public HardStoreSettings hardCurrecnyStoreSettings;
		public ChestShopSettings chestShop;
		public ShopsSettings shops;

		public NotificationSettings notificationSettings;

		public Challenge[] challenges;
		public Crusade crusade;

		public double powerToCardExp = 0.1;
		public ChatSettings chat;

		public ArenaSettings arena;

		public VisualSettings visual;

		public Midas midas;

		public TimeZoneSettings timeZone;

		public SalesSettings sales;

		public Retention2DReward retention2D;
		public CampaignLevel dailyRewardsActivationLevel;
		public float syncTransactionServerFirstTime = 5f;
		public float syncTransactionServerTime = 30f;
		public bool saveTransactionLocaly = true;
		public float saveTransactionTime = 3f;
		public bool useOptimizeTransactionContext = true;
		public MailToDevelopers mail;
		public BotSettings botGenerator;

		public FriendsSettings friends;
		public SpendHardCurrencySettings spendHardCurrency;
		public FeatureSettings featureSettings;

		#region Satatus benefits

		[Serializable]
		public class CampaignSettings
		{
			[SerializeField]
			private ExpByStageLevelFormula cardExpByStageLevel;

			[SerializeField]
			private ExpByStageLevelFormula cardExpByStageLevelElite;

			public int autoBattleTicketsPrice = 1;
			public int dropCoeff = 1;

			public int eliteAttemps = 3;

			[SerializeField]
			protected ValueModifierTable eliteResetPrice;

			/// <summary>
			/// Uses the normal formula only for Mode.Normal and the elite formula for any other
			/// mode. Stage and level are shifted to one-based values, so Stage 0, Level 2 reads
			/// GetValue(1, 3).
			/// </summary>
			public int GetExpirience(LevelBalanceRef level)
			{
				if(level.Mode == Mode.Normal)
					return cardExpByStageLevel.GetValue(level.Stage + 1, level.Level + 1);
				return cardExpByStageLevelElite.GetValue(level.Stage + 1, level.Level + 1);
			}

			/// <summary>
			/// Reads the table at resetAttempt + 1 and casts the result to int, which drops any
			/// fraction, so the first reset (attempt 0) uses row 1. The amount goes into Free
			/// crystals.
			/// </summary>
			public Currency GetEliteResetPrice(int resetAttempt)
			{
				return new Currency { Free = (int)eliteResetPrice.GetModifier(resetAttempt + 1), Type = CurrencyType.Crystals };
			}
		}

		[Serializable]
		public class VipStatus
		{
			[Serializable]
			public class Benefits
			{
				public int currencyForUnlock;
				public bool canUseQuickTrips;
				public int freeTickets;
				public int resetSkillPointsTimes;
				public int resetEliteLevelTimes;
				public int resetArenaAttemptsTimes;
				public int resetCrusadeAttempsTimes;
				public bool skipArenaWaitTime;
				public int resetGrandArenaAttempsTimes;
				public bool skipGrandArenaWaitTime;
				public int additionalSkillPoints;
				public double campaignCoinsMultiplier;
				public int restoreEnergyTimes;
				public int midasTimes;
				public double bonusAmberPersent;
			}

			/// <summary>
			/// One row per VIP status, indexed by the status number. Both indexers read this array
			/// directly and throw on an out-of-range status.
			/// </summary>
			public Benefits[] benefits;
			public int resetSkillPointsPrice = 10;

			public int Length
			{
				get { return benefits.Length; }
			}

			public Benefits this[int index]
			{
				get { return benefits[index]; }
			}

			public Benefits this[NetworkProtocol.VipStatus status]
			{
				get { return benefits[status.Status]; }
			}

			/// <summary>
			/// True for the last row or any status above it: with five rows, status 4 and higher
			/// count as maximum.
			/// </summary>
			public bool IsMaxVip(int status)
			{
				return status >= benefits.Length - 1;
			}
		}

	 	#endregion

		/// <summary>
		/// Created inline, so the field refers to an instance before any data is assigned.
		/// </summary>
		public VipStatus vip = new VipStatus();

		[Serializable]
		public class ChatSettings
		{
			public int worldChatMaxMessages = 10;
			public int worldChatRefreshPriceCrystals = 30;
		}

		[Serializable]
		public class ArenaSettings
		{
			public int maxAttemps = 5;
			public int maxAttempsInRow = 1;
			public TimeSpanContainer restorationPeriod;
			public Currency resetTimerPrice;
			public Currency restoreAttemptsPrice;
			public List<ItemStack> defendRewards;
			public TimeSpanContainer replayLiveTime;
			public int rivalsInRequests = 50;
			public int maxReplayCount;
			public int resultsReviewHour;
			public ArenaDailyRankRewards dailyRankRewards;
			public ArenaRankRecordRewards rankRecordRewards;
		}

		[Serializable]
		public class VisualSettings
		{
			public Vector3 layoutEffectsBasePosition;
			public Vector3 layoutEffectsOffset;
			public float hpAppearTime = 2f;
			public float hpAppearTimeDeath = 0.3f;

			[Serializable]
			public class BattleTextColors
			{
				public Color player;
				public Color rival;
			}

			public enum BattleTextType
			{
				CommonDamage,
				HolyDamage,
				Heal,
				EnergyChange,
				CriticalDamage,
				Miss,
				KillingReward,

				Stunned,
				Bleed,
				Poison,
				Burn,
				Exile,
				Silence,
				Blind,
				Disarm,
				Fear,
				Panic,
				Slow,
				Hastle,

				Armored,
				Unarmored,

				Invise,
				Hidden,

				Healed,

				Immune,
			}

			[SerializeField]
			public Dictionary<BattleTextType, BattleTextColors> colors;

			/// <summary>
			/// A type with no entry yields black; enemy selects the rival color, otherwise the
			/// player color. colors must be non-null, since TryGetValue is called on it directly.
			/// </summary>
			public Color GetColor(BattleTextType type, bool enemy)
			{
				BattleTextColors cols;
				if(colors.TryGetValue(type, out cols))
				{
					return enemy ? cols.rival : cols.player;
				}
				return Color.black;
			}
		}

		[Serializable]
		public class Midas
		{
			[Serializable]
			public class Modifier
			{
				public double probability;
				public int multiplyer;
			}

			public class RewardTable
			{
				/// <summary>
				/// Evaluates a serialized math expression and casts the result to int, dropping any
				/// fraction. attemptFrom and attemptTo give the range of uses that GetReward
				/// matches against.
				/// </summary>
				public class RewardFormula : MathExpressionSerialized<RewardFormula>
				{
					public int attemptFrom;
					public int attemptTo;

					//параметры для формулы
					//0 - уровень аккаунта
					//1 - количество использованных попыток
					[MathExpressionEvaluator]
					public int GetReward(int accountLevel, int useAttempt)
					{
						return (int)EvaluateMathExpression(accountLevel, useAttempt);
					}
				}

				public RewardFormula[] rewardFormulas;
			}

			public Modifier[] modifiers;

			[SerializeField]
			protected ValueModifierTable priceTable;

			[SerializeField]
			protected RewardTable rewardTable;

			/// <summary>
			/// Uses are counted from one: consumedCount 0 reads the price of use 1, and the table
			/// value is rounded to the nearest integer.
			/// </summary>
			public int GetPrice(int consumedCount)
			{
				var useAttempt = consumedCount + 1;
				return MathfExt.RoundToInt(priceTable.GetModifier(useAttempt));
			}

			/// <summary>
			/// Checks formulas in array order and takes the first whose range contains the use
			/// number, so overlapping ranges resolve to the earlier entry. For example,
			/// consumedCount 2 tests use 3. If no range matches, the last formula is used, and an
			/// empty array makes Last() throw.
			/// </summary>
			public int GetReward(int accountLevel, int consumedCount)
			{
				var useAttempt = consumedCount + 1;

				foreach(var rewardFormula in rewardTable.rewardFormulas)
				{
					if(useAttempt.IsBetween(rewardFormula.attemptFrom, rewardFormula.attemptTo))
						return rewardFormula.GetReward(accountLevel, useAttempt);
				}

				return rewardTable.rewardFormulas.Last().GetReward(accountLevel, useAttempt);
			}
		}

		[Serializable]
		public class TimeZoneSettings
		{
			public int resetHour = 5;
			public TimeSpanContainer restorationPeriod;
			public int arenaResetHour = 5;
		}

		[Serializable]
		public class MailToDevelopers
		{
			public string email;

			/// <summary>
			/// Builds a mailto URI from a URL-encoded, localized subject and body, then opens it.
			/// The subject carries the player name, or the UUID when the name is empty. The body
			/// holds a greeting plus the player UUID, device id and access token. Only the address
			/// and subject are written to the log.
			/// </summary>
			public void MailTo()
			{
				var subject = Http.UrlEncode(LC.T(@"support_subject",
					!string.IsNullOrEmpty(R.profile.PlayerInfo.Name) ? R.profile.PlayerInfo.Name : R.playerUuid));

				var body = LC.T(@"support_hello");
				var playerInfo = LC.T(@"support_player_info",
					R.playerUuid, RuntimeSettings.Instance.DeviceId, AccessTokenAccessor.Instance.AccessToken.Token);
				body = Http.UrlEncode(body + playerInfo);

				var uri = string.Format("mailto:{0}?subject={1}&body={2}", email, subject, body);
				LogModule<LogModuleConfigs.Global>.i(string.Format("mailto:{0}?subject={1}", email, subject));
				Application.OpenURL(uri);
			}
		}

		public class ServerUrls
		{
			public class UrlInfo
			{
				public string caption;
				public string url;
			}

			[SerializeField]
			private UrlInfo[] realUrls;

			[SerializeField]
			private UrlInfo[] debugUrls;

			/// <summary>
			/// Debug builds get debugUrls; other builds get realUrls.
			/// </summary>
			public UrlInfo[] urls { get { return Debug.isDebugBuild ? debugUrls : realUrls; } }

			public int activeServerIndex = 0;
		}

		public ServerUrls serverUrls;
	}
}
