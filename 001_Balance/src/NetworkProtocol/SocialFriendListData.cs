using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using Thrift.Unity.Transport;


namespace NetworkProtocol
{
  /// <summary>
  /// Data/Информация о друге
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public partial class SocialFriendList : TAbstractBase, Thrift.Protocol.TBase
  {
    private List<SocialFriendInfo> _friends;

    [NonSerialized]
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool friends;
    }

    public SocialFriendList() {
    }

    [UnityEngine.SerializeField]
    public List<SocialFriendInfo> Friends {
      get {
        return _friends;
      }
      set {
        __isset.friends = true;
        this._friends = value;
      }
    }

    public SocialFriendList Copy() {
      return TSerializer.Copy<SocialFriendList>(this);
    }

    public void Read(Thrift.Protocol.TProtocol iprot) {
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
                Friends = new List<SocialFriendInfo>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  SocialFriendInfo _elem26 = new SocialFriendInfo();
                  _elem26 = new SocialFriendInfo();
                  _elem26.Read(iprot);
                  Friends.Add(_elem26);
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

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("SocialFriendList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Friends.Count));
          foreach (SocialFriendInfo _iter27 in Friends)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendList;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Friends, other.Friends);
    }

    #if !SILVERLIGHT
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.friends) ?  (TCollections.GetHashCode(Friends)) : 0);
      }
      return hashcode;
    }
    #endif

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SocialFriendList(");
      bool __first = true;
      if (Friends != null && __isset.friends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Friends: ");
        TCollections.ToStringAppend(Friends, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
