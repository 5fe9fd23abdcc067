using System;
using System.Text;
using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using Thrift.Unity.Transport;


namespace NetworkProtocol
{
  /// <summary>
  /// Experience/Дополнительный опыт
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public partial class SocialFriendsExperienceBuff : TAbstractBase, Thrift.Protocol.TBase
  {
    private int _collected;
    private int _applied;
    private long _timestamp;
    private bool _showNotification;
    private bool _byInvite;

    [NonSerialized]
    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool collected;
      public bool applied;
      public bool timestamp;
      public bool showNotification;
      public bool byInvite;
    }

    public SocialFriendsExperienceBuff() {
    }

    [UnityEngine.SerializeField]
    public int Collected {
      get {
        return _collected;
      }
      set {
        __isset.collected = true;
        this._collected = value;
      }
    }

    [UnityEngine.SerializeField]
    public int Applied {
      get {
        return _applied;
      }
      set {
        __isset.applied = true;
        this._applied = value;
      }
    }

    [UnityEngine.SerializeField]
    public long Timestamp {
      get {
        return _timestamp;
      }
      set {
        __isset.timestamp = true;
        this._timestamp = value;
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
    public bool ByInvite {
      get {
        return _byInvite;
      }
      set {
        __isset.byInvite = true;
        this._byInvite = value;
      }
    }

    public SocialFriendsExperienceBuff Copy() {
      return TSerializer.Copy<SocialFriendsExperienceBuff>(this);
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
            if (field.Type == TType.I32) {
              Collected = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Applied = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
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
              ByInvite = iprot.ReadBool();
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
      TStruct struc = new TStruct("SocialFriendsExperienceBuff");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.collected) {
        field.Name = "collected";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Collected);
        oprot.WriteFieldEnd();
      }
      if (__isset.applied) {
        field.Name = "applied";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Applied);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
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
      if (__isset.byInvite) {
        field.Name = "byInvite";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ByInvite);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SocialFriendsExperienceBuff;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Collected, other.Collected)
        && object.Equals(Applied, other.Applied)
        && object.Equals(Timestamp, other.Timestamp)
        && object.Equals(ShowNotification, other.ShowNotification)
        && object.Equals(ByInvite, other.ByInvite);
    }

    #if !SILVERLIGHT
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.collected) ?  (Collected.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.applied) ?  (Applied.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ?  (Timestamp.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.showNotification) ?  (ShowNotification.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.byInvite) ?  (ByInvite.GetHashCode()) : 0);
      }
      return hashcode;
    }
    #endif

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SocialFriendsExperienceBuff(");
      bool __first = true;
      if (__isset.collected) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Collected: ");
        __sb.Append(Collected);
      }
      if (__isset.applied) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Applied: ");
        __sb.Append(Applied);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (__isset.showNotification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowNotification: ");
        __sb.Append(ShowNotification);
      }
      if (__isset.byInvite) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ByInvite: ");
        __sb.Append(ByInvite);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
