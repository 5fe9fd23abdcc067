/*
 * Carries one friend entry as a Thrift struct: public player info, VIP status and an experience
 * count, sent as field ids 1, 2 and 3. Each property setter raises a matching __isset flag. Write,
 * GetHashCode and ToString include a field only when its flag is set, and the two struct fields
 * must also be non-null. Read fills fields through those same setters, so a field that arrives in
 * the stream is marked set, while one that is absent keeps whatever value and flag it already had.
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
  public partial class FriendInfo : TAbstractBase, TBase
  {
    private PublicPlayerInfo _playerInfo;
    private VipStatus _vipStatus;
    private int _expirience;

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      set { __isset.playerInfo = true; _playerInfo = value; }
    }

    [UnityEngine.SerializeField]
    public VipStatus VipStatus
    {
      get { return _vipStatus; }
      set { __isset.vipStatus = true; _vipStatus = value; }
    }

    [UnityEngine.SerializeField]
    public int Expirience
    {
      get { return _expirience; }
      set { __isset.expirience = true; _expirience = value; }
    }


    /// <summary>
    /// Tracks which fields have been assigned; NonSerialized keeps these flags out of .NET
    /// serialization of the object.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
      public bool vipStatus;
      public bool expirience;
    }

    public FriendInfo() {
    }

    public FriendInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<FriendInfo>(this);
    }

    /// <summary>
    /// Loops over fields until the Stop marker. An unknown id, or a known id with an unexpected
    /// wire type, is passed to TProtocolUtil.Skip instead of failing the read.
    /// </summary>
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
              // A fresh PublicPlayerInfo is created and filled in place, replacing any earlier
              // reference.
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
          case 3:
            if (field.Type == TType.I32) {
              Expirience = iprot.ReadI32();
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
      TStruct struc = new TStruct("FriendInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A struct field that is null or unset is left out of the stream entirely, so a reader sees
      // it as absent rather than empty.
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
      // Experience is a value type, so only its flag decides: an unset 0 is not written, while an
      // explicitly set 0 is.
      if (__isset.expirience) {
        field.Name = "expirience";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Expirience);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FriendInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the three values with Object.Equals and does not consult __isset, so an unset
      // field holding its default matches the same value set explicitly.
      return System.Object.Equals(PlayerInfo, other.PlayerInfo)
        && System.Object.Equals(VipStatus, other.VipStatus)
        && System.Object.Equals(Expirience, other.Expirience);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next part, counting unset fields as 0.
        // Example: with only Expirience = 5 set, the first two steps give 0, then 0*397 ^ 5 = 5.
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo && PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.vipStatus && VipStatus != null) ? VipStatus.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.expirience) ? Expirience.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("FriendInfo(");
      // __first suppresses the separator before the first printed field. For example, with only
      // experience 7 set the result is FriendInfo(Expirience: 7).
      bool __first = true;
      if (PlayerInfo != null && __isset.playerInfo) { __sb.Append(__first ? "" : ", ").Append("PlayerInfo: "); __sb.Append(PlayerInfo); __first = false; }
      if (VipStatus != null && __isset.vipStatus) { __sb.Append(__first ? "" : ", ").Append("VipStatus: "); __sb.Append(VipStatus); __first = false; }
      if (__isset.expirience) { __sb.Append(__first ? "" : ", ").Append("Expirience: "); __sb.Append(Expirience); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
