/*
 * Builds a starting PlayerProfile from B.gameSettings.initConfig and fills any profile with the
 * parts the game code reads. CreateProfileFromBalance first copies the start values and runs
 * UpdateProfile so that every part exists. It then adds the starting cards and items through a
 * LocalServicesEnvironment built around the new profile. Last, it sets each renewing timer to the
 * maximum its manager reports. UpdateProfile only creates what is null or missing and never
 * removes or resets anything, so running it again on its own result changes nothing.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using NetworkProtocol.Server;
using Thrift.Unity.Time;

namespace MasterClient
{
	/// <summary>
	/// New players' profiles, made from the balance (GameSettings.initConfig), and the update that
	/// gives a profile every part the current game reads. The update runs at each login, inside the
	/// login transaction, so the server makes the same change when it replays it.
	/// </summary>
	public static class ProfileUpdateManager
	{
		/// <summary>
		/// The order of steps matters. UpdateProfile runs before the managers are built on the
		/// profile, and the timers are set only after the starting cards and items have been added.
		/// The method returns the profile object built here.
		/// </summary>
		public static PlayerProfile CreateProfileFromBalance()
		{
			// The config may lack playerInfo or wallet, and null cards or items lists are skipped
			// below.
			var config = B.gameSettings.initConfig;
			// Level is always 1 and Experience always 0, whatever the config holds. A missing
			// playerInfo gives an empty PlayerInfo. A missing wallet stays null until
			// UpdateProfile gives an empty Wallet with an empty Moneys list.
			var profile = new PlayerProfile
			{
				PlayerInfo = config.playerInfo != null ? config.playerInfo.Copy() : new PlayerInfo(),
				Wallet = config.wallet != null ? config.wallet.Copy() : null,
				Level = 1,
				Experience = 0,
			};
			// This call must come before the managers are built and before the timer lines below.
			// Those read Energy, SkillPoints, the arena, energy shop and chest timers and the
			// challenge list, which UpdateProfile creates when they are missing. It also adds one
			// challenge entry for each balance challenge, and the loop at the end walks those
			// entries.
			UpdateProfile(profile);

			// The starting cards and items go in as rewards do, so their requirements, quests and
			// sales are set up.
			var time = new ManualTrustedTime();
			// The local clock starts at the current UTC time, converted to a Unix timestamp and
			// back.
			time.ResetTime(DateTime.UtcNow.ToUnixTimestamp().ToDateTimeFromUnixTimestamp(), TimeSpan.Zero);
			// env is a local and is not returned; only profile leaves this method.
			var env = new LocalServicesEnvironment(time, LocalServicesEnvironment.Options.None);
			// The server profile wraps this same profile object, together with a client message
			// box whose message list is empty.
			env.SetServerProfileAndCreateManagers(new ServerProfile
			{
				ProfileState = new ProfileState { Profile = profile },
				ClientMessageBox = new ClientMessageBox { Messages = new List<MessageToClient>() },
			}, null);
			// A null cards list adds no cards. Otherwise each card goes through
			// CardManager.AddCard, one at a time, in config order.
			if (config.cards != null)
			{
				foreach (var card in config.cards)
				{
					env.CardManager.AddCard(card);
				}
			}
			if (config.items != null)
			{
				foreach (var stack in config.items)
				{
					// Each stack adds its amount of one item and is labelled "InitProfile".
					env.InventoryManager.AddItem(stack.item, stack.amount, "InitProfile");
				}
			}

			// A new player starts with everything that renews full.
			profile.Energy.Value = env.EnergyManager.MaxValue;
			profile.SkillPoints.Value = env.SkillPointsManager.MaxValue;
			// Arena.Timer, the energy shop timer and the three chest timers all exist here because
			// UpdateProfile created any that were missing.
			profile.Multiplayer.Arena.Timer.Value = env.ArenaTimeManager.MaxValue;
			profile.EnergyShop.EnergyBuyCountRestoreTimer.Value = env.ShopManager.energyBuyCountRestoreTimer.MaxValue;
			profile.ChestShop.BronzeChestTimer.Value = env.ChestShopManager.bronze.MaxValue;
			profile.ChestShop.GoldChestTimer.Value = env.ChestShopManager.gold.MaxValue;
			profile.ChestShop.MagicChestTimer.Value = env.ChestShopManager.magic.MaxValue;
			// On a new profile these are the entries UpdateProfile added, one per balance
			// challenge. The manager is indexed by the same name.
			foreach (var challenge in profile.Challenges.Challenges)
			{
				challenge.Timer.Value = env.ChallengesManager[challenge.Name].MaxValue;
			}
			return profile;
		}

		/// <summary>
		/// Adds what the profile lacks: its parts, their lists, a timer per balance challenge and
		/// the first campaign level. What it has is kept.
		/// </summary>
		public static void UpdateProfile(PlayerProfile profile)
		{
			// In every block a parent is checked before its children, because each child check
			// dereferences the parent. Moving a child line above its parent would throw on a
			// profile that lacks that part.
			if (profile.PlayerInfo == null) profile.PlayerInfo = new PlayerInfo();
			if (profile.VipStatus == null) profile.VipStatus = new VipStatus();
			if (profile.VipStatus.BoughtOneTimeOffers == null) profile.VipStatus.BoughtOneTimeOffers = new List<string>();
			if (profile.Deck == null) profile.Deck = new NetworkProtocol.Cards.Deck();
			if (profile.Deck.Cards == null) profile.Deck.Cards = new List<NetworkProtocol.Cards.CardInstance>();
			if (profile.Deck.States == null) profile.Deck.States = new List<NetworkProtocol.Cards.CardState>();
			if (profile.Inventory == null) profile.Inventory = new NetworkProtocol.Inventory.Inventory();
			if (profile.Inventory.Items == null) profile.Inventory.Items = new List<NetworkProtocol.Inventory.ItemInstance>();
			if (profile.Wallet == null) profile.Wallet = new Wallet();
			if (profile.Wallet.Moneys == null) profile.Wallet.Moneys = new List<Currency>();
			if (profile.Energy == null) profile.Energy = new Energy();
			if (profile.SkillPoints == null) profile.SkillPoints = new SkillPoints();

			// Both campaigns get an empty Levels list if they have none, but only the normal
			// Campaign receives a first level below. EliteCampaign starts with none.
			if (profile.Campaign == null) profile.Campaign = new NetworkProtocol.Campaign.Info();
			if (profile.Campaign.Levels == null) profile.Campaign.Levels = new List<StageLevel>();
			if (profile.EliteCampaign == null) profile.EliteCampaign = new NetworkProtocol.Campaign.Info();
			if (profile.EliteCampaign.Levels == null) profile.EliteCampaign.Levels = new List<StageLevel>();
			var firstLevel = new LevelBalanceRef { Stage = 0, Level = 0, Mode = Mode.Normal };
			// Campaign.Levels must exist before this lookup, which is why the null checks come
			// just above. Stage 0, level 0 in Normal mode is added as Available only when the
			// lookup reports it missing. An existing entry keeps whatever Available value it has.
			if (profile.Campaign[firstLevel].NotFouned)
			{
				profile.Campaign.Levels.Add(new StageLevel { LevelRef = firstLevel, Available = true });
			}

			if (profile.Quests == null) profile.Quests = new NetworkProtocol.Quests.Info();
			if (profile.Quests.Quests == null) profile.Quests.Quests = new List<NetworkProtocol.Quests.QuestInstance>();
			if (profile.Quests.Achievements == null) profile.Quests.Achievements = new List<NetworkProtocol.Quests.AchievementInstance>();
			if (profile.Quests.Tutorials == null) profile.Quests.Tutorials = new List<NetworkProtocol.Quests.TutorialInstance>();
			if (profile.Quests.Events == null) profile.Quests.Events = new List<NetworkProtocol.Quests.EventTimestampInstance>();
			if (profile.DailyRewards == null) profile.DailyRewards = new NetworkProtocol.Profiles.DailyRewards();
			if (profile.DailyRewards.ReceivedRewards == null) profile.DailyRewards.ReceivedRewards = new List<NetworkProtocol.Inventory.ItemInstance>();
			if (profile.DailyRewards.Retention2D == null) profile.DailyRewards.Retention2D = new NetworkProtocol.Profiles.Retention2D();

			// Arena.Timer is created here because CreateProfileFromBalance writes its Value right
			// after calling UpdateProfile.
			if (profile.Multiplayer == null) profile.Multiplayer = new NetworkProtocol.Multiplayer.Info();
			if (profile.Multiplayer.Arena == null) profile.Multiplayer.Arena = new NetworkProtocol.Multiplayer.Arena();
			if (profile.Multiplayer.Arena.Timer == null) profile.Multiplayer.Arena.Timer = new ConsumptionTimer();
			if (profile.Multiplayer.Crusade == null) profile.Multiplayer.Crusade = new NetworkProtocol.Multiplayer.Crusade();
			if (profile.Multiplayer.Crusade.Rivals == null) profile.Multiplayer.Crusade.Rivals = new List<NetworkProtocol.Rivals.CrusadeRival>();
			if (profile.Multiplayer.Crusade.PlayerCardStates == null) profile.Multiplayer.Crusade.PlayerCardStates = new List<NetworkProtocol.Cards.CardState>();

			if (profile.Shops == null) profile.Shops = new NetworkProtocol.Shops.Shops();
			var shops = profile.Shops;
			// A shop created here starts with an empty BoughtItmes list.
			if (shops.Common == null) shops.Common = new NetworkProtocol.Shops.CommonShop { BoughtItmes = new List<int>() };
			if (shops.Goblin == null) shops.Goblin = new NetworkProtocol.Shops.GoblinShop { BoughtItmes = new List<int>() };
			if (shops.Godfather == null) shops.Godfather = new NetworkProtocol.Shops.GodFatherShop { BoughtItmes = new List<int>() };
			if (shops.Arena == null) shops.Arena = new NetworkProtocol.Shops.ArenaShop { BoughtItmes = new List<int>() };
			if (shops.GrandArena == null) shops.GrandArena = new NetworkProtocol.Shops.GrandArenaShop { BoughtItmes = new List<int>() };
			if (shops.Crusade == null) shops.Crusade = new NetworkProtocol.Shops.CrusadeShop { BoughtItmes = new List<int>() };
			if (shops.Soul == null) shops.Soul = new NetworkProtocol.Shops.SoulShop { BoughtItmes = new List<int>() };
			if (shops.Guild == null) shops.Guild = new NetworkProtocol.Shops.GuildShop { BoughtItmes = new List<int>() };
			// The three chest timers and the energy shop timer must exist, since
			// CreateProfileFromBalance sets their values.
			if (profile.ChestShop == null) profile.ChestShop = new NetworkProtocol.Shops.ChestShop();
			if (profile.ChestShop.BronzeChestTimer == null) profile.ChestShop.BronzeChestTimer = new ConsumptionTimer();
			if (profile.ChestShop.GoldChestTimer == null) profile.ChestShop.GoldChestTimer = new ConsumptionTimer();
			if (profile.ChestShop.MagicChestTimer == null) profile.ChestShop.MagicChestTimer = new ConsumptionTimer();
			if (profile.EnergyShop == null) profile.EnergyShop = new NetworkProtocol.Shops.EnergyShop();
			if (profile.EnergyShop.EnergyBuyCountRestoreTimer == null) profile.EnergyShop.EnergyBuyCountRestoreTimer = new ConsumptionTimer();
			if (profile.Sales == null) profile.Sales = new NetworkProtocol.Sales.Sales();
			if (profile.Sales.HeroPackSales == null) profile.Sales.HeroPackSales = new List<NetworkProtocol.Sales.HeroPackSale>();
			if (profile.Sales.SubscriptionSale == null) profile.Sales.SubscriptionSale = new NetworkProtocol.Sales.MiniSubscriptionSale();
			if (profile.Midas == null) profile.Midas = new NetworkProtocol.Midas.Midas();
			if (profile.SpendHardCurrency == null) profile.SpendHardCurrency = new SpendHardCurrencyInfo();
			if (profile.SpendHardCurrency.Heroes == null) profile.SpendHardCurrency.Heroes = new List<int>();
			if (profile.SpendHardCurrency.BoughtHeroes == null) profile.SpendHardCurrency.BoughtHeroes = new Dictionary<string, int>();
			if (profile.SpendHardCurrency.FarmHeroes == null) profile.SpendHardCurrency.FarmHeroes = new Dictionary<string, int>();

			if (profile.Challenges == null) profile.Challenges = new NetworkProtocol.Challenges.Info();
			if (profile.Challenges.Challenges == null) profile.Challenges.Challenges = new List<NetworkProtocol.Challenges.ChallengeInfo>();
			// With no challenges in the balance, no entries are added. Entries already in the
			// profile are kept even if the balance no longer lists them.
			if (B.gameSettings.challenges != null)
			{
				foreach (var challenge in B.gameSettings.challenges)
				{
					// Entries are matched by name, so a name listed twice in the balance still
					// gives one entry. For example, balance names A, B, A on a profile that
					// already holds B add only one entry, A.
					if (profile.Challenges.Challenges.Find(x => x.Name == challenge.name) == null)
					{
						profile.Challenges.Challenges.Add(new NetworkProtocol.Challenges.ChallengeInfo { Name = challenge.name, Timer = new ConsumptionTimer() });
					}
				}
			}

			if (profile.SocialFriends == null) profile.SocialFriends = new SocialFriendsData();
			if (profile.SocialFriends.RecievedRewards == null) profile.SocialFriends.RecievedRewards = new List<BalanceRef>();
			if (profile.SocialFriends.ExpBuff == null) profile.SocialFriends.ExpBuff = new SocialFriendsExperienceBuff();
			if (profile.Chat == null) profile.Chat = new NetworkProtocol.Chat.Info();
			if (profile.Chat.BlockList == null) profile.Chat.BlockList = new List<PublicPlayerInfo>();
			if (profile.TimeZone == null) profile.TimeZone = new NetworkProtocol.TimeZone();
			if (profile.Tutorials == null) profile.Tutorials = new NetworkProtocol.Tutorials.Info();
			if (profile.Statistics == null) profile.Statistics = new NetworkProtocol.Profiles.ProfileStatistics();
			if (profile.LocalNotifications == null) profile.LocalNotifications = new NetworkProtocol.LocalNotifications();
			if (profile.LocalNotifications.Notifications == null) profile.LocalNotifications.Notifications = new List<NetworkProtocol.LocalNotification>();
			// Every type has its entry, on until the player turns it off (a missing one counts as off
			// and gets no switch in the settings).
			foreach (LocalNotificationType type in Enum.GetValues(typeof(LocalNotificationType)))
			{
				// Entries are matched by Type. A type already present keeps its Enabled flag, and
				// repeated runs never add a second entry for the same type.
				if (profile.LocalNotifications.Notifications.Find(x => x.Type == type) == null)
					profile.LocalNotifications.Notifications.Add(new NetworkProtocol.LocalNotification { Type = type, Enabled = true });
			}
			if (profile.ServerNotifications == null) profile.ServerNotifications = new NetworkProtocol.ServerNotifications();
			if (profile.ServerNotifications.Notifications == null) profile.ServerNotifications.Notifications = new List<NetworkProtocol.ServerNotification>();
		}
	}
}
