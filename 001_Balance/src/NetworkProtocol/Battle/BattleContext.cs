/*
 * Holds the per-mode data for a battle as five optional struct fields and moves them to and from a
 * Thrift protocol. Each property setter also raises its flag in __isset. Write, GetHashCode and
 * ToString only consider a field whose flag is raised and whose value is non-null, while Equals
 * compares the values alone. Read fills fields through the setters, so the flags are raised for
 * exactly the fields it decodes. The implicit conversions build an instance with exactly one field
 * set, so any single per-mode context can be passed where a BattleContext is expected.
 */
using System;
using Thrift;
using Thrift.Collections;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;

namespace NetworkProtocol.Battle {
  [Serializable]
  public class BattleContext : TAbstractBase, TBase {
    private TestBattleContext _testContext;
    private CampaignBattleContext _campaignContext;
    private ArenaBattleContext _arenaBattleContext;
    private CrusadeBattleContext _crusadeBattleContext;
    private ChallengeBattleContext _challengeBattleContext;

    /// <summary>
    /// Presence flags, one per field, start false and are raised by the setters; nothing here
    /// lowers them. NonSerialized keeps them out of .NET serialization, so an instance restored
    /// that way has all flags false and Write would then emit no fields.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    /// <summary>
    /// Assigning null still raises the flag. Write then skips the field anyway, because it also
    /// requires a non-null value; the other four properties behave the same way.
    /// </summary>
    [UnityEngine.SerializeField]
    public TestBattleContext TestContext {
      get {
        return _testContext;
      }
      set {
        __isset.testContext = true;
        this._testContext = value;
      }
    }

    [UnityEngine.SerializeField]
    public CampaignBattleContext CampaignContext {
      get {
        return _campaignContext;
      }
      set {
        __isset.campaignContext = true;
        this._campaignContext = value;
      }
    }

    [UnityEngine.SerializeField]
    public ArenaBattleContext ArenaBattleContext {
      get {
        return _arenaBattleContext;
      }
      set {
        __isset.arenaBattleContext = true;
        this._arenaBattleContext = value;
      }
    }

    [UnityEngine.SerializeField]
    public CrusadeBattleContext CrusadeBattleContext {
      get {
        return _crusadeBattleContext;
      }
      set {
        __isset.crusadeBattleContext = true;
        this._crusadeBattleContext = value;
      }
    }

    [UnityEngine.SerializeField]
    public ChallengeBattleContext ChallengeBattleContext {
      get {
        return _challengeBattleContext;
      }
      set {
        __isset.challengeBattleContext = true;
        this._challengeBattleContext = value;
      }
    }


    /// <summary>
    /// The flags start false as the struct default, so a freshly constructed BattleContext reports
    /// no field as set.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool testContext;
      public bool campaignContext;
      public bool arenaBattleContext;
      public bool crusadeBattleContext;
      public bool challengeBattleContext;
    }

    public BattleContext() {
    }

    public BattleContext Copy() {
      return TSerializer.Copy(this);
    }

    /// <summary>
    /// Consumes fields until the Stop marker and dispatches on field IDs 1 to 5. A known ID
    /// carrying a non-struct type, and any unknown ID, is skipped rather than rejected, so input
    /// with extra or retyped fields still decodes. Fields absent from the input keep their current
    /// value and flag, because the instance is not reset first.
    /// </summary>
    public void Read (TProtocol iprot) {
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
              // Assigning through the property raises the flag before the nested Read fills the
              // new object.
              TestContext = new TestBattleContext();
              TestContext.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              CampaignContext = new CampaignBattleContext();
              CampaignContext.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              ArenaBattleContext = new ArenaBattleContext();
              ArenaBattleContext.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CrusadeBattleContext = new CrusadeBattleContext();
              CrusadeBattleContext.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ChallengeBattleContext = new ChallengeBattleContext();
              ChallengeBattleContext.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Pairs with ReadFieldBegin for every field, skipped ones included.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 5, each only when it is non-null and flagged, and then the
    /// Stop marker that Read uses to end its loop. One TField object is reused, with Name, Type and
    /// ID overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BattleContext");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TestContext != null && __isset.testContext) {
        field.Name = "testContext";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        TestContext.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CampaignContext != null && __isset.campaignContext) {
        field.Name = "campaignContext";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        CampaignContext.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaBattleContext != null && __isset.arenaBattleContext) {
        field.Name = "arenaBattleContext";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ArenaBattleContext.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CrusadeBattleContext != null && __isset.crusadeBattleContext) {
        field.Name = "crusadeBattleContext";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        CrusadeBattleContext.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ChallengeBattleContext != null && __isset.challengeBattleContext) {
        field.Name = "challengeBattleContext";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ChallengeBattleContext.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the five values through Object.Equals, which treats two nulls as equal and
    /// otherwise defers to the nested types' Equals. The __isset flags play no part here, unlike in
    /// GetHashCode.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as BattleContext;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(TestContext, other.TestContext)
        && System.Object.Equals(CampaignContext, other.CampaignContext)
        && System.Object.Equals(ArenaBattleContext, other.ArenaBattleContext)
        && System.Object.Equals(CrusadeBattleContext, other.CrusadeBattleContext)
        && System.Object.Equals(ChallengeBattleContext, other.ChallengeBattleContext);
    }

