/*
 * Carries a server reply made of a list of MessageToClient entries and a FriendList, and converts
 * it to and from a Thrift protocol. Setters flag each field in __isset, and Write emits only
 * flagged, non-null fields: field 1 as a list of structs, field 2 as a nested struct, then a stop
 * marker. Read consumes fields by ID until that marker, delegating parsing to MessageToClient.Read
 * and FriendList.Read and assigning through the setters so the flags reflect what arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Server
{
  [Serializable]
  public class GetFriendListResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Both backing values are null until assigned, and either may be missing from a given reply.
    /// </summary>
    private List<MessageToClient> _newClientMessages;
    private FriendList _friends;

    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool newClientMessages;
      public bool friends;
    }

    public GetFriendListResponse() {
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
        // The flag is raised on every assignment, even of null, while Write additionally requires
        // a non-null value.
        __isset.newClientMessages = true;
        this._newClientMessages = value;
      }
    }

    [SerializeField]
    public FriendList Friends
    {
      get
      {
        return _friends;
      }
      set
      {
        __isset.friends = true;
        this._friends = value;
      }
    }

    public GetFriendListResponse Copy()
    {
      return TSerializer.Copy(this);
    }

#region Write

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetFriendListResponse");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and its properties are reassigned before each field is begun.
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header stores element type Struct and the current count, which Read later uses as
          // its loop bound.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter0 in NewClientMessages)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The friend list is written inline as a nested struct between the field markers.
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Friends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker terminates the field sequence; without it Read would keep reading field
      // headers.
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
                // A new list replaces any earlier one, so a repeated field 1 leaves only the last
                // list.
                NewClientMessages = new List<MessageToClient>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  MessageToClient _elem14;
                  _elem14 = new MessageToClient();
                  _elem14.Read(iprot);
                  NewClientMessages.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Only a Struct-typed field 2 is parsed into a new FriendList. A mismatched type is
            // skipped and Friends stays as it was.
            if (field.Type == TType.Struct) {
              Friends = new FriendList();
              Friends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Fields with unknown IDs are skipped whole, so later fields still line up.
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
      var other = that as GetFriendListResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares messages element by element via TCollections and friends via FriendList's Equals,
      // with null matching null; the flags are ignored.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        && System.Object.Equals(Friends, other.Friends);
    }

    public override int GetHashCode() {
      // Multiplies by 397 and xors per field, counting 0 for unflagged or null values. With
      // messages hashing to m and friends to f, the result is m*397 ^ f, computed unchecked so
      // overflow wraps.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages) ? TCollections.GetHashCode(NewClientMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.friends) ? (Friends != null ? Friends.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("GetFriendListResponse(");
      // __first keeps the separator out of the text before the first printed field.
      bool __first = true;
      if (NewClientMessages != null && __isset.newClientMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewClientMessages: ");
        TCollections.ToStringAppend(NewClientMessages, __sb);
      }
      if (Friends != null && __isset.friends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Friends: ");
        __sb.Append(Friends== null ? "<null>" : Friends.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
