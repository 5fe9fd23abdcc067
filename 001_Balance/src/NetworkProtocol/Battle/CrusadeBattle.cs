/*
 * Carries a crusade battle request over Thrift: the player's squad as a list of integers, a 64-bit
 * message ID and a rival index. Property setters raise __isset flags, and Read fills fields
 * through those setters. Write, GetHashCode and ToString include only flagged fields, so a Read
 * followed by a Write re-emits exactly the fields that arrived with the expected type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;
namespace NetworkProtocol.Battle
{
  [Serializable]
  public class CrusadeBattle : TAbstractBase, TBase
  {
    private List<int> _playerSquad;
    private long _messageId;
    private int _rivalIdx;

    /// <summary>
    /// Flags are raised by the setters and never cleared in this class. [NonSerialized] keeps them
    /// out of .NET serialization, so they start false there.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    public CrusadeBattle() {
    }

    [UnityEngine.SerializeField]
    public List<int> PlayerSquad
    {
      get
      {
        return _playerSquad;
      }
      set
      {
        __isset.playerSquad = true;
        this._playerSquad = value;
      }
    }

    [UnityEngine.SerializeField]
    public long MessageId
    {
      get
      {
        return _messageId;
      }
      set
      {
        __isset.messageId = true;
        this._messageId = value;
      }
    }

    [UnityEngine.SerializeField]
    public int RivalIdx
    {
      get
      {
        return _rivalIdx;
      }
      set
      {
        __isset.rivalIdx = true;
        this._rivalIdx = value;
      }
    }


    [Serializable]
    public struct Isset
    {
      public bool playerSquad;
      public bool messageId;
      public bool rivalIdx;
    }

    public CrusadeBattle Copy() {
      return TSerializer.Copy(this);
    }

    /// <summary>
    /// Loops until a Stop field, accepting ID 1 as a list, ID 2 as I64 and ID 3 as I32. Any other
    /// ID, or a known ID with another type, is skipped, and a repeated field overwrites the earlier
    /// value.
    /// </summary>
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
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, and the header's Count sets how many I32
                // values are read.
                PlayerSquad = new List<int>();
                TList _list41 = iprot.ReadListBegin();
                for( int _i42 = 0; _i42 < _list41.Count; ++_i42)
                {
                  int _elem43;
                  _elem43 = iprot.ReadI32();
                  PlayerSquad.Add(_elem43);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              MessageId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RivalIdx = iprot.ReadI32();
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

    /// <summary>
    /// Writes playerSquad only if it is both flagged and non-null, then messageId and rivalIdx
    /// whenever they are flagged, and closes with the stop marker that Read waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrusadeBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerSquad != null && __isset.playerSquad) {
        field.Name = "playerSquad";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements with the list's current Count, so an empty but set
          // list is still written, as a list with 0 elements.
          oprot.WriteListBegin(new TList(TType.I32, PlayerSquad.Count));
          foreach (int _iter44 in PlayerSquad)
          {
            oprot.WriteI32(_iter44);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.messageId) {
        field.Name = "messageId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MessageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.rivalIdx) {
        field.Name = "rivalIdx";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RivalIdx);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the squad element by element and the two numbers by value, ignoring the __isset
    /// flags.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CrusadeBattle;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(PlayerSquad, other.PlayerSquad)
        && System.Object.Equals(MessageId, other.MessageId)
        && System.Object.Equals(RivalIdx, other.RivalIdx);
    }

    /// <summary>
    /// Mixes the three fields as hash*397 ^ part, with unset fields adding 0. For example, with
    /// only RivalIdx=2 set, the result is (0*397 ^ 0)*397 ^ 2 = 2.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.playerSquad ? TCollections.GetHashCode(PlayerSquad) : 0);
        hashcode = (hashcode * 397) ^ (__isset.messageId ? MessageId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.rivalIdx ? RivalIdx.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the set fields in order; for example, with MessageId=7 and RivalIdx=2 set, the result
    /// is "CrusadeBattle(MessageId: 7, RivalIdx: 2)".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("CrusadeBattle(");
      bool __first = true;
      if (PlayerSquad != null && __isset.playerSquad) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerSquad: ");
        TCollections.ToStringAppend(PlayerSquad, __sb);
      }
      if (__isset.messageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageId: ");
        __sb.Append(MessageId);
      }
      if (__isset.rivalIdx) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RivalIdx: ");
        __sb.Append(RivalIdx);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
