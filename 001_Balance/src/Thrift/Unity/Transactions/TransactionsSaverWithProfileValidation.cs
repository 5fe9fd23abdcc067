using System;
using System.Collections.Generic;
using System.IO;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Time;
using Thrift.Unity.Transport;

namespace Thrift.Unity.Transactions
{
	/// <summary>
	/// Records the client's service calls as a chain of transactions that continues the server
	/// profile's: each has the next id, its trusted-time timestamp and the MD5 hash chained from
	/// the previous one. They wait here until sent, and can be saved to disk in between, so calls
	/// made before a crash are sent on the next start. Each call is also replayed, as the server will
	/// replay it, on a copy of the server profile: a profile that comes out different from the
	/// client's is logged as an error (the server would end up with another profile).
	/// </summary>
	public class TransactionsSaverWithProfileValidation
	{
		private class Log : LogModule<LogModuleConfigs.Server> {}

		/// <summary>
		/// Transactions per batch sent to the server.
		/// </summary>
		private const int kBatchSize = 100;

		private ITrustedTime timeGetter;
		private ITransactionContextGetter contextGetter;
		private string playerUuid;
		private bool useOptimizeTransactionContext;
		private ServerProfile serverProfile;
		private ServerProfile validationProfile;
		private NetworkProtocol.LocalServicesAggregator.MultiplexedDirectServicesProcessor validation;
		private readonly TMemoryBuffer validationCall = new TMemoryBuffer();
		private readonly TDummyProtocol validationReply = new TDummyProtocol();

		private List<StoredTransaction> transactions = new List<StoredTransaction>();
		private long lastTransactionId;
		private long lastTransactionTimestamp;
		private string lastTransactionHash;
		private long lastContextMessageId = -1;

		public bool HasTransactionsForSent { get { return transactions.Count > 0; } }
		public bool HasTransactionsForSave { get; private set; }

		public void SetTransactionTimeGetter(ITrustedTime timeGetter)
		{
			this.timeGetter = timeGetter;
		}

		public void SetTransactionContextGetter(ITransactionContextGetter contextGetter)
		{
			this.contextGetter = contextGetter;
		}

		/// <summary>
		/// Loads the transactions a previous run saved for this player. With an optimized context a
		/// transaction carries its context only when the context changed.
		/// </summary>
		public void Init(string playerUuid, bool useOptimizeTransactionContext)
		{
			this.playerUuid = playerUuid;
			this.useOptimizeTransactionContext = useOptimizeTransactionContext;
			transactions.Clear();
			var file = SavedTransactionsFile;
			if (file.Exists)
			{
				var saved = TSerializer.Read(new TransactionsBatch(), file);
				if (saved.Transactions != null)
				{
					transactions = saved.Transactions.ConvertAll(x => new StoredTransaction(x));
				}
			}
			HasTransactionsForSave = false;
		}

		/// <summary>
		/// serverProfile is the client's own (the services work on it); the copy follows it through
		/// the replays, and gets the client messages it receives.
		/// </summary>
		public void CopyServerProfileInstanceForValidation(ServerProfile serverProfile)
		{
			this.serverProfile = serverProfile;
			ResetValidationProfile();
			serverProfile.ClientMessageBox.onAdd += messages => validationProfile.ClientMessageBox.AddAny(messages);
		}

		private void ResetValidationProfile()
		{
			validationProfile = serverProfile.Copy();
			validation = new NetworkProtocol.LocalServicesAggregator.MultiplexedDirectServicesProcessor(false);
			validation.environment.SetServerProfileAndCreateManagers(validationProfile, null);
			// The copy's message box would count its last-seen id from its messages alone; it keeps the
			// client's, as the server keeps the last context it got.
			validation.environment.SetTransactionContext(contextGetter.GetTransactionContext());
		}

		private void Validate(Transaction transaction, byte[] call)
		{
			try
			{
				validation.manualTrustedTime.SetTimeAndValidate(transaction.Timestamp.ToDateTimeFromUnixTimestamp(), TimeSpan.FromSeconds(validationProfile.ProfileState.Profile.TimeZone.Offset));
				validation.environment.SetTransactionContext(transaction.Context);
				validationCall.SetBuffer(call);
				if (!validation.multiplexedProcessor.Process(new TBinaryProtocol(validationCall), validationReply))
				{
					throw new Exception("Process failed");
				}
				validation.environment.ServerMessageBox.Messages.Clear();
				if (validationProfile.ProfileState.Profile.Equals(serverProfile.ProfileState.Profile))
				{
					return;
				}
				Log.e("Profile validation failed at transaction {0}: the replayed profile differs", transaction.Id);
			}
			catch (Exception e)
			{
				Log.e("Profile validation failed at transaction {0}: {1}", transaction.Id, e);
			}
			ResetValidationProfile();
		}

