/*
 * Wraps a single optional list of ChatRoom entries from a server reply and moves it to and from a
 * Thrift protocol. The AvailableRooms setter marks __isset.availableRooms, and Write emits the
 * list as field 1 only when it is flagged and non-null. Read rebuilds the list room by room until
 * the stop marker, raising the flag again through the setter.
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
  public class GetAvialableRoomsResponse : TAbstractBase, TBase
  {
    private List<ChatRoom> _availableRooms;

    /// <summary>
    /// The presence flag is read by Write, GetHashCode and ToString, and NonSerialized keeps it out
    /// of .NET serialization of this object.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool availableRooms;
    }

    public GetAvialableRoomsResponse() {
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
        // The flag is raised on any assignment, including null, but Write also checks for null
        // before emitting.
        __isset.availableRooms = true;
        this._availableRooms = value;
      }
    }

    public GetAvialableRoomsResponse Copy()
    {
      return TSerializer.Copy(this);
    }

#region Write

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetAvialableRoomsResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AvailableRooms != null && __isset.availableRooms) {
        field.Name = "availableRooms";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header gives element type Struct and the count, so an empty list is written
          // as a header with count 0 and no elements.
          oprot.WriteListBegin(new TList(TType.Struct, AvailableRooms.Count));
          foreach (ChatRoom _iter0 in AvailableRooms)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Even with no fields written, the stop marker and struct end are always emitted, producing
      // an empty struct.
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
                // Each occurrence of field 1 starts a new list, so only the last one read is kept.
                AvailableRooms = new List<ChatRoom>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ChatRoom _elem3;
                  _elem3 = new ChatRoom();
                  _elem3.Read(iprot);
                  AvailableRooms.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Field 1 with a non-List type is skipped, and AvailableRooms keeps its previous
              // value.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped so that reading continues at the next field header.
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
      var other = that as GetAvialableRoomsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality depends only on the room lists, compared element by element, and not on the flag.
      return TCollections.Equals(AvailableRooms, other.AvailableRooms);
    }

    public override int GetHashCode() {
      // With one field the fold reduces to the list's hash when flagged, since 0*397 ^ h is h, and
      // to 0 otherwise.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.availableRooms) ? TCollections.GetHashCode(AvailableRooms) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("GetAvialableRoomsResponse(");
      // __first governs the comma separator, which never appears here because at most one field is
      // printed.
      bool __first = true;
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
