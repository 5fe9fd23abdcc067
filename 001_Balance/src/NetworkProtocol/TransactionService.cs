using System;
using System.Collections.Generic;
using NetworkProtocol.Server;
using NetworkProtocol.Server.Transactions;
using Thrift.Unity;

namespace NetworkProtocol
{
	/// <summary>
	/// The session's transaction batches, as the sync routine sends them. The new client messages
	/// come back with each batch.
	/// </summary>
	public class TransactionService
	{
		private readonly ServerQueriesHandler.ClientIface queries;

		public TransactionService(ServerQueriesHandler.ClientIface queries)
		{
			this.queries = queries;
		}

		public ServerCall<List<MessageToClient>> applyTransactionsBatch(TransactionsBatch batch)
		{
			return new ServerCall<List<MessageToClient>>(queries.applyTransactions(R.session, batch));
		}
	}

	public static class ServerQueriesHandlerExtensions
	{
		/// <summary>
		/// The client messages the server has for the session: an empty batch applied.
		/// </summary>
		public static ServerCall<List<MessageToClient>> getClientMessages(this ServerQueriesHandler.ClientIface queries)
		{
			var batch = new TransactionsBatch
			{
				SessionId = R.session.SessionId,
				ClientVersion = ClientVersion.Generate(),
				Transactions = new List<Transaction>(),
			};
			return new ServerCall<List<MessageToClient>>(queries.applyTransactions(R.session, batch));
		}
	}

	/// <summary>
	/// A server call that the sync routine reads right after Wait. Wait does not block: the calls
	/// answer at once (the emulated server's do), and one with no answer yet counts as canceled.
	/// The call's exception still goes through the usual handlers when it completes.
	/// </summary>
	public class ServerCall<T> where T : class
	{
		private readonly TCall<T> call;

		public ServerCall(TCall<T> call)
		{
			this.call = call;
		}

		public void Wait()
		{
		}

		public bool IsCanceled { get { return !call.IsFaulted && call.Result == null; } }
		public bool IsFaulted { get { return call.IsFaulted; } }
		public Exception Exception { get { return call.Exception; } }
		public T Result { get { return call.Result; } }
	}
}
