/*
 * Groups a player's highest rank, the ID of the last battle log message and a list of
 * ArenaHigestRankRewardMessage entries into one Thrift struct. Read matches field IDs 1 to 3 and
 * builds the list from its header count, calling each element's own Read. Write mirrors this with
 * a list header and each element's Write. A field is emitted only when its __isset flag is set
 * and, for the list, only when the list is also non-null. Equals and GetHashCode hand the list to
 * TCollections, while the scalar fields use their own value equality and hashes.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol.Multiplayer
{
  [Serializable]
  public class HigestRankRewards : TAbstractBase, TBase
  {
    [SerializeField]
    private int _highestRank;
    [SerializeField]
    private long _lastBattleLogMessageId;
    /// <summary>
    /// Held as a List, so the order read from the wire is kept, and Write emits elements in index
    /// order.
    /// </summary>
    [SerializeField]
    private List<ArenaHigestRankRewardMessage> _rewardMessages;

    /// <summary>
    /// Unity does not persist these flags. After Unity deserialization only the values above are
    /// restored, and Write omits all three fields until setters run again.
    /// </summary>
    [NonSerialized]
    public HigestRankRewards.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool highestRank;
      public bool lastBattleLogMessageId;
      public bool rewardMessages;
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

    public long LastBattleLogMessageId
    {
      get
      {
        return _lastBattleLogMessageId;
      }
      set
      {
        __isset.lastBattleLogMessageId = true;
        this._lastBattleLogMessageId = value;
      }
    }

    public List<ArenaHigestRankRewardMessage> RewardMessages
    {
      get
      {
        return _rewardMessages;
      }
      // Stores the caller's list reference rather than a copy, so later changes the caller makes
      // to that same List show up in this object.
      set
      {
        __isset.rewardMessages = true;
        this._rewardMessages = value;
      }
    }

    public HigestRankRewards Copy()
    {
      return TSerializer.Copy<HigestRankRewards>(this);
    }

    /// <summary>
    /// Fields the input does not contain keep the values already present. A repeated field 3 builds
    /// a new list and drops the previous one.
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              HighestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              LastBattleLogMessageId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Only the field type is compared here. Every element is then read as an
            // ArenaHigestRankRewardMessage struct.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                RewardMessages = new List<ArenaHigestRankRewardMessage>();
                TList _list10 = iprot.ReadListBegin();
                // The loop runs exactly the count given in the header. A count of 0 still leaves
                // RewardMessages as an empty list with its flag set, and Write later emits it as
                // an empty list rather than omitting it.
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  ArenaHigestRankRewardMessage _elem12;
                  _elem12 = new ArenaHigestRankRewardMessage();
                  _elem12.Read(iprot);
                  RewardMessages.Add(_elem12);
                }
                // ReadListEnd must follow the last element so the protocol returns to field level
                // before ReadFieldEnd.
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
      TStruct struc = new TStruct("HigestRankRewards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.highestRank) {
        field.Name = "highestRank";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HighestRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastBattleLogMessageId) {
        field.Name = "lastBattleLogMessageId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastBattleLogMessageId);
        oprot.WriteFieldEnd();
      }
      // A list that is flagged as set but null is skipped entirely; an empty list is written with
      // a count of 0.
      if (RewardMessages != null && __isset.rewardMessages) {
        field.Name = "rewardMessages";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current Count, which must match the number
          // of Write calls that follow. Every element must be non-null, because Write is called on
          // it.
          oprot.WriteListBegin(new TList(Thrift.Protocol.TType.Struct, RewardMessages.Count));
          foreach (ArenaHigestRankRewardMessage _iter13 in RewardMessages)
          {
            _iter13.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as HigestRankRewards;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared through TCollections.Equals rather than by reference, so two
      // separately built lists can compare equal.
      return System.Object.Equals(HighestRank, other.HighestRank)
        && System.Object.Equals(LastBattleLogMessageId, other.LastBattleLogMessageId)
        && TCollections.Equals(RewardMessages, other.RewardMessages);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.highestRank) ? HighestRank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastBattleLogMessageId) ? LastBattleLogMessageId.GetHashCode() : 0);
        // Steps follow the field order. An unset list contributes 0 at its step, as do unset
        // scalars.
        hashcode = (hashcode * 397) ^ ((__isset.rewardMessages) ? TCollections.GetHashCode(RewardMessages) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("HigestRankRewards(");
      bool __first = true;
      if (__isset.highestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighestRank: ");
        __sb.Append(HighestRank);
      }
      if (__isset.lastBattleLogMessageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastBattleLogMessageId: ");
        __sb.Append(LastBattleLogMessageId);
      }
      if (RewardMessages != null && __isset.rewardMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardMessages: ");
        // TCollections appends a rendering of the list directly into the same builder instead of
        // producing a separate string.
        TCollections.ToStringAppend(RewardMessages, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
