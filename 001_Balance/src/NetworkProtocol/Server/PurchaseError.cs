/*
 * Thrift exception that carries one error string, so it can be thrown in .NET code and also sent
 * over the wire. Setting Err raises __isset.err. Write emits field 1 only when that flag is set
 * and the string is non-null. Read fills Err through the property when a string arrives under ID
 * 1, skipping anything else.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class PurchaseError : TException, TAbstractBase, TBase
  {
    private string _err;

    [UnityEngine.SerializeField]
    public string Err
    {
      get { return _err; }
      // Assigning null still raises the flag, but Write and ToString then omit the field.
      set { __isset.err = true; _err = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool err;
    }

    public PurchaseError() {
    }

    public PurchaseError Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PurchaseError>(this);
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
        switch (field.ID)
        {
          case 1:
            // A field 1 with a non-string type is skipped, so Err keeps its previous value and
            // flag.
            if (field.Type == TType.String) {
              Err = iprot.ReadString();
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
      TStruct struc = new TStruct("PurchaseError");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks must pass, since writing a null string would fail in the protocol layer.
      if (Err != null && __isset.err) {
        field.Name = "err";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Err);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseError;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The flag is ignored here, so an unset Err and one set to null compare equal.
      return System.Object.Equals(Err, other.Err);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With Err set, the result is 0 * 397 ^ Err.GetHashCode(), just the string's hash; unset
        // or null gives 0.
        hashcode = (hashcode * 397) ^ ((__isset.err && Err != null) ? Err.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("PurchaseError(");
      bool __first = true;
      // Prints "PurchaseError(Err: text)" when set, or "PurchaseError()" otherwise.
      if (Err != null && __isset.err) { __sb.Append(__first ? "" : ", ").Append("Err: "); __sb.Append(Err); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
