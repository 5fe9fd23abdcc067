/*
 * Holds five yes/no flags and moves them to and from a Thrift protocol stream. Each property
 * setter also raises a matching flag in __isset, and that flag, not the value, decides whether
 * Write emits the field, whether GetHashCode mixes it in and whether ToString shows it. Read walks
 * the incoming fields by ID and assigns through the properties, so after a read exactly the fields
 * present on the wire are flagged. Equals, by contrast, compares the five values and ignores the
 * flags. Copy hands the whole instance to the library serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Profiles
{
  [Serializable]
  public partial class Retention2D : TAbstractBase, TBase
  {
    /// <summary>
    /// Assigning a backing field directly leaves its __isset flag untouched, so Write would still
    /// omit it; the properties are the path that keeps value and flag together.
    /// </summary>
    private bool _startActionWindowShown;
    private bool _endActionWindowShown;
    private bool _conditionMet;
    private bool _canGiveReward;
    private bool _rewardReceived;

    [UnityEngine.SerializeField]
    public bool StartActionWindowShown
    {
      get { return _startActionWindowShown; }
      // Setting false still counts: the flag becomes true, so a later Write emits an explicit
      // false field rather than leaving the field out.
      set { __isset.startActionWindowShown = true; _startActionWindowShown = value; }
    }

    [UnityEngine.SerializeField]
    public bool EndActionWindowShown
    {
      get { return _endActionWindowShown; }
      set { __isset.endActionWindowShown = true; _endActionWindowShown = value; }
    }

    [UnityEngine.SerializeField]
    public bool ConditionMet
    {
      get { return _conditionMet; }
      set { __isset.conditionMet = true; _conditionMet = value; }
    }

    [UnityEngine.SerializeField]
    public bool CanGiveReward
    {
      get { return _canGiveReward; }
      set { __isset.canGiveReward = true; _canGiveReward = value; }
    }

    [UnityEngine.SerializeField]
    public bool RewardReceived
    {
      get { return _rewardReceived; }
      set { __isset.rewardReceived = true; _rewardReceived = value; }
    }


    /// <summary>
    /// [NonSerialized] keeps __isset out of .NET binary serialization, so an instance restored that
    /// way has every flag false even where the values came back.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    /// <summary>
    /// One flag per property, named after its field; being a struct, copying __isset copies all
    /// five flags by value.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool startActionWindowShown;
      public bool endActionWindowShown;
      public bool conditionMet;
      public bool canGiveReward;
      public bool rewardReceived;
    }

    /// <summary>
    /// All values and flags start false, so a freshly built instance writes an empty struct.
    /// </summary>
    public Retention2D() {
    }

    /// <summary>
    /// Returns whatever TSerializer.Copy builds from this instance; the five values themselves are
    /// plain bools.
    /// </summary>
    public Retention2D Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Retention2D>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker. IDs 1 to 5 map to the five properties in declaration
    /// order. Flags are never cleared here, so reading into a reused instance keeps earlier values
    /// and flags for fields the stream does not contain.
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
            if (field.Type == TType.Bool) {
              StartActionWindowShown = iprot.ReadBool();
            } else { 
              // Wrong wire type for a known ID: skipping consumes the value so the next
              // ReadFieldBegin starts on a field boundary.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              EndActionWindowShown = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              ConditionMet = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              CanGiveReward = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              RewardReceived = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 5 are consumed and dropped, so extra fields from the sender do not
          // break the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, in ID order 1 to 5, then a Stop marker. The single TField is
    /// reused, each block overwriting Name, Type and ID before WriteFieldBegin. Example: after
    /// setting only ConditionMet = false, just field 3 with value false is written, and a reader of
    /// that stream sets only ConditionMet and its flag.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Retention2D");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.startActionWindowShown) {
        field.Name = "startActionWindowShown";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(StartActionWindowShown);
        oprot.WriteFieldEnd();
      }
      if (__isset.endActionWindowShown) {
        field.Name = "endActionWindowShown";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EndActionWindowShown);
        oprot.WriteFieldEnd();
      }
      if (__isset.conditionMet) {
        field.Name = "conditionMet";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ConditionMet);
        oprot.WriteFieldEnd();
      }
      if (__isset.canGiveReward) {
        field.Name = "canGiveReward";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CanGiveReward);
        oprot.WriteFieldEnd();
      }
      if (__isset.rewardReceived) {
        field.Name = "rewardReceived";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RewardReceived);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the five values only; an instance where nothing was set equals one where every
    /// field was explicitly set to false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Retention2D;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(StartActionWindowShown, other.StartActionWindowShown)
        && System.Object.Equals(EndActionWindowShown, other.EndActionWindowShown)
        && System.Object.Equals(ConditionMet, other.ConditionMet)
        && System.Object.Equals(CanGiveReward, other.CanGiveReward)
        && System.Object.Equals(RewardReceived, other.RewardReceived);
    }

    /// <summary>
    /// Multiplies the running hash by 397 and XORs in each flagged value; unflagged fields add 0,
    /// and since false hashes to 0 and true to 1, only flagged true values change the result.
    /// Example: only CanGiveReward and RewardReceived set true gives 1 after field 4, then 1 * 397
    /// ^ 1 = 396. unchecked lets long runs of multiplication wrap instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.startActionWindowShown) ? StartActionWindowShown.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.endActionWindowShown) ? EndActionWindowShown.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.conditionMet) ? ConditionMet.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.canGiveReward) ? CanGiveReward.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rewardReceived) ? RewardReceived.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged properties, comma-separated, with bools printed as True or False.
    /// Example: ConditionMet set true and RewardReceived set false gives "Retention2D(ConditionMet:
    /// True, RewardReceived: False)"; nothing set gives "Retention2D()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Retention2D(");
      bool __first = true;
      // __first suppresses the separator before whichever flagged property is printed first.
      if (__isset.startActionWindowShown) { __sb.Append(__first ? "" : ", ").Append("StartActionWindowShown: "); __sb.Append(StartActionWindowShown); __first = false; }
      if (__isset.endActionWindowShown) { __sb.Append(__first ? "" : ", ").Append("EndActionWindowShown: "); __sb.Append(EndActionWindowShown); __first = false; }
      if (__isset.conditionMet) { __sb.Append(__first ? "" : ", ").Append("ConditionMet: "); __sb.Append(ConditionMet); __first = false; }
      if (__isset.canGiveReward) { __sb.Append(__first ? "" : ", ").Append("CanGiveReward: "); __sb.Append(CanGiveReward); __first = false; }
      if (__isset.rewardReceived) { __sb.Append(__first ? "" : ", ").Append("RewardReceived: "); __sb.Append(RewardReceived); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
