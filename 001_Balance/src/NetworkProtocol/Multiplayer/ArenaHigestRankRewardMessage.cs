/*
 * Holds one arena reward entry and moves it through a Thrift protocol: delta and highestRank as
 * 32-bit integers, timestamp and id as 64-bit integers. Each setter sets a matching __isset flag,
 * and Read assigns fields through those setters as it matches IDs 1 to 4. Write, GetHashCode and
 * ToString consult only the flags, since value types have no null to test. HigestRankRewards reads
 * and writes lists of these entries by calling the same Read and Write.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol.Multiplayer
{
  [Serializable]
  public class ArenaHigestRankRewardMessage : TAbstractBase, TBase
  {
    [SerializeField]
    private int _delta;
    [SerializeField]
    private int _highestRank;
    [SerializeField]
    private long _timestamp;
    [SerializeField]
    private long _id;

    /// <summary>
    /// The fields are value types, so these flags are the only way to tell "never set" from a
    /// stored 0. A default-constructed message writes an empty struct even though every property
    /// reads as 0.
    /// </summary>
    [NonSerialized]
    public ArenaHigestRankRewardMessage.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool delta;
      public bool highestRank;
      public bool timestamp;
      public bool id;
    }

    public int Delta
    {
      get
      {
        return _delta;
      }
      // Assigning 0 still marks the field as set, so Write will emit an explicit 0.
      set
      {
        __isset.delta = true;
        this._delta = value;
      }
    }

    public int HighestRank
    {
      get
      {
        return _highestRank;
      }
      set
      {
        __isset.highestRank = true;
        this._highestRank = value;
      }
    }

    public long Timestamp
    {
      get
      {
        return _timestamp;
      }
      set
      {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    public long Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public ArenaHigestRankRewardMessage Copy()
    {
      return TSerializer.Copy<ArenaHigestRankRewardMessage>(this);
    }

    /// <summary>
    /// Fields absent from the input keep their previous values and flags. Reusing one instance for
    /// a second Read can therefore mix data from two messages.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Delta is accepted only as I32. An I64 or any other type under ID 1 is skipped and
            // Delta is left unchanged.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Delta = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              HighestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Timestamp and Id require I64. A value sent as I32 under ID 3 or 4 is skipped, not
            // widened.
            if (field.Type == Thrift.Protocol.TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I64) {
              Id = iprot.ReadI64();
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
      TStruct struc = new TStruct("ArenaHigestRankRewardMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag decides whether a field is written, so a set value of 0 goes out while an
      // unset field is omitted. The reader then keeps its own existing value for an omitted field.
      if (__isset.delta) {
        field.Name = "delta";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Delta);
        oprot.WriteFieldEnd();
      }
      if (__isset.highestRank) {
        field.Name = "highestRank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HighestRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.id) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      // Ends the field list so the reader's loop stops at this struct's boundary.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as ArenaHigestRankRewardMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each value is boxed and compared with Object.Equals; the __isset flags take no part in the
      // comparison.
      return System.Object.Equals(Delta, other.Delta)
        && System.Object.Equals(HighestRank, other.HighestRank)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Id, other.Id);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Worked example with only Delta = 5 set: the hash goes 5, then 5*397 = 1985, then 1985*397
      // = 788045, then 788045*397 = 312853865. For the long fields, Int64.GetHashCode folds the
      // high and low 32 bits together. Unchecked arithmetic lets larger inputs wrap instead of
      // throwing.
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.delta) ? Delta.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.highestRank) ? HighestRank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.id) ? Id.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("ArenaHigestRankRewardMessage(");
      // No ", " is written before the first emitted field. With HighestRank = 3 and Id = 9 set,
      // the output is "ArenaHigestRankRewardMessage(HighestRank: 3, Id: 9)".
      bool __first = true;
      if (__isset.delta) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Delta: ");
        __sb.Append(Delta);
      }
      if (__isset.highestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighestRank: ");
        __sb.Append(HighestRank);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
