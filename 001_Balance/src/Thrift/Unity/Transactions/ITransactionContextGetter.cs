using NetworkProtocol.Server.Transactions;

namespace Thrift.Unity.Transactions
{
	/// <summary>
	/// The client state a transaction is recorded in, which the server restores before replaying it.
	/// </summary>
	public interface ITransactionContextGetter
	{
		TransactionContext GetTransactionContext();
	}
}
