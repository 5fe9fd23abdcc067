/*
 * Converts Transaction objects to and from FullSerializer dictionaries using the keys "id",
 * "data", "timestamp", "hash" and "context". When reading, CreateInstance supplies a new
 * Transaction and DoDeserialize then fills it one member at a time. Each member's outcome is added
 * into a single fsResult, so one failing key is recorded without stopping the others.
 */
using System;
using System.Collections.Generic;
using FullSerializer;

namespace NetworkProtocol.Server.Transactions {
	public class Transaction_DirectConverter : fsDirectConverter<Transaction> {
		protected override fsResult DoSerialize(Transaction model, Dictionary<string, fsData> serialized)
		{
			fsResult result = fsResult.Success;
			result += this.SerializeMember(serialized, "id", model.Id);
			result += this.SerializeMember(serialized, "data", model.Data);
			result += this.SerializeMember(serialized, "timestamp", model.Timestamp);
			result += this.SerializeMember(serialized, "hash", model.Hash);
			result += this.SerializeMember(serialized, "context", model.Context);
			return result;	
		}
		protected override fsResult DoDeserialize(Dictionary<string, fsData> data, ref Transaction model)
		{
			fsResult result = fsResult.Success;
			
			// The out argument replaces this starting value, so model.Id takes whatever
			// DeserializeMember assigns, even when the key is absent.
			long idVal = model.Id;
			result += this.DeserializeMember<long>(data, "id", out idVal);
			model.Id = idVal;

			string dataVal = model.Data;
			result += this.DeserializeMember<string>(data, "data", out dataVal);
			model.Data = dataVal;

			long timestampVal = model.Timestamp;
			result += this.DeserializeMember<long>(data, "timestamp", out timestampVal);
			model.Timestamp = timestampVal;

			string hashVal = model.Hash;
			result += this.DeserializeMember<string>(data, "hash", out hashVal);
			model.Hash = hashVal;

			TransactionContext contextVal = model.Context;
			// Only context is checked for null, so a null result leaves the Context set up by
			// CreateInstance.
			result += this.DeserializeMember<TransactionContext>(data, "context", out contextVal);
			// A transaction recorded without a context keeps none.
			if (contextVal != null)
				model.Context = contextVal;

			return result;
			}
		
		/// <summary>
		/// The model that DoDeserialize receives by ref starts as this new default Transaction.
		/// </summary>
		public override object CreateInstance(fsData data, Type storageType) {
			return new Transaction();
		}
	}
}
