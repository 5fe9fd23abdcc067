/*
 * Carries a list of FriendInfo entries as a Thrift struct with a single list field, id 1. The
 * Friends setter raises __isset.friends. Write, GetHashCode and ToString use the list only when it
 * is both set and non-null. Read replaces the list with a fresh one whenever field 1 arrives as a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol
{
  [Serializable]
  public partial class FriendList : TAbstractBase, TBase
  {
    private List<FriendInfo> _friends;

    [UnityEngine.SerializeField]
    public List<FriendInfo> Friends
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

    public FriendList() {
    }

    public FriendList Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<FriendList>(this);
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
            // A field 1 of any other wire type is skipped and leaves Friends untouched.
            if (field.Type == TType.List) {
              {
                // A new list is made each time, so a repeated field 1 keeps only its last
                // occurrence. Every element is read as a nested FriendInfo struct.
                Friends = new List<FriendInfo>();
                TList _list51 = iprot.ReadListBegin();
                for( int _i51 = 0; _i51 < _list51.Count; ++_i51)
                {
                  FriendInfo _elem51;
                  _elem51 = new FriendInfo();
                  _elem51.Read(iprot);
                  Friends.Add(_elem51);
                }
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
      TStruct struc = new TStruct("FriendList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type Struct and the current count, which must match the
          // number of elements written after it.
          oprot.WriteListBegin(new TList(TType.Struct, Friends.Count));
          foreach (FriendInfo _iter52 in Friends)
          {
            _iter52.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FriendList;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Delegates list comparison to TCollections.Equals and ignores __isset.
      return TCollections.Equals(Friends, other.Friends);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // A single-field hash: 0 when the list is unset or null, otherwise the TCollections hash
        // of its contents.
        hashcode = (hashcode * 397) ^ ((__isset.friends && Friends != null) ? TCollections.GetHashCode(Friends) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("FriendList(");
      bool __first = true;
      if (Friends != null && __isset.friends) { __sb.Append(__first ? "" : ", ").Append("Friends: "); TCollections.ToStringAppend(Friends, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
