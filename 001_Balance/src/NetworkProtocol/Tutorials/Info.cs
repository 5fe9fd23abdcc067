/*
 * Carries three optional integer counts and reads and writes them as a struct with field IDs 1 to
 * 3. Each setter flags its field in __isset. Read assigns values through those setters, and Write
 * sends only flagged counts, so a reader can tell a count that was never sent from one sent as 0.
 * GetHashCode and ToString also consider only flagged counts, while Equals compares the plain
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Tutorials
{
  [Serializable]
  public partial class Info : TAbstractBase, TBase
  {
    private int _freeSummonAttemps;
    private int _freeSkillPoints;
    private int _freeEnchantAttempts;

    [UnityEngine.SerializeField]
    public int FreeSummonAttemps
    {
      get { return _freeSummonAttemps; }
      set { __isset.freeSummonAttemps = true; _freeSummonAttemps = value; }
    }

    [UnityEngine.SerializeField]
    public int FreeSkillPoints
    {
      get { return _freeSkillPoints; }
      set { __isset.freeSkillPoints = true; _freeSkillPoints = value; }
    }

    [UnityEngine.SerializeField]
    public int FreeEnchantAttempts
    {
      get { return _freeEnchantAttempts; }
      set { __isset.freeEnchantAttempts = true; _freeEnchantAttempts = value; }
    }


    /// <summary>
    /// Set by each property setter. It decides which counts Write sends and which ones the hash and
    /// string include.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool freeSummonAttemps;
      public bool freeSkillPoints;
      public bool freeEnchantAttempts;
    }

    public Info() {
    }

    public Info Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Info>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the stop marker, in whatever order they arrive.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 that is not an I32 is skipped, and FreeSummonAttemps stays unset.
            if (field.Type == TType.I32) {
              FreeSummonAttemps = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FreeSkillPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              FreeEnchantAttempts = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 3 are skipped whole, so extra fields from a sender are ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Info");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A count that was never assigned is left out, even though its property reads as 0.
      if (__isset.freeSummonAttemps) {
        field.Name = "freeSummonAttemps";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeSummonAttemps);
        oprot.WriteFieldEnd();
      }
      if (__isset.freeSkillPoints) {
        field.Name = "freeSkillPoints";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeSkillPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.freeEnchantAttempts) {
        field.Name = "freeEnchantAttempts";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeEnchantAttempts);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Info;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only, so an unset count and a count set to 0 are equal.
      return System.Object.Equals(FreeSummonAttemps, other.FreeSummonAttemps)
        && System.Object.Equals(FreeSkillPoints, other.FreeSkillPoints)
        && System.Object.Equals(FreeEnchantAttempts, other.FreeEnchantAttempts);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The hash is built as the running value times 397, XOR each flagged field's hash. With
        // only FreeSkillPoints = 2 flagged, the steps give 0, then 0*397^2 = 2, then 2*397^0 =
        // 794.
        hashcode = (hashcode * 397) ^ ((__isset.freeSummonAttemps) ? FreeSummonAttemps.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.freeSkillPoints) ? FreeSkillPoints.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.freeEnchantAttempts) ? FreeEnchantAttempts.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Info(");
      bool __first = true;
      // Puts ", " before every flagged field except the first. With nothing flagged, the result is
      // "Info()".
      if (__isset.freeSummonAttemps) { __sb.Append(__first ? "" : ", ").Append("FreeSummonAttemps: "); __sb.Append(FreeSummonAttemps); __first = false; }
      if (__isset.freeSkillPoints) { __sb.Append(__first ? "" : ", ").Append("FreeSkillPoints: "); __sb.Append(FreeSkillPoints); __first = false; }
      if (__isset.freeEnchantAttempts) { __sb.Append(__first ? "" : ", ").Append("FreeEnchantAttempts: "); __sb.Append(FreeEnchantAttempts); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
