/*
 * Holds battle descriptions of five kinds and reads and writes them with the Thrift protocol. Each
 * property setter also raises its matching __isset flag. Write sends a field only when its flag is
 * up and its value is non-null, and Read fills fields through the same setters. Equals compares
 * the five values, while GetHashCode and ToString count only set, non-null fields. Nothing here
 * stops more than one kind from being set: Read fills every matching field it finds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public partial class BattleSource : TAbstractBase, TBase
  {
    /// <summary>
    /// These are backing fields; assign through the properties so the __isset flag follows. Write
    /// and GetHashCode ignore a value whose flag is down.
    /// </summary>
    private TestBattle _testBattle;
    private CampaignBattle _campaignBattle;
    private ArenaBattle _arenaBattle;
    private CrusadeBattle _crusadeBattle;
    private ChallengeBattle _challengeBattle;

    /// <summary>
    /// Setting null still raises the flag, but Write skips the field anyway because it is null.
    /// </summary>
    [UnityEngine.SerializeField]
    public TestBattle TestBattle
    {
      get { return _testBattle; }
      set { __isset.testBattle = true; _testBattle = value; }
    }

    [UnityEngine.SerializeField]
    public CampaignBattle CampaignBattle
    {
      get { return _campaignBattle; }
      set { __isset.campaignBattle = true; _campaignBattle = value; }
    }

    [UnityEngine.SerializeField]
    public ArenaBattle ArenaBattle
    {
      get { return _arenaBattle; }
      set { __isset.arenaBattle = true; _arenaBattle = value; }
    }

    [UnityEngine.SerializeField]
    public CrusadeBattle CrusadeBattle
    {
      get { return _crusadeBattle; }
      set { __isset.crusadeBattle = true; _crusadeBattle = value; }
    }

    [UnityEngine.SerializeField]
    public ChallengeBattle ChallengeBattle
    {
      get { return _challengeBattle; }
      set { __isset.challengeBattle = true; _challengeBattle = value; }
    }


    /// <summary>
    /// Marked NonSerialized, so serializers that honour that attribute leave the flags out, and a
    /// restored object has them all false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool testBattle;
      public bool campaignBattle;
      public bool arenaBattle;
      public bool crusadeBattle;
      public bool challengeBattle;
    }

    /// <summary>
    /// All flags start false and all battles null; Write sends such a source with no fields.
    /// </summary>
    public BattleSource() {
    }

    public BattleSource Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<BattleSource>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker. Fields may arrive in any order, and each known id
    /// replaces its property with a freshly read struct.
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
            // A field with id 1 but a type other than struct is skipped and leaves TestBattle as
            // it was. The other cases do the same.
            if (field.Type == TType.Struct) {
              TestBattle = new TestBattle();
              TestBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              CampaignBattle = new CampaignBattle();
              CampaignBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              ArenaBattle = new ArenaBattle();
              ArenaBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CrusadeBattle = new CrusadeBattle();
              CrusadeBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ChallengeBattle = new ChallengeBattle();
              ChallengeBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a stream holding fields this class does not know can still
          // be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in id order, 1 to 5, each only if it is set and non-null. A source made by one
    /// implicit conversion from a non-null battle writes exactly one field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BattleSource");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TestBattle != null && __isset.testBattle) {
        field.Name = "testBattle";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        TestBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CampaignBattle != null && __isset.campaignBattle) {
        field.Name = "campaignBattle";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        CampaignBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaBattle != null && __isset.arenaBattle) {
        field.Name = "arenaBattle";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ArenaBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CrusadeBattle != null && __isset.crusadeBattle) {
        field.Name = "crusadeBattle";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        CrusadeBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ChallengeBattle != null && __isset.challengeBattle) {
        field.Name = "challengeBattle";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ChallengeBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop field ends the struct, and Read's loop breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values only, not flags, so a field set to null and one never set are equal. An
    /// argument of another type, or null, gives false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as BattleSource;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(TestBattle, other.TestBattle)
        && System.Object.Equals(CampaignBattle, other.CampaignBattle)
        && System.Object.Equals(ArenaBattle, other.ArenaBattle)
        && System.Object.Equals(CrusadeBattle, other.CrusadeBattle)
        && System.Object.Equals(ChallengeBattle, other.ChallengeBattle);
    }

    /// <summary>
    /// Folds each field in as hash = hash * 397 ^ fieldHash, with overflow wrapping, and an unset
    /// or null field adds 0. With only ChallengeBattle set to hash h, the four earlier steps leave
    /// 0 and the result is h. With only TestBattle set, the result is h multiplied by 397 four
    /// times, wrapped.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.testBattle && TestBattle != null) ? TestBattle.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.campaignBattle && CampaignBattle != null) ? CampaignBattle.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.arenaBattle && ArenaBattle != null) ? ArenaBattle.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.crusadeBattle && CrusadeBattle != null) ? CrusadeBattle.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.challengeBattle && ChallengeBattle != null) ? ChallengeBattle.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the set, non-null fields in id order, separated by ", ", with __first suppressing the
    /// leading separator. With only ArenaBattle set, the text is "BattleSource(ArenaBattle: "
    /// followed by that battle's own text and ")".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("BattleSource(");
      bool __first = true;
      if (TestBattle != null && __isset.testBattle) { __sb.Append(__first ? "" : ", ").Append("TestBattle: "); __sb.Append(TestBattle); __first = false; }
      if (CampaignBattle != null && __isset.campaignBattle) { __sb.Append(__first ? "" : ", ").Append("CampaignBattle: "); __sb.Append(CampaignBattle); __first = false; }
      if (ArenaBattle != null && __isset.arenaBattle) { __sb.Append(__first ? "" : ", ").Append("ArenaBattle: "); __sb.Append(ArenaBattle); __first = false; }
      if (CrusadeBattle != null && __isset.crusadeBattle) { __sb.Append(__first ? "" : ", ").Append("CrusadeBattle: "); __sb.Append(CrusadeBattle); __first = false; }
      if (ChallengeBattle != null && __isset.challengeBattle) { __sb.Append(__first ? "" : ", ").Append("ChallengeBattle: "); __sb.Append(ChallengeBattle); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
