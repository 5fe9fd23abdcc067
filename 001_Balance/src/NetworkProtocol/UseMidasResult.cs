/*
 * Holds two optional integers, a coin count and a crit modifier, and reads and writes them as a
 * struct with field IDs 1 and 2. Each setter flags its field in __isset. Read assigns values
 * through the setters, and Write, GetHashCode and ToString act only on flagged fields. Equals
 * compares the plain values.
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
  public partial class UseMidasResult : TAbstractBase, TBase
  {
    private int _addedCoinsCount;
    private int _critModifier;

    [UnityEngine.SerializeField]
    public int AddedCoinsCount
    {
      get { return _addedCoinsCount; }
      set { __isset.addedCoinsCount = true; _addedCoinsCount = value; }
    }

    [UnityEngine.SerializeField]
    public int CritModifier
    {
      get { return _critModifier; }
      set { __isset.critModifier = true; _critModifier = value; }
    }


    /// <summary>
    /// Flags which of the two fields have been assigned. The field is marked NonSerialized, so
    /// serializers that honour that attribute leave the flags out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool addedCoinsCount;
      public bool critModifier;
    }

    public UseMidasResult() {
    }

    public UseMidasResult Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<UseMidasResult>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Stop ends the loop. Any other field is matched by its ID, and a known ID with an
        // unexpected type is skipped, leaving that field unset.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              AddedCoinsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CritModifier = iprot.ReadI32();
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
      TStruct struc = new TStruct("UseMidasResult");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A field is written only when it is flagged. An unflagged count is left out rather than
      // sent as 0.
      if (__isset.addedCoinsCount) {
        field.Name = "addedCoinsCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AddedCoinsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.critModifier) {
        field.Name = "critModifier";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CritModifier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UseMidasResult;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the raw values, so the result does not depend on whether either field was
      // flagged.
      return System.Object.Equals(AddedCoinsCount, other.AddedCoinsCount)
        && System.Object.Equals(CritModifier, other.CritModifier);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with AddedCoinsCount = 10 and CritModifier = 2, both flagged: 0*397^10 = 10,
        // then 10*397^2 = 3970^2 = 3968.
        hashcode = (hashcode * 397) ^ ((__isset.addedCoinsCount) ? AddedCoinsCount.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.critModifier) ? CritModifier.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("UseMidasResult(");
      bool __first = true;
      // With no field flagged, the result is "UseMidasResult()".
      if (__isset.addedCoinsCount) { __sb.Append(__first ? "" : ", ").Append("AddedCoinsCount: "); __sb.Append(AddedCoinsCount); __first = false; }
      if (__isset.critModifier) { __sb.Append(__first ? "" : ", ").Append("CritModifier: "); __sb.Append(CritModifier); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
