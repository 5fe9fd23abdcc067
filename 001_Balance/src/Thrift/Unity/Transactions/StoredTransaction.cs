using NetworkProtocol.Server.Transactions;

namespace Thrift.Unity.Transactions
{
	/// <summary>
	/// A recorded transaction waiting to be sent to the server.
	/// </summary>
	public class StoredTransaction
	{
		public Transaction data;

		public StoredTransaction(Transaction data)
		{
			this.data = data;
		}
	}
}
