/*
 * Builds and holds the services for one server profile, for client use or for server replay.
 * SetServerProfileAndCreateManagers stores the profile and gives it a client message box with a
 * message list if it lacks one. It then makes a fresh server message box, picks device or empty
 * storage, and builds each manager with this environment as its only argument. Last, it hands the
 * managers to the parts of the profile that display them and fixes the order of the time-based
 * managers. Profile, IsTestUser and the client message box properties read through the stored
 * profile, so they throw until that call has run. The manager properties stay null until then.
 */
using System;
using System.Collections.Generic;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using NetworkProtocol.ServerMessages;
using Thrift.Unity.Time;
using Thrift.Unity.Transactions;

namespace NetworkProtocol
{
	/// <summary>
	/// The environment of one server profile. The managers are made anew for each profile by
	/// SetServerProfileAndCreateManagers, which must run before the services are called.
	/// </summary>
	public class LocalServicesEnvironment : ILocalServicesEnvironment, ITransactionContextGetter
	{
		/// <summary>
		/// Fixed once in the constructor; IsServer is true only for Server.
		/// </summary>
		public enum Options
		{
			None,
			/// <summary>
			/// Replaying transactions on the server: the managers also report statistics.
			/// </summary>
			Server,
		}

		/// <summary>
		/// Read on every access to TrustedTime and TrustedTimeUtc; the environment never caches a
		/// time.
		/// </summary>
		private readonly ITrustedTime trustedTime;
		private readonly Options options;
		/// <summary>
		/// Replaced on each SetServerProfileAndCreateManagers call; every profile-backed property
		/// below reads it again on each access.
		/// </summary>
		private ServerProfile serverProfile;
		/// <summary>
		/// Null until the first profile is set, so ShouldRefreshTimeBasedManagers throws and
		/// TimeBasedManagers returns null before then.
		/// </summary>
		private List<ITimeBasedManager> timeBasedManagers;

		/// <summary>
		/// TrustedTime, TrustedTimeUtc and IsServer work straight after construction; the rest wait
		/// for a profile.
		/// </summary>
		public LocalServicesEnvironment(ITrustedTime trustedTime, Options options)
		{
			this.trustedTime = trustedTime;
			this.options = options;
		}

		/// <summary>
		/// Steps run in a fixed order: boxes and storage, then managers, then profile wiring, then
		/// the time list. The wiring and the list pass managers that must already exist.
		/// </summary>
		public void SetServerProfileAndCreateManagers(ServerProfile serverProfile, string playerUuid)
		{
			this.serverProfile = serverProfile;
			// A profile that arrives without a message box gets an empty one, so
			// ClientMessageBoxInstance is non-null after this call.
			if (serverProfile.ClientMessageBox == null)
			{
				serverProfile.ClientMessageBox = new NetworkProtocol.Server.ClientMessageBox();
			}
			// The same applies to a box whose message list is null.
			if (serverProfile.ClientMessageBox.Messages == null)
			{
				serverProfile.ClientMessageBox.Messages = new List<MessageToClient>();
			}
			// The box gets its back-reference only after its list is ensured.
			serverProfile.ClientMessageBox.SetLocalServicesEnvironment(this);
			// The server box is not stored in the profile. Each call starts it with an empty list,
			// so messages queued for a previous profile are not carried over.
			ServerMessageBox = new ServerMessageBox { Messages = new List<MessageToServer>() };
			ServerMessageBox.SetLocalServicesEnvironment(this);
			// The server replays for every player, so it keeps nothing per device.
			LocalStorage = playerUuid != null ? new DeviceStorage(playerUuid) : new EmptyStorage("server");

			// Constructors run in this order while the properties still hold the previous values.
			// On the first call, a manager that reads a sibling property in its constructor sees
			// null for any manager built after it. On later calls it sees the previous profile's
			// manager, for example InventoryManager seeing the old MoneyManager.
			InventoryManager = new InventoryManager(this);
			MoneyManager = new MoneyManager(this);
			CardManager = new CardManager(this);
			PlayerManager = new PlayerManager(this);
			CampaignManager = new CampaignManager(this);
			EnergyManager = new EnergyManager(this);
			SkillPointsManager = new SkillPointsManager(this);
			ArenaTimeManager = new ArenaTimeManager(this);
			ShopManager = new ShopManager(this);
			ChestShopManager = new ChestShopManager(this);
			SalesManager = new SalesManager(this);
			RewardsManager = new RewardsManager(this);
			ChallengesManager = new ChallengesManager(this);
			SocialManager = new SocialFriendsManager(this);
			QuestManager = new QuestManager(this);

			// The profile parts that show manager state.
			Profile.Shops.SetLocalServicesEnvironment(this);
			// Profile reads the serverProfile set at the top of this method, so these parts belong
			// to the new profile.
			Profile.ChestShop.SetManager(ChestShopManager);
			Profile.EnergyShop.SetManager(ShopManager);
			Profile.Multiplayer.Arena.SetManager(ArenaTimeManager);
			Profile.Energy.SetEnergyManager(EnergyManager);
			Profile.SkillPoints.SetSkillPointsManager(SkillPointsManager);
			Profile.Sales.SetManager(SalesManager);
			Profile.Quests.SetQuestManager(QuestManager);

			// Daily resets come first, so the timers below refill from the reset values.
			timeBasedManagers = new List<ITimeBasedManager>
			{
				new ProgressTimeManager(this),
				EnergyManager,
				SkillPointsManager,
				ArenaTimeManager,
				ShopManager.energyBuyCountRestoreTimer,
				ShopManager,
				ChestShopManager,
				ChallengesManager,
				RewardsManager,
				new PurchaseTimeManager(this),
				new ArenaRankTimeManager(this),
				QuestManager,
			};
		}

