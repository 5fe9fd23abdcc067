/*
 * Carries a server reply made of a list of MessageToClient entries and an ArenaLeaderboard, and
 * converts it to and from a Thrift protocol. Setters raise per-field flags in __isset. Write emits
 * field 1 as a list of structs and field 2 as a nested struct, each only when flagged and
 * non-null, and then a stop marker. Read consumes fields by ID until that marker and hands element
 * and leaderboard parsing to their own Read methods. It assigns through the setters, so the flags
 * follow what arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;
using Thrift.Unity.Transport;
using NetworkProtocol.Leaderboards;

namespace NetworkProtocol.Server
{
  [Serializable]
  public class GetArenaLeaderbordResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Both values are null until assigned, and either may be absent from a message.
    /// </summary>
    private List<MessageToClient> _newClientMessages;
    private ArenaLeaderboard _arenaLeaderboard;

    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool newClientMessages;
      public bool arenaLeaderboard;
    }

    public GetArenaLeaderbordResponse() {
    }

    [SerializeField]
    public List<MessageToClient> NewClientMessages
    {
      get
      {
        return _newClientMessages;
      }
      set
      {
        __isset.newClientMessages = true;
        this._newClientMessages = value;
      }
    }

    [SerializeField]
    public ArenaLeaderboard ArenaLeaderboard
    {
      get
      {
        return _arenaLeaderboard;
      }
      set
      {
        // Setting the leaderboard, even to null, marks it present; Write still requires a non-null
        // value before emitting it.
        __isset.arenaLeaderboard = true;
        this._arenaLeaderboard = value;
      }
    }

    public GetArenaLeaderbordResponse Copy()
    {
      return TSerializer.Copy(this);
    }

#region Write

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetArenaLeaderbordResponse");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and its name, type and ID are overwritten before each field is
      // begun.
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries element type Struct and the count taken at this moment, and the
          // loop then writes exactly that many entries.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter0 in NewClientMessages)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The leaderboard is written inline as a nested struct between the field begin and end
      // markers.
      if (ArenaLeaderboard != null && __isset.arenaLeaderboard) {
        field.Name = "arenaLeaderboard";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ArenaLeaderboard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

#endregion
#region Read

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a repeated field 1 keeps only the last
                // list read.
                NewClientMessages = new List<MessageToClient>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  MessageToClient _elem3;
                  _elem3 = new MessageToClient();
                  _elem3.Read(iprot);
                  NewClientMessages.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A field 2 is parsed only when it is typed as Struct. A new ArenaLeaderboard is
            // created and fills itself from the stream, replacing any earlier one.
            if (field.Type == TType.Struct) {
              ArenaLeaderboard = new ArenaLeaderboard();
              ArenaLeaderboard.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unrecognised IDs are skipped whole, keeping the reader aligned on the next field.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

#endregion

    public override bool Equals(object that)
    {
      var other = that as GetArenaLeaderbordResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Messages compare element by element via TCollections and the leaderboard via its own
      // Equals, with null equal to null; the flags are ignored.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        && System.Object.Equals(ArenaLeaderboard, other.ArenaLeaderboard);
    }

    public override int GetHashCode() {
      // Uses the same multiply-by-397-and-xor fold, and a flagged but null leaderboard contributes
      // 0 just like an unflagged one. With only NewClientMessages set, hashing to m, the result is
      // (0*397 ^ m)*397 ^ 0, which is m*397 and may wrap since it is unchecked.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages) ? TCollections.GetHashCode(NewClientMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.arenaLeaderboard) ? (ArenaLeaderboard != null ? ArenaLeaderboard.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("GetArenaLeaderbordResponse(");
      // __first keeps a comma from appearing before the first printed field.
      bool __first = true;
      if (NewClientMessages != null && __isset.newClientMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewClientMessages: ");
        TCollections.ToStringAppend(NewClientMessages, __sb);
      }
      if (ArenaLeaderboard != null && __isset.arenaLeaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaLeaderboard: ");
        __sb.Append(ArenaLeaderboard== null ? "<null>" : ArenaLeaderboard.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
