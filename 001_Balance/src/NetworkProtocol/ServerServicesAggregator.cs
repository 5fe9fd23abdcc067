/*
 * Singleton component that builds the client handles for the game services once, choosing between
 * a local emulation and the real server. In emulated mode each emulated service shares one
 * EmulatedServerEnvironment and is wrapped in a LocalClient. Otherwise one root TWWWClient is
 * opened, with a child TWWWClient and binary protocol per endpoint name. The public properties
 * stay null until CreateServerServices runs. The transport methods act only on the real-server
 * root and do nothing in emulated mode, where serverTransport is never set.
 */
using NetworkProtocol;
using System.Collections.Generic;
using UnityEngine;
using NetworkProtocol.Server;
using LogModuleConfigs;
using Thrift.Protocol;
using Thrift.Unity.Transport;

namespace NetworkProtocol
{
	public class ServerServicesAggregator : SingletonComponent<ServerServicesAggregator>
	{
		private EmulatedPlayerSessionService emulatedPlayerSessionService;
		/// <summary>
		/// Each service property holds either a LocalClient over an emulated service or a Thrift
		/// Client over HTTP, both assigned in CreateServerServices.
		/// </summary>
		public ServerQueriesHandler.ClientIface playerSessionService { get; private set; }

		private EmulatedTimeService emulatedTimeService;
		public TimeService.ClientIface timeService { get; private set; }

		private EmulatedMultiplayerService emulatedMultiplayerService;
		public MultiplayerService.ClientIface multiplayerService { get; private set; }

		private EmulatedLeaderboardsService emulatedLeaderboardsService;
		public LeaderboardsService.ClientIface leaderboardsService { get; private set; }

		private EmulatedChatService emulatedChatService;
		public ChatService.ClientIface chatService { get; private set; }

		private EmulatedFriendsService emulatedFriendsService;
		public FriendsService.ClientIface friendsService { get; private set; }

		private EmulatedSocialFriendsService emulatedSocialFriendsService;
		public SocialFriendsService.ClientIface socialFriendsService { get; private set; }

		public TransactionService transactionService { get; private set; }

		private TWWWClient serverTransport;

		/// <summary>
		/// Makes repeated CreateServerServices calls return early, so services are built only once.
		/// </summary>
		private bool initialized = false;

		/// <summary>
		/// State shared by all emulated services of one session; profileSaver must be set before
		/// GatherNewClientMessages is called.
		/// </summary>
		public class EmulatedServerEnvironment
		{
			public IEmulatedServerProfileSaver profileSaver;
			public ProfileHelpers profileHelpers;
			public SessionId sessionId;
			public ServerProfile serverProfile;
			public LocalServicesAggregator.MultiplexedDirectServicesProcessor services = new LocalServicesAggregator.MultiplexedDirectServicesProcessor(isServer: true);
			/// <summary>
			/// Messages queued but not yet numbered or stored in the profile.
			/// </summary>
			private List<MessageToClient> newClientMessages = new List<MessageToClient>();
	
			/// <summary>
			/// Reads through serverProfile, so it needs login or startSession to have loaded a
			/// profile.
			/// </summary>
			public PlayerProfile profile
			{
				get
				{
					return serverProfile.ProfileState.Profile;
				}
			}

			/// <summary>
			/// With enqueueMessage true the message only waits in the queue and null is returned;
			/// otherwise everything pending is gathered now.
			/// </summary>
			public List<MessageToClient> AddClientMessage(MessageToClient msg, bool enqueueMessage = false)
			{
				newClientMessages.Add(msg);

				return enqueueMessage ? null : GatherNewClientMessages();
			}
	
			public List<MessageToClient> GatherNewClientMessages()
			{
				// Ids continue from LastSeenMessageId: with it at 10 and two pending messages,
				// they get 11 and 12.
				var nextId = serverProfile.ClientMessageBox.LastSeenMessageId + 1;
				foreach (var msg in newClientMessages)
				{
					msg.Id = nextId++;
				}
	
				serverProfile.ClientMessageBox.AddAny(newClientMessages);
				// Saves the profile on every gather, even when nothing was pending.
				profileSaver.SaveServerProfile();
				// The snapshot is taken before clearing, so the caller still receives the gathered
				// messages.
				var result = new List<MessageToClient>(newClientMessages);
				newClientMessages.Clear();
				return result;
			}
		}

		protected override void AwakeSingleton()
		{
		}

