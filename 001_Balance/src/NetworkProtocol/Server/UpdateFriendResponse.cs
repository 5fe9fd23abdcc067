/*
 * Carries a list of new client messages and a friend list, as Thrift field 1 (a list of structs)
 * and field 2 (a struct). Read rebuilds the list from its counted header, decoding each element as
 * a MessageToClient. Write emits the element count followed by each element in order. Setters
 * raise flags in __isset, and only flagged, non-null fields are written or printed.
 */
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server {
  [global::System.Serializable]
  public class UpdateFriendResponse : TAbstractBase, TBase {
    private global::System.Collections.Generic.List<MessageToClient> _newClientMessages;
    private FriendList _friends;

    [global::System.NonSerialized]
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool newClientMessages;
      public bool friends;
    }

    [global::UnityEngine.SerializeField]
    public global::System.Collections.Generic.List<MessageToClient> NewClientMessages {
      get {
        return _newClientMessages;
      }
      set {
        __isset.newClientMessages = true;
        this._newClientMessages = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public FriendList Friends {
      get {
        return _friends;
      }
      set {
        __isset.friends = true;
        this._friends = value;
      }
    }


    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public UpdateFriendResponse Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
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
              // A fresh list replaces any earlier one, so reading field 1 again does not append to
              // the old list.
              NewClientMessages = new global::System.Collections.Generic.List<MessageToClient>();
              TList _list12 = iprot.ReadListBegin();
              // Exactly _list12.Count elements are read. A count of 0 yields an empty but flagged
              // list, which Write then sends as an empty list rather than omitting it.
              for( int _i13 = 0; _i13 < _list12.Count; ++_i13) {
                MessageToClient _elem14 = new MessageToClient();
                _elem14.Read(iprot);
                NewClientMessages.Add(_elem14);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Friends = new FriendList();
              Friends.Read(iprot);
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
      TStruct struc = new TStruct("UpdateFriendResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header's count is taken from the list before iteration, and foreach throws if the
          // list changes mid-write. Each element is written through its own Write, so every
          // element must be non-null.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter15 in NewClientMessages)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Friends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateFriendResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared through TCollections.Equals, because Object.Equals on two List
      // instances only compares their references.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        && global::System.Object.Equals(Friends, other.Friends);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Hashes the list through TCollections.GetHashCode when flagged, then combines it with the
        // friends hash as h1 * 397 ^ h2.
        hashcode = (hashcode * 397) ^ (__isset.newClientMessages ? (TCollections.GetHashCode(NewClientMessages)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.friends ? (Friends == null ? 0 : Friends.GetHashCode()) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("UpdateFriendResponse(");
      bool __first = true;
      if (NewClientMessages != null && __isset.newClientMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewClientMessages: ");
        // TCollections.ToStringAppend writes the list's contents into the same builder.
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
