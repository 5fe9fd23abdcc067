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
  /// Data and Rewards/Данные и награды
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public partial class SocialFriendsData : TAbstractBase, Thrift.Protocol.TBase
  {
    private List<BalanceRef> _recievedRewards;
    private int _totalInvitedFriends;
    private SocialFriendsExperienceBuff _expBuff;
    private bool _showNotification;
    private bool _loginedFacebook;

    [NonSerialized]
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool recievedRewards;
      public bool totalInvitedFriends;
      public bool expBuff;
      public bool showNotification;
      public bool loginedFacebook;
    }

    public SocialFriendsData() {
    }

    [UnityEngine.SerializeField]
    public List<BalanceRef> RecievedRewards {
      get {
        return _recievedRewards;
      }
      set {
        __isset.recievedRewards = true;
        _recievedRewards = value;
      }
    }

    [UnityEngine.SerializeField]
    public int TotalInvitedFriends {
      get {
        return _totalInvitedFriends;
      }
      set {
        __isset.totalInvitedFriends = true;
        this._totalInvitedFriends = value;
      }
    }

    [UnityEngine.SerializeField]
    public SocialFriendsExperienceBuff ExpBuff {
      get {
        return _expBuff;
      }
      set {
        __isset.expBuff = true;
        this._expBuff = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool ShowNotification {
      get {
        return _showNotification;
      }
      set {
        __isset.showNotification = true;
        this._showNotification = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool LoginedFacebook {
      get {
        return _loginedFacebook;
      }
      set {
        __isset.loginedFacebook = true;
        this._loginedFacebook = value;
      }
    }

    public SocialFriendsData Copy() {
      return TSerializer.Copy<SocialFriendsData>(this);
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
                RecievedRewards = new List<BalanceRef>();
                TList _list64 = iprot.ReadListBegin();
                for( int _i65 = 0; _i65 < _list64.Count; ++_i65)
                {
                  BalanceRef _elem66 = new BalanceRef();
                  _elem66 = new BalanceRef();
                  _elem66.Read(iprot);
                  RecievedRewards.Add(_elem66);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TotalInvitedFriends = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              ExpBuff = new SocialFriendsExperienceBuff();
              ExpBuff.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              ShowNotification = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              LoginedFacebook = iprot.ReadBool();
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
      TStruct struc = new TStruct("SocialFriendsData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RecievedRewards != null && __isset.recievedRewards) {
        field.Name = "recievedRewards";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RecievedRewards.Count));
          foreach (BalanceRef _iter67 in RecievedRewards)
          {
            _iter67.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.totalInvitedFriends) {
        field.Name = "totalInvitedFriends";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalInvitedFriends);
        oprot.WriteFieldEnd();
      }
      if (ExpBuff != null && __isset.expBuff) {
        field.Name = "expBuff";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ExpBuff.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.showNotification) {
        field.Name = "showNotification";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ShowNotification);
        oprot.WriteFieldEnd();
      }
      if (__isset.loginedFacebook) {
        field.Name = "loginedFacebook";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LoginedFacebook);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendsData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(RecievedRewards, other.RecievedRewards)
        && object.Equals(TotalInvitedFriends, other.TotalInvitedFriends)
        && object.Equals(ExpBuff, other.ExpBuff)
        && object.Equals(ShowNotification, other.ShowNotification)
        && object.Equals(LoginedFacebook, other.LoginedFacebook);
    }

    #if !SILVERLIGHT
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.recievedRewards) ?  (TCollections.GetHashCode(RecievedRewards)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.totalInvitedFriends) ?  (TotalInvitedFriends.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.expBuff) ?  ((ExpBuff != null) ? ExpBuff.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.showNotification) ?  (ShowNotification.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.loginedFacebook) ?  (LoginedFacebook.GetHashCode()) : 0);
      }
      return hashcode;
    }
    #endif

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SocialFriendsData(");
      bool __first = true;
      if (RecievedRewards != null && __isset.recievedRewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RecievedRewards: ");
        TCollections.ToStringAppend(RecievedRewards, __sb);
      }
      if (__isset.totalInvitedFriends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalInvitedFriends: ");
        __sb.Append(TotalInvitedFriends);
      }
      if (ExpBuff != null && __isset.expBuff) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpBuff: ");
        __sb.Append(ExpBuff== null ? "<null>" : ExpBuff.ToString());
      }
      if (__isset.showNotification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowNotification: ");
        __sb.Append(ShowNotification);
      }
      if (__isset.loginedFacebook) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LoginedFacebook: ");
        __sb.Append(LoginedFacebook);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
