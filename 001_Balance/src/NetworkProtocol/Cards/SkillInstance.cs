/*
 * Holds a skill reference and its level, and moves them through a Thrift protocol as fields 1 and
 * 2. The setters mark __isset, so Write sends only the fields that were set, and Read fills them
 * back through the setters. The Logic part of this partial class resolves SkillRef to a Skill and
 * uses Level to choose which stats it reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Cards
{
  [Serializable]
  public partial class SkillInstance : TAbstractBase, TBase
  {
    private BalanceRef _skillRef;
    private int _level;

    [UnityEngine.SerializeField]
    public BalanceRef SkillRef
    {
      get { return _skillRef; }
      // Setting null still marks the flag, but Write leaves a null reference out.
      set { __isset.skillRef = true; _skillRef = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      set { __isset.level = true; _level = value; }
    }


    /// <summary>
    /// Flags for the two fields. They decide what Write sends, and .NET runtime serialization does
    /// not keep them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool skillRef;
      public bool level;
    }

    public SkillInstance() {
    }

    public SkillInstance Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<SkillInstance>(this);
    }

    /// <summary>
    /// Matches fields by id. Absent fields keep their current values, and fields with a wrong type
    /// or an unknown id are skipped.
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
              // A new reference replaces any earlier one and reads itself as a nested struct.
              SkillRef = new BalanceRef();
              SkillRef.Read(iprot);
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SkillRef != null && __isset.skillRef) {
        field.Name = "skillRef";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SkillRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Level is sent whenever its flag is set, including a level of 0.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SkillInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SkillRef, other.SkillRef)
        && System.Object.Equals(Level, other.Level);
    }

    /// <summary>
    /// With only Level set to 3, the unset reference adds 0 first, so the hash is 0*397 ^ 3 = 3.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.skillRef && SkillRef != null) ? SkillRef.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With only Level set to 3 the output is SkillInstance(Level: 3).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("SkillInstance(");
      bool __first = true;
      if (SkillRef != null && __isset.skillRef) { __sb.Append(__first ? "" : ", ").Append("SkillRef: "); __sb.Append(SkillRef); __first = false; }
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
