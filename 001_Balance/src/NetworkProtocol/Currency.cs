/*
 * Encodes an amount of one currency as a Thrift struct, with the type as I32 field 1 and free and
 * paid as I64 fields 2 and 3. The setters raise __isset flags, and Read fills the object through
 * those setters. Write, GetHashCode and ToString look only at flagged fields, while Equals
 * compares all three values regardless of flags.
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
  public partial class Currency : TAbstractBase, TBase
  {
    /// <summary>
    /// Holds CurrencyType.None (0) until it is set.
    /// </summary>
    private CurrencyType _type;
    private long _free;
    private long _paid;

    [UnityEngine.SerializeField]
    public CurrencyType Type
    {
      get { return _type; }
      set { __isset.@type = true; _type = value; }
    }

    [UnityEngine.SerializeField]
    public long Free
    {
      get { return _free; }
      set { __isset.free = true; _free = value; }
    }

    [UnityEngine.SerializeField]
    public long Paid
    {
      get { return _paid; }
      set { __isset.paid = true; _paid = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool @type;
      public bool free;
      public bool paid;
    }

    public Currency() {
    }

    public Currency Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Currency>(this);
    }

    /// <summary>
    /// Reads fields until Stop and skips unknown ids or unexpected types. Field 1 is cast from I32
    /// to CurrencyType without a range check, so a number that names no member is kept as it is.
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
              Type = (CurrencyType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Free = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Paid = iprot.ReadI64();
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
    /// Writes only flagged fields. A Currency with only Free = 100 set writes field 2 alone, and a
    /// fresh reader keeps Type as None and Paid as 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Currency");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.@type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.free) {
        field.Name = "free";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Free);
        oprot.WriteFieldEnd();
      }
      if (__isset.paid) {
        field.Name = "paid";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Paid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares free and paid separately, so 30 free plus 70 paid is not equal to 100 free plus 0
    /// paid, even though both give an Amount of 100.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Currency;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Free, other.Free)
        && System.Object.Equals(Paid, other.Paid);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields count as 0 in the mix, as in ConsumptionTimer.
        hashcode = (hashcode * 397) ^ ((__isset.@type) ? Type.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.free) ? Free.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.paid) ? Paid.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Shows only flagged fields; Append writes the enum by its member name, for example
    /// Currency(Type: Coins, Free: 10).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Currency(");
      bool __first = true;
      if (__isset.@type) { __sb.Append(__first ? "" : ", ").Append("Type: "); __sb.Append(Type); __first = false; }
      if (__isset.free) { __sb.Append(__first ? "" : ", ").Append("Free: "); __sb.Append(Free); __first = false; }
      if (__isset.paid) { __sb.Append(__first ? "" : ", ").Append("Paid: "); __sb.Append(Paid); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
