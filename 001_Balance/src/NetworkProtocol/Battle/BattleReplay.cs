/*
 * Pairs a BattleInfo with a ManualBattle and moves them to and from the Thrift wire format, with
 * BattleInfo as field 1 and ManualBattle as field 2. Setters raise per-member flags in __isset.
 * Write, GetHashCode and ToString include a member only when its flag is set and its value is
 * non-null, while Equals compares the two values alone. Read assigns through the same setters, so
 * the flags mirror the fields that actually arrived.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace NetworkProtocol.Battle
{
  [Serializable]
  public class BattleReplay : TAbstractBase, TBase
  {
    private BattleInfo _battleInfo;
    private ManualBattle _manualBattle;
    /// <summary>
    /// Left out of .NET binary serialization, so every flag starts false after such
    /// deserialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset 
    {
      public bool battleInfo;
      public bool manualBattle;
    }

    [UnityEngine.SerializeField]
    public BattleInfo BattleInfo 
    {
      get 
      {
        return _battleInfo;
      }
      set 
      {
        __isset.battleInfo = true;
        this._battleInfo = value;
      }
    }

    [UnityEngine.SerializeField]
    public ManualBattle ManualBattle 
    {
      get 
      {
        return _manualBattle;
      }
      set 
      {
        __isset.manualBattle = true;
        this._manualBattle = value;
      }
    }

    /// <summary>
    /// 値をコピーして、新しい参照型のインスタンスを生成する
    /// </summary>
    public BattleReplay Copy()
    {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Existing members are not cleared; anything missing from the input keeps its prior value and
    /// flag.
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
        // Unknown or wrong-typed fields are skipped, which keeps the stream aligned with the next
        // field header.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              BattleInfo = new BattleInfo();
              BattleInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The assignment raises the flag first, then the nested struct reads itself from the
              // same protocol.
              ManualBattle = new ManualBattle();
              ManualBattle.Read(iprot);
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
      TStruct struc = new TStruct("BattleReplay");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Setting a member to null raises its flag but still writes nothing, so the field is absent
      // and Read on the other side leaves that member untouched.
      if (BattleInfo != null && __isset.battleInfo) {
        field.Name = "battleInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        BattleInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ManualBattle != null && __isset.manualBattle) {
        field.Name = "manualBattle";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ManualBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Read loops until it meets this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as BattleReplay;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Uses object.Equals on each member, so two null members compare equal; otherwise the nested
      // types' own Equals decides.
      return System.Object.Equals(BattleInfo, other.BattleInfo)
        && System.Object.Equals(ManualBattle, other.ManualBattle);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Same multiply-by-397-and-XOR scheme as ArenaBattleContext; with both members unset or
        // null the hash stays 0.
        hashcode = (hashcode * 397) ^ ((__isset.battleInfo && BattleInfo != null) ? BattleInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.manualBattle && ManualBattle != null) ? ManualBattle.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BattleReplay(");
      bool __first = true;
      // Unset or null members are left out entirely rather than printed as <null>, so an empty
      // replay prints BattleReplay().
      if(BattleInfo != null && __isset.battleInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BattleInfo: ");
        __sb.Append(BattleInfo== null ? "<null>" : BattleInfo.ToString());
      }
      if(ManualBattle != null && __isset.manualBattle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManualBattle: ");
        __sb.Append(ManualBattle== null ? "<null>" : ManualBattle.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