    /// <summary>
    /// Folds the fields in order as hash = hash * 397 XOR fieldHash. The fold runs inside
    /// unchecked, so overflow wraps instead of throwing, and an unset or null field contributes 0.
    /// With only CampaignContext set and hashing to 5, step one leaves 0, step two gives 5, and the
    /// three later steps only multiply: 5 * 397^3 = 312853865.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.testContext) && (TestContext != null) ? TestContext.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.campaignContext) && (CampaignContext != null) ? CampaignContext.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.arenaBattleContext) && (ArenaBattleContext != null) ? ArenaBattleContext.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.crusadeBattleContext) && (CrusadeBattleContext != null) ? CrusadeBattleContext.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.challengeBattleContext) && (ChallengeBattleContext != null) ? ChallengeBattleContext.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged, non-null fields as Name: value, with a comma before every entry after
    /// the first. With no field set it returns BattleContext().
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BattleContext(");
      bool __first = true;
      if (TestContext != null && __isset.testContext) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TestContext: ");
        __sb.Append(TestContext== null ? "<null>" : TestContext.ToString());
      }
      if (CampaignContext != null && __isset.campaignContext) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CampaignContext: ");
        __sb.Append(CampaignContext== null ? "<null>" : CampaignContext.ToString());
      }
      if (ArenaBattleContext != null && __isset.arenaBattleContext) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaBattleContext: ");
        __sb.Append(ArenaBattleContext== null ? "<null>" : ArenaBattleContext.ToString());
      }
      if (CrusadeBattleContext != null && __isset.crusadeBattleContext) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrusadeBattleContext: ");
        __sb.Append(CrusadeBattleContext== null ? "<null>" : CrusadeBattleContext.ToString());
      }
      if (ChallengeBattleContext != null && __isset.challengeBattleContext) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChallengeBattleContext: ");
        __sb.Append(ChallengeBattleContext== null ? "<null>" : ChallengeBattleContext.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

		/// <summary>
		/// Each conversion wraps one per-mode context in a fresh BattleContext whose other four
		/// fields stay unset. A null argument still yields an instance with that one flag raised,
		/// and Write then omits the field.
		/// </summary>
		public static implicit operator BattleContext(TestBattleContext context){
			BattleContext r = new BattleContext ();
			r.TestContext = context;
			return r;
		}
		public static implicit operator BattleContext(CampaignBattleContext context){
			BattleContext r = new BattleContext ();
			r.CampaignContext = context;
			return r;
		}
		public static implicit operator BattleContext(ArenaBattleContext context){
			BattleContext r = new BattleContext ();
			r.ArenaBattleContext = context;
			return r;
		}
		public static implicit operator BattleContext(CrusadeBattleContext context){
			BattleContext r = new BattleContext ();
			r.CrusadeBattleContext = context;
			return r;
		}
		public static implicit operator BattleContext(ChallengeBattleContext context){
			BattleContext r = new BattleContext ();
			r.ChallengeBattleContext = context;
			return r;
		}
  }
}