		/// <summary>
		/// Drops the saved transactions the server already applied (all of them when disposed, or
		/// when they don't continue the server's chain) and continues the chain from the last one
		/// kept, else from the server's.
		/// </summary>
		public void SyncTransactions(long currentTransactionId, long currentTransactionTimestamp, string currentTransactionHash, bool disposeSavedTransactions)
		{
			if (disposeSavedTransactions)
			{
				transactions.Clear();
			}
			transactions.RemoveAll(x => x.data.Id <= currentTransactionId);
			if (transactions.Count > 0 && !ContinuesChain(currentTransactionId, currentTransactionHash))
			{
				Log.w("Saved transactions don't continue the server profile (transaction {0}); dropped", currentTransactionId);
				transactions.Clear();
			}

			lastTransactionId = currentTransactionId;
			lastTransactionTimestamp = currentTransactionTimestamp;
			lastTransactionHash = currentTransactionHash;
			if (transactions.Count > 0)
			{
				var last = transactions[transactions.Count - 1].data;
				lastTransactionId = last.Id;
				lastTransactionTimestamp = last.Timestamp;
				lastTransactionHash = last.Hash;
			}
			lastContextMessageId = -1;
			HasTransactionsForSave = true;
		}

		private bool ContinuesChain(long id, string hash)
		{
			foreach (var stored in transactions)
			{
				var transaction = stored.data;
				if (transaction.Id != id + 1 || transaction.Hash != transaction.GenerateTransactionHash(hash))
				{
					return false;
				}
				id = transaction.Id;
				hash = transaction.Hash;
			}
			return true;
		}

		/// <summary>
		/// One serialized service call, as the transaction clients wrote it.
		/// </summary>
		public void AddTransaction(byte[] call)
		{
			var transaction = new Transaction
			{
				Id = lastTransactionId + 1,
				Data = call.ToBase64String(),
				// The server replays in order and refuses time that goes back.
				Timestamp = Math.Max(timeGetter.TrustedTimeUtc.ToUnixTimestamp(), lastTransactionTimestamp),
			};
			transaction.Hash = transaction.GenerateTransactionHash(lastTransactionHash);
			var context = contextGetter.GetTransactionContext();
			if (!useOptimizeTransactionContext || context.LastClientMessageId != lastContextMessageId)
			{
				transaction.Context = context;
				lastContextMessageId = context.LastClientMessageId;
			}

			lastTransactionId = transaction.Id;
			lastTransactionTimestamp = transaction.Timestamp;
			lastTransactionHash = transaction.Hash;
			transactions.Add(new StoredTransaction(transaction));
			HasTransactionsForSave = true;
			if (validation != null)
			{
				Validate(transaction, call);
			}

			if (R.sessionController != null)
			{
				R.sessionController.OnTransactionCreated();
			}
		}

		/// <summary>
		/// The pending transactions in batches to send, or null when there are none.
		/// </summary>
		public List<List<StoredTransaction>> GetTransactionForSave()
		{
			if (transactions.Count == 0)
			{
				return null;
			}
			var batches = new List<List<StoredTransaction>>();
			for (int i = 0; i < transactions.Count; i += kBatchSize)
			{
				batches.Add(transactions.GetRange(i, Math.Min(kBatchSize, transactions.Count - i)));
			}
			return batches;
		}

		/// <summary>
		/// Forgets the pending transactions, here and on disk (they have been sent).
		/// </summary>
		public void ClearTransactions()
		{
			transactions.Clear();
			SavedTransactionsFile.Delete();
			HasTransactionsForSave = false;
		}

		public void Save()
		{
			var batch = new TransactionsBatch { Transactions = transactions.ConvertAll(x => x.data) };
			TSerializer.Write(batch, SavedTransactionsFile);
			HasTransactionsForSave = false;
		}

		private FileInfo SavedTransactionsFile
		{
			get { return new FileInfo(string.Format("{0}/transactions-{1}.dat", Paths.privateDataPath, playerUuid.GetSafeFileName())); }
		}
	}
}
