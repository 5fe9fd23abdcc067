/*
 * Carries a campaign level reference (stage number, level number and Normal or Elite mode) over a
 * Thrift protocol. Each property setter raises a matching flag in __isset. Write emits only
 * flagged fields, and Read assigns through the same setters, so a field that was never assigned
 * stays absent on the wire and unflagged on the far side. Equals compares the three values;
 * GetHashCode and ToString look only at flagged fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Campaign
{
  [Serializable]
  public partial class LevelBalanceRef : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing values for the properties. Only the setters raise the __isset flags, so a value
    /// stored here directly would be left out of Write.
    /// </summary>
    private int _stage;
    private int _level;
    private Mode _mode;

    [UnityEngine.SerializeField]
    public int Stage
    {
      get { return _stage; }
      set { __isset.stage = true; _stage = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      set { __isset.level = true; _level = value; }
    }

    [UnityEngine.SerializeField]
    public Mode Mode
    {
      get { return _mode; }
      set { __isset.mode = true; _mode = value; }
    }


    /// <summary>
    /// Presence flags, one per field. NonSerialized keeps them out of runtime serialization, so
    /// only the values travel that way.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool stage;
      public bool level;
      public bool mode;
    }

    public LevelBalanceRef() {
    }

    public LevelBalanceRef Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<LevelBalanceRef>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Loops until the Stop marker. A field with an unknown id or a mismatched wire type is
      // skipped. A field absent from the stream keeps its previous value and flag.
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
              Stage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any 32-bit value is cast to Mode, including numbers with no named member.
              Mode = (Mode)iprot.ReadI32();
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
      TStruct struc = new TStruct("LevelBalanceRef");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in id order, and an unset field is left out entirely rather than
      // written as zero.
      if (__isset.stage) {
        field.Name = "stage";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stage);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.mode) {
        field.Name = "mode";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Mode);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct; Read's loop relies on it to finish.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LevelBalanceRef;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Stage, other.Stage)
        && System.Object.Equals(Level, other.Level)
        && System.Object.Equals(Mode, other.Mode);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0. With Stage 2 and Level 5 set and Mode unset: 0*397 ^ 2 = 2, then
        // 2*397 ^ 5 = 799, then 799*397 ^ 0 = 317203. unchecked lets the multiply wrap instead of
        // throwing.
        hashcode = (hashcode * 397) ^ ((__isset.stage) ? Stage.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.mode) ? Mode.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("LevelBalanceRef(");
      bool __first = true;
      // With only Level 5 set this yields "LevelBalanceRef(Level: 5)"; with nothing set it yields
      // "LevelBalanceRef()".
      if (__isset.stage) { __sb.Append(__first ? "" : ", ").Append("Stage: "); __sb.Append(Stage); __first = false; }
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      if (__isset.mode) { __sb.Append(__first ? "" : ", ").Append("Mode: "); __sb.Append(Mode); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
