/*
 * Stands in for the server-queries endpoint locally, keeping one server profile per device in a
 * file under the private data path. login and startSession load that file, or build a fresh
 * profile from balance data, and hand it to the shared services environment. applyTransactions
 * replays client transactions against the profile by decoding each payload into an in-memory
 * Thrift buffer and running it through the multiplexed processor, then writes the profile back.
 * State shared with the sibling services lives in emulatedEnv: the session id, the server profile
 * and the pending client messages. loadProfile, applyTransactions and SaveServerProfile expect
 * login or startSession to have run first, as those set playerUuid and emulatedEnv.serverProfile
 * here.
 */
using Balance;
using Balance.EmulatedServer;
using BenchMark;
using LogModuleConfigs;
using MasterClient;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Social;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol
{
	public class EmulatedPlayerSessionService : EmulatedServiceBase, IEmulatedServerProfileSaver, ServerQueriesHandler.Iface
	{
		#region IEmulatedServerProfileSaver implementation

		/// <summary>
		/// Writes the current emulatedEnv.serverProfile to this player's file;
		/// GatherNewClientMessages reaches it through profileSaver, and applyTransactions calls it
		/// after a batch.
		/// </summary>
		public void SaveServerProfile()
		{
			var fileInfo = GetEmulatedServerProfileFile(playerUuid);
			TSerializer.Write(emulatedEnv.serverProfile, fileInfo);
		}

		#endregion

		/// <summary>
		/// Input side of transaction replay: transport is refilled with each transaction's bytes
		/// and iprotocol decodes them as binary Thrift, while processor output goes to oprotocol.
		/// </summary>
		private TProtocol iprotocol;
		private TProtocol oprotocol;
		private TMemoryBuffer transport;
		private LocalServicesAggregator.MultiplexedDirectServicesProcessor services;
		/// <summary>
		/// Set by login, authenticate and startSession; it selects the profile file.
		/// </summary>
		private string playerUuid;
		private AccessToken accessToken;

		public EmulatedPlayerSessionService(ServerServicesAggregator.EmulatedServerEnvironment emulatedEnv) : base(emulatedEnv)
		{
			services = emulatedEnv.services;
			transport = new TMemoryBuffer();
			iprotocol = new TBinaryProtocol(transport);
			oprotocol = new TDummyProtocol();
		}

		public string ping()
		{
			// Answers with this device's unique identifier rather than any server value.
			return SystemInfo.deviceUniqueIdentifier;
		}

		public SessionId login(LoginRequest request)
		{
			playerUuid = request.DeviceId;

			emulatedEnv.sessionId = new SessionId();
			// A new GUID per call, so every login produces a distinct session token.
			emulatedEnv.sessionId.SessionToken = "emulated-" + System.Guid.NewGuid().ToString();
			emulatedEnv.sessionId.PlayerUuid = playerUuid;
			emulatedEnv.serverProfile = LoadServerProfileOrCreateNew(playerUuid);

			// Passes the loaded profile to the shared processor environment so its managers are
			// built over it.
			services.environment.SetServerProfileAndCreateManagers(emulatedEnv.serverProfile, null);

			return emulatedEnv.sessionId.Copy();
		}

		/// <summary>
		/// Reads the stored profile if present. Otherwise it starts a test profile at transaction
		/// id 0 with an empty hash, so applyTransactions then expects id 1 next, hashed from that
		/// empty value.
		/// </summary>
		static ServerProfile LoadServerProfileOrCreateNew(string playerUuid)
		{
			var file = GetEmulatedServerProfileFile(playerUuid);
			// With the benchmark flag the benchmark file is read instead, but saves still go to
			// the per-player file.
			if (BenchMarkLauncher.useBenchMarkProfile)
			{
				file = BenchMarkLauncher.GetBenchMarkServerProfileFile();
			}
			if (file.Exists)
			{
				return TSerializer.Read(new ServerProfile(), file);
			}
			else
			{
				var profile = new ServerProfile
				{
					ProfileState = new ProfileState
					{
						CurrentTransactionId = 0,
						CurrentTransactionTimestamp = (long)0,
						CurrentTransactionHash = string.Empty,
						Profile = ProfileUpdateManager.CreateProfileFromBalance()
					},
					ClientMessageBox = new Server.ClientMessageBox
					{
						Messages = new List<MessageToClient>(EmulatedMessageBox.Instance.GetMessages())
					},
					TestUser = true
				};
				return profile;
			}
		}

		/// <summary>
		/// Stores a given profile as this player's emulated file, so a later login with that uuid
		/// loads it, unless the benchmark flag redirects the read.
		/// </summary>
		public static void SaveServerProfileFromRealProfile(string playerUuid, ServerProfile serverProfile)
		{
			var file = GetEmulatedServerProfileFile(playerUuid);
			TSerializer.Write(serverProfile, file);
		}

		static FileInfo GetEmulatedServerProfileFile(string playerUuid)
		{
			// The uuid goes through GetSafeFileName before becoming part of the name.
			return new FileInfo(string.Format("{0}/emulated-server-profile-{1}.dat", Paths.privateDataPath, playerUuid.GetSafeFileName()));
		}

		public ServerProfile loadProfile(SessionId sessionId)
		{
			// The sessionId argument is not consulted; the environment's single profile is
			// returned.
			return emulatedEnv.serverProfile.Copy();
		}

		public SessionEnvironment getSessionEnvironment(SessionId sessionId)
		{
			return new SessionEnvironment
			{
				PushStreamInfo = new PushStreamInfo
				{
					Url = string.Empty,
					ChannelsPrefix = string.Empty
				}
			};
		}

		/// <summary>
		/// Token is built from the device id, e.g. device "d1" gives "at_emu:d1".
		/// </summary>
		public AuthenticateResponse authenticate(AuthenticateRequest authenticateRequest)
		{
			this.playerUuid = authenticateRequest.DeviceId;
			accessToken = new AccessToken
			{
				Token = string.Format("at_emu:{0}", playerUuid),
				PlayerUuid = playerUuid
			};

			return new AuthenticateResponse
			{
				AccessToken = accessToken
			};
		}

		public StartSessionResponse startSession(StartSessionRequest startSessionRequest)
		{
			// The player comes from the access token, not from a fresh authentication.
			this.playerUuid = startSessionRequest.AccessToken.PlayerUuid;
			emulatedEnv.sessionId = new SessionId
			{
				SessionToken = "st_emu:" + System.Guid.NewGuid().ToString(),
				PlayerUuid = playerUuid
			};
			var sessionEnvironment = new SessionEnvironment
			{
				PushStreamInfo = new PushStreamInfo
				{
					Url = string.Empty,
					ChannelsPrefix = string.Empty
				}
			};

			// Same load-or-create path and manager setup as login.
			emulatedEnv.serverProfile = LoadServerProfileOrCreateNew(playerUuid);
			services.environment.SetServerProfileAndCreateManagers(emulatedEnv.serverProfile, null);

			return new StartSessionResponse
			{
				SessionId = emulatedEnv.sessionId.Copy(),
				SessionEnvironment = sessionEnvironment.Copy(),
				ServerProfile = emulatedEnv.serverProfile.Copy(),
				ServerTime = EmulatedTimeService.GetTime(),
				SocialUserIds = new List<SocialUserId>()
				{
					new SocialUserId
					{
						// Every started session reports this one fixed social user id.
						SocialNetworkType = SocialNetworkType.GooglePlus,
						UserId = "123123"
					}
				}
			};
		}

		/// <summary>
		/// Always reports the profile as already linked elsewhere, describing the current player
		/// under a freshly generated uuid.
		/// </summary>
		public TryLinkProfileResponse tryLinkProfile(TryLinkProfileRequest tryLinkProfileRequest)
		{
			var profileUuid = System.Guid.NewGuid().ToString();
			return new TryLinkProfileResponse
			{
				Status = TryLinkProfileStatus.AlreadyLinkedWithAnotherProfile,
                PublicPlayerInfo = new PublicPlayerInfo
                {
                    Info = emulatedEnv.profile.PlayerInfo.Copy(),
                    Uuid = profileUuid,
                    Level = emulatedEnv.profile.Level
                },
				VipStatus = emulatedEnv.profile.VipStatus.Status,
				LastLoginTimestamp = System.DateTime.UtcNow.ToUnixTimestamp()
			};
		}

		/// <summary>
		/// The token names a new random profile uuid, while PlayerUuid stays the current player.
		/// </summary>
		public LinkProfileResponse linkProfile(LinkProfileRequest linkProfileRequest)
		{
			var profileUuid = System.Guid.NewGuid().ToString();
			return new LinkProfileResponse
			{
				AccessToken = new AccessToken
				{
					Token = string.Format("at_emu:{0}", profileUuid),
					PlayerUuid = playerUuid
				}
			};
		}

		/// <summary>
		/// Transactions below the current id are skipped. One equal to it must match the stored
		/// timestamp and hash. Any other must be exactly current+1 with a hash chained from the
		/// stored hash. Example: at id 5, a batch 4,5,6,7 skips 4, checks 5 and applies 6 and 7; a
		/// batch 5,7 throws at 7 because 6 was expected. A throw leaves earlier transactions of the
		/// batch advanced in memory, but this call does not save them.
		/// </summary>
		public List<MessageToClient> applyTransactions(SessionContext sessionContext, Server.Transactions.TransactionsBatch transactionsBatch)
		{
			try
			{
				var state = emulatedEnv.serverProfile.ProfileState;
				foreach(var transaction in transactionsBatch.Transactions)
				{
					if(transaction.Id < state.CurrentTransactionId)
					{
						continue;
					}
					if(transaction.Id == state.CurrentTransactionId)
					{
						if(transaction.Timestamp != state.CurrentTransactionTimestamp)
						{
							throw new System.Exception(string.Format("Already applied transaction check failed. Expected timestamp: {0}. Got: {1}", state.CurrentTransactionTimestamp, transaction.Timestamp));
						}
						if(transaction.Hash != state.CurrentTransactionHash)
						{
							throw new System.Exception(string.Format("Already applied transaction check failed. Expected hash: {0}. Got: {1}", state.CurrentTransactionHash, transaction.Hash));
						}
						continue;
					}
					var expectedTransactionId = state.CurrentTransactionId + 1;
					if(transaction.Id != expectedTransactionId)
					{
						throw new System.Exception(string.Format("Unexpected transaction id. Expected: {0}. Got: {1}", expectedTransactionId, transaction.Id));
					}
					var expectedHash = transaction.GenerateTransactionHash(state.CurrentTransactionHash);
					if(transaction.Hash != expectedHash)
					{
						throw new System.Exception(string.Format("Unexpected transaction hash. Expected: {0}. Got: {1}", expectedHash, transaction.Hash));
					}
					transport.SetBuffer(transaction.Data.ToBytesFromBase64());
					// Processor time is pinned to the transaction's own timestamp and the
					// profile's time-zone offset in seconds before the call runs.
					services.manualTrustedTime.SetTimeAndValidate(transaction.Timestamp.ToDateTimeFromUnixTimestamp(), System.TimeSpan.FromSeconds(state.Profile.TimeZone.Offset));
					
					if(!services.multiplexedProcessor.Process(iprotocol, oprotocol))
					{
						throw new System.Exception("Process failed");
					}
					// State advances only after successful processing, so the next transaction's
					// hash chains from this one.
					state.CurrentTransactionId = transaction.Id;
					state.CurrentTransactionTimestamp = transaction.Timestamp;
					state.CurrentTransactionHash = transaction.Hash;
					// Server-side messages produced by this call are discarded before the next
					// transaction.
					services.environment.ServerMessageBox.Messages.Clear();
				}

				SaveServerProfile();
			}
			catch(System.Exception e)
			{
				// Any failure, including the checks above, reaches the caller as
				// TransactionApplyError carrying the full exception text.
				throw new TransactionApplyError
				{
					Err = "Transaction applying failed: " + e.ToString()
				};
			}

			// Numbers, stores and saves messages queued during processing, and returns them.
			return emulatedEnv.GatherNewClientMessages();
		}

		public List<MessageToClient> validatePurchase(SessionContext sessionContext, Purchase.Purchase purchase)
		{
			// Every purchase is reported valid; AddClientMessage gathers immediately, so the reply
			// includes any earlier pending messages too.
			var message = new MessageToClient
			{
				Purchase = new PurchaseClientMessage
				{
					Purchase = purchase,
					ValidationResult = PurchaseValidationResult.Valid
				}
			};
			return emulatedEnv.AddClientMessage(message);
		}
	}
}
