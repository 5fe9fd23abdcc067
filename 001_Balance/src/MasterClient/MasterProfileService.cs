/*
 * Builds starting player profiles and bot opponents from a chosen balance version, and replays
 * batches of client transactions against a server profile to check them. Each method that needs
 * game data first switches the global balance through BalanceSwitcher, so results depend on the
 * balance last switched to. Replay decodes each transaction's base64 payload into one shared
 * memory buffer and runs it through a local multiplexed processor, whose trusted time and
 * environment are reset for each batch. All calls share that one buffer, protocol pair and
 * processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using UnityEngine;

using Balance;
using NetworkProtocol;
using NetworkProtocol.MasterClient;
using NetworkProtocol.Cards;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using NetworkProtocol.ServerMessages;
using Thrift.Transport;
namespace MasterClient
{
    public class MasterProfileService : NetworkProtocol.MasterClient.ProfileService.Iface
    {
        #region Construction
        public MasterProfileService ()
        {
			services = new NetworkProtocol.LocalServicesAggregator.MultiplexedDirectServicesProcessor(true);
			// Trusted time is set to be checked against host time, with a five-minute window.
			services.manualTrustedTime.SetShouldValidateWithHostTime(true, TimeSpan.FromMinutes(5));
			
            // Each transaction's bytes are placed into this buffer and read through the binary
            // protocol; nothing in this class reads back what is written to the output protocol.
            transport = new Thrift.Transport.TMemoryBuffer();
            iprotocol = new Thrift.Protocol.TBinaryProtocol(transport);
            oprotocol = new TDummyProtocol();

            // Cache of starting profiles, keyed by balance version string.
            initialProfiles = new Dictionary<string, NetworkProtocol.Server.ProfileState>();
        }
		#endregion
		
		#region Privates
		
		/// <summary>
		/// Level comes from the rank curve, rounded. The avatar is drawn with Unity's integer
		/// Random.Range, so the max unlocked id itself is excluded. Rank 7 gives the name "NPC7".
		/// </summary>
		public static PlayerProfile CreateBotProfileByRank(int rank)
		{
			var profile = new PlayerProfile();
			profile.Level = B.gameSettings.botGenerator.levelFromRank.GetModifier(rank).RoundToInt();
			
			profile.Experience = 0;
			
			profile.PlayerInfo = new PlayerInfo();
			profile.PlayerInfo.AvatarId = UnityEngine.Random.Range(0, B.gameSettings.teamUpgradeSettings.GetMaxUnlockedAvatarId(profile.Level));
			profile.PlayerInfo.Name = "NPC" + rank;
			return profile;
		}
		
		/// <summary>
		/// Picks a random card set and removes random cards until the count matches the
		/// rank-derived count; a smaller set is kept whole. Each card then gets a level, a rarity
		/// of at least 0, stars clamped to 1..5, equipment and stats. The result is wrapped in a
		/// deck update message.
		/// </summary>
		public static UpdateArenaDeckServerMessage CreateArenaDeckMessage(int rank)
		{
			var deck = new Deck();
			
			var cards = B.gameSettings.botGenerator.sets.RandomChoice().cards.ToList();
			int cardsCnt = B.gameSettings.botGenerator.cardsCountFromRank.GetModifier(rank).RoundToInt();
			while(cards.Count > cardsCnt)
				cards.Remove(cards.RandomChoice());
			
			var largeStarsCards = new List<CardInstance>();
			int extraStars = 0;
			int id = 0;
			foreach(var card in cards)
			{
				var level = B.gameSettings.botGenerator.cardLevelFromRank.GetModifier(rank).RoundToInt();
				var rarity = B.gameSettings.botGenerator.rarityFromRank.GetModifier(rank).RoundToInt().ClampToZero();
				var stars = Mathf.Clamp(B.gameSettings.botGenerator.starsFromRank.GetModifier(rank).RoundToInt(), 1, 5);
				
				var instance = new CardInstance(id, card, level);
				// Stars are raised to the card's base stars. The surplus is booked in extraStars
				// so other cards can pay it back. For example, target 2 and base 4 give 4 stars
				// and extraStars += 2.
				instance.Stars = Mathf.Max(card.baseStars, stars);
				if(instance.Stars > stars)
					extraStars += instance.Stars - stars;
				else if(instance.Stars > 1)
				{
					// Only cards sitting exactly at a target above 1 can be lowered later; cards
					// already raised above the target are never lowered.
					largeStarsCards.Add(instance);
				}
				
				if(instance.Skills != null)
				{
					foreach(var skill in instance.Skills)
						skill.Level = Mathf.Max(1, (int)(level * 2.0f / 3.0f));
				}
				instance.Rarity = rarity;
				
				// Six equipment slots are walked. Items whose minLevel exceeds the card level are
				// skipped. The list is created lazily, so a card with no eligible item keeps a
				// null Equipment.
				for(int i = 0; i < 6; i++)
				{
					var item = instance.requiredEquipment.items[i];
					if(instance.Level < item.minLevel) continue;
					
					if(instance.Equipment == null) instance.Equipment = new List<EquipmentInstance>();
					var ei = new EquipmentInstance();
					ei.Position = i;
					ei.ItemRef = item;
					instance.Equipment.Add(ei);
				}
				
				
				// Stats are recomputed after stars, skills, rarity and equipment are set, so they
				// reflect all of them.
				instance.UpdateStats();
				deck.AddCard(instance);
				id += 1;
			}
			
			// Lowers candidate cards in order, each at most down to its base stars, until the
			// surplus is paid. Example: extraStars 2 and a 3-star card with base 1 gives Max(1, 1)
			// = 1 star and extraStars 0. If the candidates run out first, the leftover surplus
			// stays in the deck.
			while(extraStars > 0)
			{
				if(largeStarsCards.Count == 0) break;
				var instance = largeStarsCards.First();
				var prevStars = instance.Stars;
				instance.Stars = Mathf.Max(instance.card.baseStars, instance.Stars - extraStars);
				extraStars -= prevStars - instance.Stars;
				instance.UpdateStats();
				largeStarsCards.Remove(instance);
			}	

            var message = new UpdateArenaDeckServerMessage ();
            // BotRank is set only for positive ranks; a rank of 0 or below leaves it unset.
            if(rank > 0)
            	message.BotRank = rank;
            message.ArenaDeck = deck;
            // Power is read after the star reductions above, so it includes them.
            message.DeckPower = deck.Power;
            return message;
        }
		
		#endregion
		
		#region Profile Methods

        /// <summary>
        /// A cache hit returns the stored object without switching balance. Every caller of a
        /// version gets the same ProfileState object, so changes a caller makes persist in the
        /// cache. A failed switch throws and caches nothing.
        /// </summary>
        public ProfileState CreateProfileFromBalance(string balanceVersion)
        {
        	ProfileState state;
            if(initialProfiles.TryGetValue(balanceVersion, out state))
            {
                return state;
            }
            
            if (!BalanceSwitcher.Instance.SwitchBalance (balanceVersion)) 
            {
				throw new BalanceSwitchError() { Err = string.Format("Can't switch balance to version: {0}", balanceVersion) };
			}

            state = new ProfileState();
            state.CurrentTransactionId = 0;
            state.CurrentTransactionTimestamp = 0;
            state.CurrentTransactionHash = string.Empty;
            state.Profile = ProfileUpdateManager.CreateProfileFromBalance();
            initialProfiles.Add(balanceVersion, state);
            return state;
        }
		
        /// <summary>
        /// Not cached: the balance is switched and a fresh profile plus deck message are built on
        /// every call. Transaction counters start at 0 with an empty hash, the same as starting
        /// profiles.
        /// </summary>
        public CreateBotResult createBot (string balanceVersion, int rank)
        {
			if (!BalanceSwitcher.Instance.SwitchBalance (balanceVersion)) 
			{
				throw new BalanceSwitchError() { Err = string.Format("Can't switch balance to version: {0}", balanceVersion) };
			}
			
			var msgList = new ServerMessageBox { Messages = new List<MessageToServer> () };
			msgList.Add (CreateArenaDeckMessage (rank));

            var result = new CreateBotResult();
			var profileState = new ProfileState();
            profileState.CurrentTransactionId = 0;
            profileState.CurrentTransactionTimestamp = 0;
            profileState.CurrentTransactionHash = string.Empty;
			
            profileState.Profile = CreateBotProfileByRank(rank);
            result.ProfileState = profileState;
            result.ServerMessageBox = msgList;
			return result;
        }

		public string Ping()
		{
			// Returns the host device name, which lets a caller see which machine answered.
			return UnityEngine.SystemInfo.deviceName;
		}
		
		public void RefreshBalanceFiles()
		{
			BalanceSwitcher.Instance.RefreshBalanceFiles();
		}

        /// <summary>
        /// Null input and version mismatch return an error in the result instead of throwing. A
        /// failed balance switch throws, because it sits outside the try block.
        /// </summary>
        public TransactionsApplyResult ApplyTransactionsToProfile(NetworkProtocol.Server.ServerProfile serverProfile, TransactionsBatch transactionsBatch)
        {
            var result = new TransactionsApplyResult();
            if(serverProfile == null || serverProfile.ProfileState == null || serverProfile.ClientMessageBox == null || transactionsBatch == null || transactionsBatch.ClientVersion == null || transactionsBatch.Transactions == null)
            {
                result.Err = "Invalid input data. One of the fields is null";
                return result;
            }
            var transactions = transactionsBatch.Transactions;
            // An empty batch returns no ProfileState. A profile with verbose refs is re-copied
            // with compression off and then turned back on.
            if(transactions.Count == 0)
            {
                if(serverProfile.VerboseBalanceRefs)
                {
                    Thrift.Unity.Transport.TSerializer.compressed = false;
                    Log.i("Repack profile with verbose info");
                    result.ProfileState = serverProfile.ProfileState.Copy();
                    Thrift.Unity.Transport.TSerializer.compressed = true;
                    return result;
                }
                Log.i("Transactions empty, skip applying");
                return result;
            }
            if(GameApplication.Version != transactionsBatch.ClientVersion.Version)
            {
                result.Err = string.Format("Master client version mismatch. Transactions passed for version: {0}, but master client version: {1}",
                                           transactionsBatch.ClientVersion.Version, GameApplication.Version);
                return result;
            }
            if (!BalanceSwitcher.Instance.SwitchBalance (transactionsBatch.ClientVersion.BalanceVersion)) 
            {
				throw new BalanceSwitchError() { Err = string.Format("Can't switch balance to version: {0}", transactionsBatch.ClientVersion.BalanceVersion) };
			}

            Log.i("Applying transactions: from {0} to {1}", transactions.First().Id, transactions.Last().Id);
            try
            {
                // A multi-transaction batch is first replayed on a copy. If that pass throws, its
                // ProfileState is null and the real profile is replayed with a snapshot after each
                // transaction. A false result from the processor still returns a state, so it does
                // not trigger this second pass. Example: with 5 transactions and an exception at
                // the third, the result holds the state after the second one, plus the error.
                if(transactions.Count > 1)
                {
                    result = DoApplyTransactions(serverProfile.Copy(), transactions, false);
                }
                if(result.ProfileState == null)
                {
                    // This pass changes the passed serverProfile in place. A single transaction
                    // goes straight here, without per-step snapshots.
                    result = DoApplyTransactions(serverProfile, transactions, transactions.Count > 1);
                }
            }
            catch(Exception e)
            {
                result.Err = string.Format("Apply transaction failed (exception). Exception: {0}", e.ToString());
            }

            if(result.Err != null) Log.w("Validate player error: {0}", result.Err);
            // Reports 0 as the last valid id when no state was returned.
            Log.i("Finish applying transactions: from {0} to {1}. Last valid transaction: {2}", transactions.First().Id, transactions.Last().Id, result.ProfileState == null ? 0 : result.ProfileState.CurrentTransactionId);
            return result;
        }
		
		TransactionsApplyResult DoApplyTransactions(NetworkProtocol.Server.ServerProfile serverProfile, List<Transaction> transactions, bool forceSaveProfile = false)
		{
			var result = new TransactionsApplyResult();
			var profileState = serverProfile.ProfileState;
			// Trusted time starts from the profile's last applied timestamp, with the profile's
			// time-zone offset, so the new timestamps are validated from there.
			services.manualTrustedTime.ResetTime(profileState.CurrentTransactionTimestamp.ToDateTimeFromUnixTimestamp(), TimeSpan.FromSeconds(profileState.Profile.TimeZone.Offset));
			services.environment.SetServerProfileAndCreateManagers(serverProfile, null);
			bool skipSaving = false;
			long transactionId = 0;
			try
			{
				foreach(var transaction in transactions)
				{
					transactionId = transaction.Id;
					// Replayed ids are tolerated: lower ids are skipped, and the current id must
					// match the stored timestamp and hash. Example: with current id 10, ids 9, 10
					// and 11 pass, while 12 without 11 throws.
					if(transaction.Id < profileState.CurrentTransactionId)
					{
						Log.i("Skip already applied transaction. Id: {0}. Profile CurrentTransactionId {1}", transaction.Id, profileState.CurrentTransactionId);
					}
					else if(transaction.Id == profileState.CurrentTransactionId)
					{
						Log.i("Checking last already applied transaction with Id: {0}", transaction.Id);
						if(transaction.Timestamp != profileState.CurrentTransactionTimestamp)
						{
							throw new Exception(string.Format("Last already applied transaction check failed. Expected timestamp: {0}. Got: {1}", profileState.CurrentTransactionTimestamp, transaction.Timestamp));
						}
						if(transaction.Hash != profileState.CurrentTransactionHash)
						{
							throw new Exception(string.Format("Last already applied transaction check failed. Expected hash: {0}. Got: {1}", profileState.CurrentTransactionHash, transaction.Hash));
						}
						Log.i("Last already applied transaction is the same (checked: id, timestamp, hash). Id: {0}", transaction.Id);
					}
					else
					{
						Log.i("Transaction: {0}", transaction);
						Log.i("ProfileState: {0}", profileState);
						
						// Check transaction id
						long expectedTransactionId = profileState.CurrentTransactionId + 1;
						if(transaction.Id != expectedTransactionId)
						{
							throw new Exception(string.Format("Unexpected transaction id. Expected: {0}. Got: {1}", expectedTransactionId, transaction.Id));
						}

						// Process transaction
						services.manualTrustedTime.SetTimeAndValidate(transaction.Timestamp.ToDateTimeFromUnixTimestamp(), TimeSpan.FromSeconds(profileState.Profile.TimeZone.Offset));
						services.environment.SetTransactionContext(transaction.Context);

						// Check transaction hash
						string expectedTransactionHash = transaction.GenerateTransactionHash(profileState.CurrentTransactionHash);
						if(transaction.Hash != expectedTransactionHash)
						{
							throw new Exception(string.Format("Unexpected transaction hash. Expected: {0}. Got: {1}", expectedTransactionHash, transaction.Hash));
						}

						transport.SetBuffer(transaction.Data.ToBytesFromBase64());

						if(!services.multiplexedProcessor.Process(iprotocol, oprotocol))
						{
							result.Err = string.Format("Player validation failed. TransactionId: {0}.", transaction.Id);
							// Stops at the first rejected transaction; the profile keeps the
							// counters of the last one applied.
							break;
						}

						// The stored id, timestamp and hash advance only after the payload ran, so
						// the next transaction chains from this one.
						profileState.OnTransactionApplied();
						profileState.CurrentTransactionId = transaction.Id;
						profileState.CurrentTransactionTimestamp = transaction.Timestamp;
						profileState.CurrentTransactionHash = transaction.Hash;
					
						if(forceSaveProfile)
						{
							// Copies are taken so later transactions can't alter the snapshot of
							// the last good state.
							result.ProfileState = profileState.Copy();
							result.ServerMessageBox = services.environment.ServerMessageBox.WithAutoGeneratedMessages.Copy();
						}
					}
				}
			} 
			catch (Exception e) 
			{
				// After an exception, a run without snapshots returns no state, while a run with
				// them keeps the last snapshot.
				skipSaving = true;
				result.Err = string.Format("Player validation failed (exception). TransactionId: {0}. Exception: {1}", transactionId, e.ToString());
			}

            if(!forceSaveProfile && !skipSaving)
            {
                // Without snapshots, the result refers to the live profile state and message box,
                // not to copies.
                result.ProfileState = profileState;
                result.ServerMessageBox = services.environment.ServerMessageBox.WithAutoGeneratedMessages;
            }
            if(serverProfile.VerboseBalanceRefs)
            {
                // Verbose profiles are copied with serializer compression off, and compression is
                // turned back on afterwards.
                Thrift.Unity.Transport.TSerializer.compressed = false;
                if(result.ProfileState != null)
                {
                    result.ProfileState = result.ProfileState.Copy();
                }
                if(result.ServerMessageBox != null)
                {
                    result.ServerMessageBox = result.ServerMessageBox.Copy();
                }
                Thrift.Unity.Transport.TSerializer.compressed = true;
            }
			return result;
		}

        #endregion
        #region Privates

		NetworkProtocol.LocalServicesAggregator.MultiplexedDirectServicesProcessor services;
		
		
        Thrift.Protocol.TProtocol iprotocol;
        Thrift.Protocol.TProtocol oprotocol;
        TMemoryBuffer transport;
        /// <summary>
        /// The version cache is excluded from serialization.
        /// </summary>
        [NonSerialized]
        Dictionary<string, NetworkProtocol.Server.ProfileState> initialProfiles;
		
		/// <summary>
		/// Log channel for this class, using the master client's log settings.
		/// </summary>
		class Log : LogModule<LogModuleConfigs.MasterClient>
		{}
        #endregion
    }
}
