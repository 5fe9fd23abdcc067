/*
 * Pairs two integers, an average power and a count, as a Thrift struct;
 * UpdateProfileDeckServerMessage holds a list of them. Setters flag each value in __isset, Write
 * sends only flagged values, and Read assigns through the setters so decoded values are flagged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages
{
  [Serializable]
  public partial class CardsAveragePower : TAbstractBase, TBase
  {
    private int _averagePower;
    private int _count;

    [UnityEngine.SerializeField]
    public int AveragePower
    {
      get { return _averagePower; }
      set { __isset.averagePower = true; _averagePower = value; }
    }

    [UnityEngine.SerializeField]
    public int Count
    {
      get { return _count; }
      set { __isset.count = true; _count = value; }
    }


    /// <summary>
    /// A value set to 0 through its setter is still written, while one never assigned is not,
    /// although both read back as 0.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool averagePower;
      public bool count;
    }

    public CardsAveragePower() {
    }

    public CardsAveragePower Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CardsAveragePower>(this);
    }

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
        // Read does not reset either value, so an instance reused for decoding keeps any value the
        // stream omits.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              AveragePower = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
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
      TStruct struc = new TStruct("CardsAveragePower");
      oprot.WriteStructBegin(struc);
      // Field IDs 1 and 2 here must match the cases in Read.
      TField field = new TField();
      if (__isset.averagePower) {
        field.Name = "averagePower";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AveragePower);
        oprot.WriteFieldEnd();
      }
      if (__isset.count) {
        field.Name = "count";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CardsAveragePower;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality ignores the flags, so an instance with nothing set equals one with both values
      // set to 0.
      return System.Object.Equals(AveragePower, other.AveragePower)
        && System.Object.Equals(Count, other.Count);
    }

    /// <summary>
    /// Worked example: with AveragePower 10 and Count 3 both set, the first step gives (0*397)^10 =
    /// 10, then 10*397 = 3970 and 3970 ^ 3 = 3969.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.averagePower) ? AveragePower.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.count) ? Count.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CardsAveragePower(");
      bool __first = true;
      // With both values set this yields "CardsAveragePower(AveragePower: 10, Count: 3)"; with
      // neither set it yields "CardsAveragePower()".
      if (__isset.averagePower) { __sb.Append(__first ? "" : ", ").Append("AveragePower: "); __sb.Append(AveragePower); __first = false; }
      if (__isset.count) { __sb.Append(__first ? "" : ", ").Append("Count: "); __sb.Append(Count); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
