/*
 * Wraps a single 64-bit value, LastClientMessageId, as a Thrift struct with field ID 1 of type
 * I64. Assigning the property marks it present in __isset, and Write, GetHashCode and ToString act
 * on that flag rather than on the value. Read sets the value, and so the flag, only when field 1
 * arrives with type I64. Copy delegates to TSerializer.Copy.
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
  public partial class TransactionContext : TAbstractBase, TBase
  {
    private long _lastClientMessageId;

    [UnityEngine.SerializeField]
    public long LastClientMessageId
    {
      get { return _lastClientMessageId; }
      set { __isset.lastClientMessageId = true; _lastClientMessageId = value; }
    }


    /// <summary>
    /// A long cannot be null, so this flag is the only thing that tells an unset value apart from
    /// an explicit 0.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool lastClientMessageId;
    }

    public TransactionContext() {
    }

    public TransactionContext Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<TransactionContext>(this);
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
            // A field 1 with any other wire type is skipped, leaving the property and its flag as
            // they were.
            if (field.Type == TType.I64) {
              LastClientMessageId = iprot.ReadI64();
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
      TStruct struc = new TStruct("TransactionContext");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An explicitly assigned 0 is written, while an unassigned value writes nothing but the Stop
      // marker.
      if (__isset.lastClientMessageId) {
        field.Name = "lastClientMessageId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastClientMessageId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values only, so an unset context, whose value is 0, equals one explicitly set to 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as TransactionContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(LastClientMessageId, other.LastClientMessageId);
    }

    /// <summary>
    /// The hash is LastClientMessageId's hash when it is set, and 0 when it is not, even for the
    /// same value.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.lastClientMessageId) ? LastClientMessageId.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("TransactionContext(");
      bool __first = true;
      // An unset context prints as "TransactionContext()".
      if (__isset.lastClientMessageId) { __sb.Append(__first ? "" : ", ").Append("LastClientMessageId: "); __sb.Append(LastClientMessageId); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
