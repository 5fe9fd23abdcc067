/*
 * Builds a standalone set of the game's local services behind one Thrift multiplexed processor, so
 * serialized calls can be dispatched to them in-process. One environment, driven by a manually set
 * trusted time, is shared by all ten service implementations. Each implementation is wrapped in
 * its generated Processor and registered under its service type's name.
 * LocalServicesAggregator.Setup uses that same name in its TMultiplexedProtocol clients.
 */
using Thrift.Protocol;
using NetworkProtocol.Server;
using NetworkProtocol;
using Thrift.Unity.Transactions;
using Thrift.Unity.Time;
using NetworkProtocol.Server.Transactions;

namespace NetworkProtocol
{
    public partial class LocalServicesAggregator : SingletonComponent<LocalServicesAggregator>
    {
        public class MultiplexedDirectServicesProcessor
        {
            /// <summary>
            /// Public so the owner can set the time the services see; this same instance is given
            /// to the environment.
            /// </summary>
            public ManualTrustedTime manualTrustedTime;
            public LocalServicesEnvironment environment;
            public TMultiplexedProcessor multiplexedProcessor;

            /// <summary>
            /// References to the implementations the registered processors call. They are not used
            /// elsewhere in this class.
            /// </summary>
            private LocalTimeBasedManagersService timeBasedManagersService = null;
            private LocalClientMessageHandleService clientMessageHandleService = null;
            private LocalBattleService battleService = null;
            private LocalCardsService cardsService = null;
            private LocalProgressService progressService = null;
            private LocalItemService itemService = null;
            private LocalQuestService questService = null;
            private LocalCheatService cheatService = null;
            private LocalStoreService storeService = null;
            private LocalRewardsService rewardsService = null;

            /// <summary>
            /// isServer selects the environment's Server option instead of None. Every registration
            /// is the same in both modes.
            /// </summary>
            public MultiplexedDirectServicesProcessor(bool isServer)
            {
                manualTrustedTime = new ManualTrustedTime();
                environment = new LocalServicesEnvironment(manualTrustedTime, isServer ? LocalServicesEnvironment.Options.Server : LocalServicesEnvironment.Options.None);
                // Must exist before the registrations below.
                multiplexedProcessor = new TMultiplexedProcessor ();

                timeBasedManagersService = new LocalTimeBasedManagersService(environment);
                // The key must match the service name the client side's TMultiplexedProtocol uses,
                // or calls for this service cannot be routed.
                multiplexedProcessor.RegisterProcessor(typeof(TimeBasedManagersService).Name, 
                        new TimeBasedManagersService.Processor(timeBasedManagersService));

                clientMessageHandleService = new LocalClientMessageHandleService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(ClientMessageHandleService).Name, 
                        new ClientMessageHandleService.Processor(clientMessageHandleService));

                battleService = new LocalBattleService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(BattleService).Name, 
                        new BattleService.Processor(battleService));

                cardsService = new LocalCardsService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(CardsService).Name, 
                        new CardsService.Processor(cardsService));

                progressService = new LocalProgressService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(ProgressService).Name, 
                        new ProgressService.Processor(progressService));

                itemService = new LocalItemService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(ItemService).Name, 
                        new ItemService.Processor(itemService));

                questService = new LocalQuestService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(QuestService).Name, 
                        new QuestService.Processor(questService));

                cheatService = new LocalCheatService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(CheatService).Name, 
                        new CheatService.Processor(cheatService));

                storeService = new LocalStoreService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(StoreService).Name, 
                        new StoreService.Processor(storeService));

                rewardsService = new LocalRewardsService(environment);
                multiplexedProcessor.RegisterProcessor(typeof(RewardsService).Name, 
                        new RewardsService.Processor(rewardsService));
            }
        }
    }
}