		public void CreateServerServices()
		{
			if(initialized)
			{
				Log.i("Already initialized");
				return;
			}

			if (RuntimeSettings.Instance.IsEmulatedServer)
			{
				Log.i("Use emulated server");
				var emulatedEnv = new EmulatedServerEnvironment();
				emulatedEnv.profileHelpers = new ProfileHelpers(emulatedEnv);

				emulatedPlayerSessionService = new EmulatedPlayerSessionService(emulatedEnv);
				playerSessionService = new ServerQueriesHandler.LocalClient(this, emulatedPlayerSessionService);
				// Every gather saves through the session service into the per-player file.
				emulatedEnv.profileSaver = emulatedPlayerSessionService;

				// The time service takes no environment; it only reads the device clock.
				emulatedTimeService = new EmulatedTimeService();
				timeService = new TimeService.LocalClient(this, emulatedTimeService);

				emulatedMultiplayerService = new EmulatedMultiplayerService(emulatedEnv);
				multiplayerService = new MultiplayerService.LocalClient(this, emulatedMultiplayerService);

				emulatedLeaderboardsService = new EmulatedLeaderboardsService(emulatedEnv);
				leaderboardsService = new LeaderboardsService.LocalClient(this, emulatedLeaderboardsService);

				emulatedChatService = new EmulatedChatService(emulatedEnv);
				chatService = new ChatService.LocalClient(this, emulatedChatService);

				emulatedFriendsService = new EmulatedFriendsService(emulatedEnv);
				friendsService = new FriendsService.LocalClient(this, emulatedFriendsService);

				emulatedSocialFriendsService = new EmulatedSocialFriendsService(emulatedEnv);
				socialFriendsService = new SocialFriendsService.LocalClient(this, emulatedSocialFriendsService);
			}
			else
			{
				var url = ServerUrlAccessor.Instance.ServerUrl;
				ReporterUI.Instance.AdditionalInfo["GameServerUrl"] = url;
				Log.i("Use real server: {0}", url);
				serverTransport = new TWWWClient(this, url);
				serverTransport.Open();

				// Child transports hang off the root with an endpoint name; each service repeats
				// transport, binary protocol, client, then Open.
				var playerSessionTransport = new TWWWClient(serverTransport, "server_queries");
				var playerSessionProtocol = new TBinaryProtocol(playerSessionTransport);
				playerSessionService = new ServerQueriesHandler.Client(playerSessionProtocol);
				playerSessionTransport.Open();

				var timeTransport = new TWWWClient(serverTransport, "time");
				var timeProtocol = new TBinaryProtocol(timeTransport);
				timeService = new TimeService.Client(timeProtocol);
				timeTransport.Open();

				var multiplayerTransport = new TWWWClient(serverTransport, "multiplayer");
				var multiplayerProtocol = new TBinaryProtocol(multiplayerTransport);
				multiplayerService = new MultiplayerService.Client(multiplayerProtocol);
				multiplayerTransport.Open();

				var leaderboardsTransport = new TWWWClient(serverTransport, "leaderboards");
				var leaderboardsProtocol = new TBinaryProtocol(leaderboardsTransport);
				leaderboardsService = new LeaderboardsService.Client(leaderboardsProtocol);
				leaderboardsTransport.Open();

				var chatTransport = new TWWWClient(serverTransport, "chat");
				var chatProtocol = new TBinaryProtocol(chatTransport);
				chatService = new ChatService.Client(chatProtocol);
				chatTransport.Open();

				var friendsTransport = new TWWWClient(serverTransport, "friends");
				var friendsProtocol = new TBinaryProtocol(friendsTransport);
				friendsService = new FriendsService.Client(friendsProtocol);
				friendsTransport.Open();

				var socialFriendsTransport = new TWWWClient(serverTransport, "social");
				var socialFriendsProtocol = new TBinaryProtocol(socialFriendsTransport);
				socialFriendsService = new SocialFriendsService.Client(socialFriendsProtocol);
				socialFriendsTransport.Open();
			}

			// Built in both modes over whichever player-session client was chosen.
			transactionService = new TransactionService(playerSessionService);
			initialized = true;
		}

		/// <summary>
		/// Applies only to the real-server root transport.
		/// </summary>
		public void StopServerTransport()
		{
			if (serverTransport != null)
			{
				serverTransport.Stop();
			}
		}

		public void ReopenServerTransport()
		{
			if (serverTransport != null)
			{
				// Reopens by closing and then opening the same root transport.
				serverTransport.Close();
				serverTransport.Open();
			}
		}

		public void SetServerTransportExecutingHandler(TWWWClient.WWWExecutingDelegate executingHandler)
		{
			if (serverTransport != null)
			{
				serverTransport.WWWExecutingHandler = executingHandler;
			}
		}

		public void SetServerTransportErrorHandler(TWWWClient.WWWErrorHandlerDelegate errorHandler)
		{
			if (serverTransport != null)
			{
				serverTransport.WWWErrorHandler = errorHandler;
			}
		}
		
		/// <summary>
		/// Logs under the Server configuration, separate from the emulated services' EmuServer log.
		/// </summary>
		class Log : LogModule<LogModuleConfigs.Server> {}
	}
}