		/// <summary>
		/// On the server, before a transaction is replayed: the client state it was recorded in. A
		/// transaction recorded without a context leaves the state as it is.
		/// </summary>
		public void SetTransactionContext(TransactionContext context)
		{
			// Only the client message box takes the context; managers and storage are left as they
			// are.
			if (context != null)
			{
				ClientMessageBoxInstance.SetTransactionContext(context);
			}
		}

		/// <summary>
		/// Builds a new context on each call holding only the client box's last seen message id.
		/// SetTransactionContext hands such a context back to the same box.
		/// </summary>
		public TransactionContext GetTransactionContext()
		{
			return new TransactionContext { LastClientMessageId = ClientMessageBoxInstance.LastSeenMessageId };
		}

		public bool ShouldRefreshTimeBasedManagers()
		{
			// Managers are asked in list order, and the first that wants a refresh ends the loop,
			// so later managers are not queried.
			foreach (var manager in timeBasedManagers)
			{
				if (manager.ShouldRefreshTimeBasedManager())
				{
					return true;
				}
			}
			// Also the result for an empty list.
			return false;
		}

		/// <summary>
		/// Follows whichever profile the latest SetServerProfileAndCreateManagers stored.
		/// </summary>
		public PlayerProfile Profile { get { return serverProfile.ProfileState.Profile; } }
		public bool IsServer { get { return options == Options.Server; } }
		/// <summary>
		/// Reads the stored profile's flag, so it throws before a profile is set.
		/// </summary>
		public bool IsTestUser { get { return serverProfile.TestUser; } }

		public DateTime TrustedTime { get { return trustedTime.TrustedTime; } }
		public DateTime TrustedTimeUtc { get { return trustedTime.TrustedTimeUtc; } }

		/// <summary>
		/// Both properties return the same object, here as the concrete type and below as the
		/// services interface.
		/// </summary>
		public ClientMessageBox ClientMessageBoxInstance { get { return serverProfile.ClientMessageBox; } }
		public IServicesClientMessageBox ClientMessageBox { get { return serverProfile.ClientMessageBox; } }
		public ServerMessageBox ServerMessageBox { get; private set; }
		public LocalStorage LocalStorage { get; private set; }

		/// <summary>
		/// Asks QuestManager on every access, so it throws NullReferenceException until the
		/// managers exist.
		/// </summary>
		public Balance.IQuestActions QuestActions { get { return QuestManager.GetQuestActionsInterface(); } }
		public QuestManager QuestManager { get; private set; }
		public InventoryManager InventoryManager { get; private set; }
		public MoneyManager MoneyManager { get; private set; }
		public CardManager CardManager { get; private set; }
		public PlayerManager PlayerManager { get; private set; }
		public CampaignManager CampaignManager { get; private set; }
		public EnergyManager EnergyManager { get; private set; }
		public SkillPointsManager SkillPointsManager { get; private set; }
		public ArenaTimeManager ArenaTimeManager { get; private set; }
		public ShopManager ShopManager { get; private set; }
		public ChestShopManager ChestShopManager { get; private set; }
		public SalesManager SalesManager { get; private set; }
		public RewardsManager RewardsManager { get; private set; }
		public ChallengesManager ChallengesManager { get; private set; }
		public SocialFriendsManager SocialManager { get; private set; }

		/// <summary>
		/// Returns the list itself rather than a copy, in the order fixed above.
		/// </summary>
		public IEnumerable<ITimeBasedManager> TimeBasedManagers { get { return timeBasedManagers; } }

		/// <summary>
		/// No message needs handling on arrival yet.
		/// </summary>
		public IEnumerable<IClientMessageHandler> ClientMessageHandlers { get { return new IClientMessageHandler[0]; } }
	}
}
