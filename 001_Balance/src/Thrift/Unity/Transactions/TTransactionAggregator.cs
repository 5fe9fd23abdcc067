using System;
using System.IO;
using System.Threading;
using Thrift.Transport;

namespace Thrift.Unity.Transactions
{
	/// <summary>
	/// The transport the transaction clients write their calls into: each flushed call becomes one
	/// transaction of the saver. Nothing is ever read back; the local service has already answered.
	/// </summary>
	public class TTransactionAggregator : TTransport
	{
		private readonly TransactionsSaverWithProfileValidation saver;
		private readonly MemoryStream call = new MemoryStream();

		public TTransactionAggregator(TransactionsSaverWithProfileValidation saver)
		{
			this.saver = saver;
		}

		public override bool IsOpen { get { return true; } }
		public override void Open() { }
		public override void Close() { }

		public override int Read(byte[] buf, int off, int len)
		{
			throw new TTransportException(TTransportException.ExceptionType.Unknown, "Transactions are write-only");
		}

		public override void Write(byte[] buf, int off, int len)
		{
			call.Write(buf, off, len);
		}

		public override void Flush()
		{
			if (call.Length == 0)
			{
				return;
			}
			var data = call.ToArray();
			call.SetLength(0);
			saver.AddTransaction(data);
		}

		/// <summary>
		/// The transaction clients flush this way; recording is immediate, so the result is complete.
		/// </summary>
		public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
		{
			Flush();
			var result = new CompletedFlush(state);
			if (callback != null)
			{
				callback(result);
			}
			return result;
		}

		public override void EndFlush(IAsyncResult asyncResult)
		{
		}

		private class CompletedFlush : IAsyncResult
		{
			private readonly object state;

			public CompletedFlush(object state)
			{
				this.state = state;
			}

			public object AsyncState { get { return state; } }
			public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
			public bool CompletedSynchronously { get { return true; } }
			public bool IsCompleted { get { return true; } }
		}
	}
}
