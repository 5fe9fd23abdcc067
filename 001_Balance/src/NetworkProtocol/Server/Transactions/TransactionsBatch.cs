/*
 * Packs a SessionId, a ClientVersion and a list of Transaction structs into one Thrift struct with
 * field IDs 1, 2 and 3. Each property setter flags its field in __isset. Write emits a field only
 * when it is flagged and non-null, and Read rebuilds each field from the wire, skipping unknown
 * IDs and unexpected wire types. Equality, hashing and text output follow the same three fields,
 * with the list handled through TCollections helpers. Copy delegates to TSerializer.Copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server.Transactions
{
  [Serializable]
  public partial class TransactionsBatch : TAbstractBase, TBase
  {
    private SessionId _sessionId;
    private ClientVersion _clientVersion;
    /// <summary>
    /// Holds the batch's transactions in order. Read replaces this list with a new one, and Write
    /// sends them in list order.
    /// </summary>
    private List<Transaction> _transactions;

    [UnityEngine.SerializeField]
    public SessionId SessionId
    {
      get { return _sessionId; }
      set { __isset.sessionId = true; _sessionId = value; }
    }

    [UnityEngine.SerializeField]
    public ClientVersion ClientVersion
    {
      get { return _clientVersion; }
      set { __isset.clientVersion = true; _clientVersion = value; }
    }

    [UnityEngine.SerializeField]
    public List<Transaction> Transactions
    {
      get { return _transactions; }
      set { __isset.transactions = true; _transactions = value; }
    }


    /// <summary>
    /// One flag per field, set by the property setters. Read sets a flag only for a field it
    /// actually decodes.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool sessionId;
      public bool clientVersion;
      public bool transactions;
    }

    public TransactionsBatch() {
    }

    public TransactionsBatch Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<TransactionsBatch>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              SessionId = new SessionId();
              SessionId.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ClientVersion = new ClientVersion();
              ClientVersion.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Only a List wire type is decoded here; any other type for field 3 is skipped.
            if (field.Type == TType.List) {
              {
                // A fresh list is assigned for each occurrence of field 3, so a repeated field 3
                // keeps only the last list read.
                Transactions = new List<Transaction>();
                TList _list47 = iprot.ReadListBegin();
                // Reads exactly the element count given in the list header, each element as a full
                // Transaction struct; a count of 0 yields an empty, non-null list.
                for( int _i47 = 0; _i47 < _list47.Count; ++_i47)
                {
                  Transaction _elem47;
                  _elem47 = new Transaction();
                  _elem47.Read(iprot);
                  Transactions.Add(_elem47);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TransactionsBatch");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SessionId != null && __isset.sessionId) {
        field.Name = "sessionId";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SessionId.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ClientVersion != null && __isset.clientVersion) {
        field.Name = "clientVersion";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // An empty but set list is still written, as a list header with count 0.
      if (Transactions != null && __isset.transactions) {
        field.Name = "transactions";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current Count, which must match the number
          // of Write calls that follow.
          oprot.WriteListBegin(new TList(TType.Struct, Transactions.Count));
          foreach (Transaction _iter48 in Transactions)
          {
            _iter48.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Unlike GetHashCode, equality ignores the __isset flags. The list is compared with
    /// TCollections.Equals rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as TransactionsBatch;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SessionId, other.SessionId)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && TCollections.Equals(Transactions, other.Transactions);
    }

    /// <summary>
    /// Each field is folded in as hash = hash * 397 XOR fieldHash, with unset or null fields
    /// counting as 0, and unchecked lets the multiply wrap on overflow. For example, with field
    /// hashes 1, 2 and 0, the steps give 1, then 1 * 397 XOR 2 = 399, then 399 * 397 XOR 0 =
    /// 158403.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.sessionId && SessionId != null) ? SessionId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.clientVersion && ClientVersion != null) ? ClientVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.transactions && Transactions != null) ? TCollections.GetHashCode(Transactions) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("TransactionsBatch(");
      bool __first = true;
      // __first keeps a leading ", " off the first field printed, so any mix of present fields
      // reads as a clean comma-separated list.
      if (SessionId != null && __isset.sessionId) { __sb.Append(__first ? "" : ", ").Append("SessionId: "); __sb.Append(SessionId); __first = false; }
      if (ClientVersion != null && __isset.clientVersion) { __sb.Append(__first ? "" : ", ").Append("ClientVersion: "); __sb.Append(ClientVersion); __first = false; }
      // The list is appended element by element through TCollections.ToStringAppend rather than
      // with List's own ToString.
      if (Transactions != null && __isset.transactions) { __sb.Append(__first ? "" : ", ").Append("Transactions: "); TCollections.ToStringAppend(Transactions, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
