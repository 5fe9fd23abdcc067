/*
 * Client-bound message carrying one SocialFriendList in field 1. The Friends setter raises
 * __isset.friends; Write emits the list only when that flag is set and the value is non-null, and
 * Read assigns through the setter, so a received list is flagged. Equals compares only the list
 * value, while the hash also depends on the flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class SocialFriendsClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    /// <summary>
    /// Assigning here directly skips the presence flag, so Write would omit the list.
    /// </summary>
    private SocialFriendList _friends;

    [UnityEngine.SerializeField]
    public SocialFriendList Friends
    {
      get { return _friends; }
      set { __isset.friends = true; _friends = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool friends;
    }

    public SocialFriendsClientMessage() {
    }

    public SocialFriendsClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SocialFriendsClientMessage>(this);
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
              // A new list object is created for each read and then filled by its own Read from
              // the same protocol.
              Friends = new SocialFriendList();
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
      TStruct struc = new TStruct("SocialFriendsClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null list is omitted, and so is an unflagged list even when it is non-null.
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Friends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendsClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Friends, other.Friends);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Contributes the list's hash when flagged and non-null, otherwise 0.
        hashcode = (hashcode * 397) ^ ((__isset.friends && Friends != null) ? Friends.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("SocialFriendsClientMessage(");
      bool __first = true;
      if (Friends != null && __isset.friends) { __sb.Append(__first ? "" : ", ").Append("Friends: "); __sb.Append(Friends); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
