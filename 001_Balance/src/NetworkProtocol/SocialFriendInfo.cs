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
  public partial class SocialFriendInfo : TAbstractBase, Thrift.Protocol.TBase
  {
    private PublicPlayerInfo _playerInfo;
    private VipStatus _vipStatus;
    private bool _invited;
    private List<NetworkProtocol.Server.Social.SocialUserId> _socialUserIds;

    [NonSerialized]
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool playerInfo;
      public bool vipStatus;
      public bool invited;
      public bool socialUserIds;
    }

    public SocialFriendInfo() {
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo {
      get {
        return _playerInfo;
      }
      set {
        __isset.playerInfo = true;
        _playerInfo = value;
      }
    }

    [UnityEngine.SerializeField]
    public VipStatus VipStatus {
      get {
        return _vipStatus;
      }
      set {
        __isset.vipStatus = true;
        this._vipStatus = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool Invited {
      get {
        return _invited;
      }
      set {
        __isset.invited = true;
        this._invited = value;
      }
    }

    [UnityEngine.SerializeField]
    public List<NetworkProtocol.Server.Social.SocialUserId> SocialUserIds {
      get {
        return _socialUserIds;
      }
      set {
        __isset.socialUserIds = true;
        this._socialUserIds = value;
      }
    }

    public SocialFriendInfo Copy() {
      return TSerializer.Copy<SocialFriendInfo>(this);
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
            if (field.Type == TType.Struct) {
              PlayerInfo = new PublicPlayerInfo();
              PlayerInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              VipStatus = new VipStatus();
              VipStatus.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Invited = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                SocialUserIds = new List<NetworkProtocol.Server.Social.SocialUserId>();
                TList _list28 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                {
                  NetworkProtocol.Server.Social.SocialUserId _elem30 = new NetworkProtocol.Server.Social.SocialUserId();
                  _elem30 = new NetworkProtocol.Server.Social.SocialUserId();
                  _elem30.Read(iprot);
                  SocialUserIds.Add(_elem30);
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
      TStruct struc = new TStruct("SocialFriendInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerInfo != null && __isset.playerInfo) {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (VipStatus != null && __isset.vipStatus) {
        field.Name = "vipStatus";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        VipStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.invited) {
        field.Name = "invited";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Invited);
        oprot.WriteFieldEnd();
      }
      if (SocialUserIds != null && __isset.socialUserIds) {
        field.Name = "socialUserIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SocialUserIds.Count));
          foreach (NetworkProtocol.Server.Social.SocialUserId _iter31 in SocialUserIds)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(PlayerInfo, other.PlayerInfo)
        && object.Equals(VipStatus, other.VipStatus)
        && object.Equals(Invited, other.Invited)
        && TCollections.Equals(SocialUserIds, other.SocialUserIds);
    }

    #if !SILVERLIGHT
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo) ?  ((PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.vipStatus) ?  ((VipStatus != null) ? VipStatus.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.invited) ?  (Invited.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.socialUserIds) ?  (TCollections.GetHashCode(SocialUserIds)) : 0);
      }
      return hashcode;
    }
    #endif

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SocialFriendInfo(");
      bool __first = true;
      if (PlayerInfo != null && __isset.playerInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerInfo: ");
        __sb.Append(PlayerInfo== null ? "<null>" : PlayerInfo.ToString());
      }
      if (VipStatus != null && __isset.vipStatus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipStatus: ");
        __sb.Append(VipStatus== null ? "<null>" : VipStatus.ToString());
      }
      if (__isset.invited) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Invited: ");
        __sb.Append(Invited);
      }
      if (SocialUserIds != null && __isset.socialUserIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialUserIds: ");
        TCollections.ToStringAppend(SocialUserIds, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
