/*
 * Wires the client's local game services. Each service gets a local implementation over a shared
 * environment holding the profile. It also gets a TransactionClient that receives that
 * implementation and a multiplexed binary protocol over one TTransactionAggregator backed by the
 * transactions saver. Setup must run before anything else: it builds all of this, loads the server
 * profile and aligns saved transactions with the profile's transaction state. It then sets time
 * zone and language if needed, logs in, and hooks the refresh of time-based managers to the
 * trusted clock. The public services and the profile, storage and message box accessors read
 * objects created by Setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Thrift.Protocol;
using NetworkProtocol.Server;
using NetworkProtocol;
using Thrift.Unity.Transactions;
using NetworkProtocol.Server.Transactions;
using Thrift.Unity.Time;

namespace NetworkProtocol
{
    /// <summary>
    /// Service aggregator for local logic.
    /// </summary>
    public partial class LocalServicesAggregator : SingletonComponent<LocalServicesAggregator>
    {
        #region Private fields

        private LocalServicesEnvironment environment;

        /// <summary>
        /// Local implementations, each passed to its transaction client. They all share the
        /// environment created in Setup.
        /// </summary>
        private LocalTimeBasedManagersService timeBasedManagersServiceDirect = null;
        private LocalClientMessageHandleService clientMessageHandleServiceDirect = null;
        private LocalBattleService battleServiceDirect = null;
        private LocalCardsService cardsServiceDirect = null;
        private LocalProgressService progressServiceDirect = null;
        private LocalItemService itemServiceDirect = null;
        private LocalQuestService questServiceDirect = null;
        private LocalCheatService cheatServiceDirect = null;
        private LocalStoreService storeServiceDirect = null;
		private LocalRewardsService rewardsServiceDirect = null;

        // storages provide by UNITY
        private DeviceStorage deviceStorage = null;

        /// <summary>
        /// Used only inside this class: one for the seconds tick, the other for incoming client
        /// messages.
        /// </summary>
        private TimeBasedManagersService.Iface timeBasedManagersService;
        private ClientMessageHandleService.Iface clientMessageHandleService;
        #endregion

        #region Public fields

        /// <summary>
        /// Created in Setup, then given the trusted time, the environment as transaction context,
        /// the player uuid and a copy of the server profile.
        /// </summary>
        public TransactionsSaverWithProfileValidation transactionsSaver { get; private set; }

        public BattleService.Iface battleService { get; private set; }
        public CardsService.Iface cardsService { get; private set; }
        public ProgressService.Iface progressService { get; private set; }
        public ItemService.Iface itemService { get; private set; }
        public QuestService.Iface questService { get; private set; }
        public CheatService.Iface cheatService { get; private set; }
        public StoreService.Iface storeService { get; private set; }
		public RewardsService.Iface rewardsService { get; private set; }

        [NonSerialized]
        private SessionContext sessionContext;
        /// <summary>
        /// Each read first copies the message box's last seen message id into the context, so
        /// callers get a current value. Reading before Setup fails, because the context and
        /// environment are created there.
        /// </summary>
        public SessionContext SessionContext
        {
            get
            {
                sessionContext.LastSeenClientMessageId = environment.ClientMessageBoxInstance.LastSeenMessageId;
                return sessionContext;
            }
        }

        /**
         * Per-device local storage.
         */
        public LocalStorage LocalStorage
        {
            get
            {
                return environment.LocalStorage;
            }
        }
        /**
         * Game profile (aka save).
         */
        public PlayerProfile Profile
        {
            get
            {
                return environment.Profile;
            }
        }

        public IGameClientMessageBox ClientMessageBox
        {
            get
            {
                return environment.ClientMessageBoxInstance;
            }
        }
        #endregion

        #region MonoBehavious

        protected override void AwakeSingleton()
        {
        }
        #endregion

        #region Public methods

        public class SetupResult
        {
            public bool HasTransactionsForSent;
        }

        /// <summary>
        /// Order matters here. The environment and saver exist before the transport and clients
        /// built on them. The server profile is handed to the environment before Profile is read
        /// for time zone and language. progressService is built before SetTimeZoneImpl and Login
        /// call it.
        /// </summary>
        public SetupResult Setup(Server.SessionId sessionId, ServerProfile serverProfile, bool disposeSavedTrasaction, bool useOptimizeTransactionContext)
        {
            var result = new SetupResult();

            // Uses the shared trusted time manager, not the manual time of the emulator processor.
            environment = new LocalServicesEnvironment(SingletonComponent<TrustedTimeManager>.Instance, LocalServicesEnvironment.Options.None);

            transactionsSaver = new TransactionsSaverWithProfileValidation();
            transactionsSaver.SetTransactionTimeGetter(SingletonComponent<TrustedTimeManager>.Instance);
            transactionsSaver.SetTransactionContextGetter(environment);

            // Every service client below gets a protocol over this one transport, multiplexed by
            // service type name.
            TTransactionAggregator aggregatedTransport = new TTransactionAggregator(transactionsSaver);
            TProtocol aggregatedProtocol = new TBinaryProtocol(aggregatedTransport);

            timeBasedManagersServiceDirect = new LocalTimeBasedManagersService(environment);
            timeBasedManagersService = new TimeBasedManagersService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(TimeBasedManagersService).Name),
                    timeBasedManagersServiceDirect);

            clientMessageHandleServiceDirect = new LocalClientMessageHandleService(environment);
            clientMessageHandleService = new ClientMessageHandleService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(ClientMessageHandleService).Name),
                    clientMessageHandleServiceDirect);

            battleServiceDirect = new LocalBattleService(environment);
            battleService = new BattleService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(BattleService).Name),
                    battleServiceDirect);

            cardsServiceDirect = new LocalCardsService(environment);
            cardsService = new CardsService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(CardsService).Name),
                    cardsServiceDirect);

            progressServiceDirect = new LocalProgressService(environment);
            progressService = new ProgressService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(ProgressService).Name),
                    progressServiceDirect);

            itemServiceDirect = new LocalItemService(environment);
            itemService = new ItemService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(ItemService).Name),
                    itemServiceDirect);

            questServiceDirect = new LocalQuestService(environment);
            questService = new QuestService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(QuestService).Name),
                    questServiceDirect);

            cheatServiceDirect = new LocalCheatService(environment);
            cheatService = new CheatService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(CheatService).Name),
                    cheatServiceDirect);

            storeServiceDirect = new LocalStoreService(environment);
            storeService = new StoreService.TransactionClient(
                    new TMultiplexedProtocol(aggregatedProtocol, typeof(StoreService).Name),
                    storeServiceDirect);

			rewardsServiceDirect = new LocalRewardsService(environment);
			rewardsService = new RewardsService.TransactionClient(
					new TMultiplexedProtocol(aggregatedProtocol, typeof(RewardsService).Name),
					rewardsServiceDirect);

            environment.SetServerProfileAndCreateManagers(serverProfile, sessionId.PlayerUuid);
            transactionsSaver.Init(sessionId.PlayerUuid, useOptimizeTransactionContext);
            transactionsSaver.CopyServerProfileInstanceForValidation(serverProfile);
            // Aligns saved transactions with the server profile's current transaction id,
            // timestamp and hash. disposeSavedTrasaction is passed through unchanged.
            transactionsSaver.SyncTransactions(serverProfile.ProfileState.CurrentTransactionId, serverProfile.ProfileState.CurrentTransactionTimestamp, serverProfile.ProfileState.CurrentTransactionHash, disposeSavedTrasaction);
            // Returned to the caller so it can tell whether saved transactions are waiting to be
            // sent.
            result.HasTransactionsForSent = transactionsSaver.HasTransactionsForSent;
            sessionContext = new SessionContext() { SessionId = sessionId, LastSeenClientMessageId = 0 };

            // The device time zone is sent only when the profile has none. The profile's value,
            // not the device's, is then given to the trusted time manager, with the offset read as
            // seconds.
            if (!Profile.TimeZone.IsSet)
            {
                SetTimeZoneImpl();
            }
            SingletonComponent<TrustedTimeManager>.Instance.SetTimeZone(Profile.TimeZone.Name, TimeSpan.FromSeconds(Profile.TimeZone.Offset));

            SetLocalization();

            // The tracking id is "not_set" where the SDK reports no support.
            LoginData loginData = new LoginData()
            {
                AppsFlyerId = AppsFlyer.IsSupported ? AppsFlyer.getAppsFlyerId() : "not_set"
            };
            progressService.Login(loginData);

            // Checked on every seconds tick of the trusted clock. The refresh goes through the
            // transaction client only when the environment asks for it.
            SingletonComponent<TrustedTimeManager>.Instance.OnSecondsChanged += () =>
            {
                if (environment.ShouldRefreshTimeBasedManagers())
                {
                    timeBasedManagersService.RefreshTimeBasedManagers();
                }
            };
            return result;
        }

        #endregion

        #region Callback

        void OnNewClientMessagesRecieved(List<MessageToClient> messages)
        {
            // Only message ids are forwarded: messages with ids 4 and 7 become [4, 7].
            clientMessageHandleService.OnRecieveNewClientMessages(messages.ConvertAll(x => x.Id));
        }
        #endregion

        /// <summary>
        /// Set timezone of client device
        /// </summary>
        void SetTimeZoneImpl()
        {
            string timeZoneName = null;
            try
            {
                timeZoneName = System.TimeZone.CurrentTimeZone.StandardName;
            }
            catch (Exception)
            {
                // Sent in place of the name when the standard time zone name cannot be read.
                timeZoneName = "unknown";
            }

            // The current offset of local time from UTC, converted by ToUnixTimestamp before it is
            // sent.
            var timeZoneOffset = System.DateTimeOffset.Now.Offset.ToUnixTimestamp();
            progressService.SetTimeZone(timeZoneName, timeZoneOffset);
        }

        /// <summary>
        /// A coroutine: turns off the trusted time manager's CallEvent, sends the device time zone,
        /// waits for a blocking session sync, then restarts the app.
        /// </summary>
        public IEnumerator SetTimeZone()
        {
            SingletonComponent<TrustedTimeManager>.Instance.CallEvent = false;
            SetTimeZoneImpl();

            // Wait next server earn profile
            yield return R.sessionController.SyncBlocking();
            GameApp.Instance.Restart();
        }

        private void SetLocalization()
        {
            // Sends an update only when the stored localization differs from the current language
            // string. The change is made on a copy, so the profile object itself is not edited
            // here.
            if (Profile.PlayerInfo.Localization ==  Language.CurrentLanguage().ToString())
            {
                return;
            }

            var newPlayerInfo = Profile.PlayerInfo.Copy();
            newPlayerInfo.Localization = Language.CurrentLanguage().ToString();
            progressService.UpdatePlayerInfo(newPlayerInfo);
        }
    }
}
