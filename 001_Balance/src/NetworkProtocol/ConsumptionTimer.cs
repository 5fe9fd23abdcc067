/*
 * Holds a timer record of three numbers (value, timestamp and consumed) and encodes it as a Thrift
 * struct with field ids 1 to 3. Each property setter also raises a flag in __isset. Read assigns
 * through those setters, so the flags record which fields were read or set. Write, GetHashCode and
 * ToString include only flagged fields, while Equals compares all three values.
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
  public partial class ConsumptionTimer : TAbstractBase, TBase
  {
    private int _value;
    private long _timestamp;
    private int _consumed;

    [UnityEngine.SerializeField]
    public int Value
    {
      get { return _value; }
      set { __isset.value = true; _value = value; }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set { __isset.timestamp = true; _timestamp = value; }
    }

    [UnityEngine.SerializeField]
    public int Consumed
    {
      get { return _consumed; }
      set { __isset.consumed = true; _consumed = value; }
    }


    /// <summary>
    /// Marked NonSerialized, so serializers that honour that attribute leave these flags out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool value;
      public bool timestamp;
      public bool consumed;
    }

    public ConsumptionTimer() {
    }

    public ConsumptionTimer Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ConsumptionTimer>(this);
    }

    /// <summary>
    /// Loops over fields until Stop. A known id with the expected type is read through its setter;
    /// a known id with another type, or an unknown id, is skipped and leaves the property
    /// unchanged.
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
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Consumed = iprot.ReadI32();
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

    /// <summary>
    /// Fields whose flag is false are left out, so a fresh ConsumptionTimer writes an empty struct
    /// and the reader keeps its defaults for those fields.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ConsumptionTimer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.value) {
        field.Name = "value";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Value);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.consumed) {
        field.Name = "consumed";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Consumed);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all three values whether or not they are flagged, so an unset field equals a set
    /// field that holds the same value, such as 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ConsumptionTimer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Value, other.Value)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Consumed, other.Consumed);
    }

    /// <summary>
    /// Mixes flagged fields with multiplier 397 and XOR, counting unset fields as 0. For Value 5,
    /// Timestamp unset and Consumed 2 the steps give 5, then 5*397 ^ 0 = 1985, then 1985*397 ^ 2 =
    /// 788045 ^ 2 = 788047.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.value) ? Value.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timestamp) ? Timestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.consumed) ? Consumed.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields, separated by commas. With Value 5 and Consumed 2 set it gives
    /// ConsumptionTimer(Value: 5, Consumed: 2); with nothing set it gives ConsumptionTimer().
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ConsumptionTimer(");
      bool __first = true;
      if (__isset.value) { __sb.Append(__first ? "" : ", ").Append("Value: "); __sb.Append(Value); __first = false; }
      if (__isset.timestamp) { __sb.Append(__first ? "" : ", ").Append("Timestamp: "); __sb.Append(Timestamp); __first = false; }
      if (__isset.consumed) { __sb.Append(__first ? "" : ", ").Append("Consumed: "); __sb.Append(Consumed); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
