/*
 * Holds three optional lists from a server reply (room messages, private messages and available
 * rooms) and moves them to and from a Thrift protocol. Each property setter raises a matching flag
 * in __isset, and Write emits a field only when that flag is up and the list is not null. Read
 * walks the incoming fields by numeric ID until the stop marker. It rebuilds each list element by
 * element through ChatMessage.Read or ChatRoom.Read and assigns it through the setter, so the
 * flags end up set for whatever arrived. Equals, GetHashCode and ToString give value comparison,
 * hashing and a readable dump over the same three lists.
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
  public class GetAllMessagesResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing lists stay null until assigned, and only assignment through the properties marks
    /// them present in __isset.
    /// </summary>
    private List<ChatMessage> _roomMessages;
    private List<ChatMessage> _privateMessages;
    private List<ChatRoom> _availableRooms;

    /// <summary>
    /// Presence flags, one per field, are consulted by Write, GetHashCode and ToString. They are
    /// marked NonSerialized, so .NET serialization of this object leaves them out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool roomMessages;
      public bool privateMessages;
      public bool availableRooms;
    }

    public GetAllMessagesResponse() {
    }

    [SerializeField]
    public List<ChatMessage> RoomMessages
    {
      get
      {
        return _roomMessages;
      }
      set
      {
        // The flag goes up on any assignment, null included; Write and ToString still skip a null
        // list because they test both the flag and the value.
        __isset.roomMessages = true;
        this._roomMessages = value;
      }
    }

    [SerializeField]
    public List<ChatMessage> PrivateMessages
    {
      get
      {
        return _privateMessages;
      }
      set
      {
        __isset.privateMessages = true;
        this._privateMessages = value;
      }
    }

    [SerializeField]
    public List<ChatRoom> AvailableRooms
    {
      get
      {
        return _availableRooms;
      }
      set
      {
        __isset.availableRooms = true;
        this._availableRooms = value;
      }
    }

    public GetAllMessagesResponse Copy()
    {
      return TSerializer.Copy(this);
    }

#region Write

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetAllMessagesResponse");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, and its name, type and ID are overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      if (RoomMessages != null && __isset.roomMessages) {
        field.Name = "roomMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type Struct and the count, then each ChatMessage
          // writes itself in order; an empty list still writes a header with count 0.
          oprot.WriteListBegin(new TList(TType.Struct, RoomMessages.Count));
          foreach (ChatMessage _iter0 in RoomMessages)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PrivateMessages != null && __isset.privateMessages) {
        field.Name = "privateMessages";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PrivateMessages.Count));
          foreach (ChatMessage _iter1 in PrivateMessages)
          {
            _iter1.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AvailableRooms != null && __isset.availableRooms) {
        field.Name = "availableRooms";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AvailableRooms.Count));
          foreach (ChatRoom _iter2 in AvailableRooms)
          {
            _iter2.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read's loop exits only when it sees it.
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
        // Field IDs 1, 2 and 3 match the IDs used in Write; any other ID falls to the default
        // branch.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier value, so if ID 1 appears twice the later list
                // wins.
                RoomMessages = new List<ChatMessage>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  ChatMessage _elem5;
                  _elem5 = new ChatMessage();
                  _elem5.Read(iprot);
                  RoomMessages.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field with ID 1 but a type other than List is skipped, leaving RoomMessages and
              // its flag as they were.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                PrivateMessages = new List<ChatMessage>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  ChatMessage _elem8;
                  _elem8 = new ChatMessage();
                  _elem8.Read(iprot);
                  PrivateMessages.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                AvailableRooms = new List<ChatRoom>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  ChatRoom _elem11;
                  _elem11 = new ChatRoom();
                  _elem11.Read(iprot);
                  AvailableRooms.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, so the reader stays aligned on the next field header.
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
      var other = that as GetAllMessagesResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the three lists element by element through TCollections; the __isset flags play
      // no part here.
      return TCollections.Equals(RoomMessages, other.RoomMessages)
        && TCollections.Equals(PrivateMessages, other.PrivateMessages)
        && TCollections.Equals(AvailableRooms, other.AvailableRooms);
    }

    public override int GetHashCode() {
      // Folds each field into the hash by multiplying by 397 and xoring, using 0 for a field whose
      // flag is down. With only AvailableRooms set to a list hashing to h, the steps give 0, then
      // 0, then 0*397 ^ h, which is h.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.roomMessages) ? TCollections.GetHashCode(RoomMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.privateMessages) ? TCollections.GetHashCode(PrivateMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.availableRooms) ? TCollections.GetHashCode(AvailableRooms) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("GetAllMessagesResponse(");
      // __first suppresses the comma before the first printed field, so with only PrivateMessages
      // set the text is GetAllMessagesResponse(PrivateMessages: followed by the list and a closing
      // parenthesis.
      bool __first = true;
      if (RoomMessages != null && __isset.roomMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RoomMessages: ");
        TCollections.ToStringAppend(RoomMessages, __sb);
      }
      if (PrivateMessages != null && __isset.privateMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrivateMessages: ");
        TCollections.ToStringAppend(PrivateMessages, __sb);
      }
      if (AvailableRooms != null && __isset.availableRooms) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AvailableRooms: ");
        TCollections.ToStringAppend(AvailableRooms, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
