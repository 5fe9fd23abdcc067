/*
 * Carries a purchase and its validation result as a Thrift struct sent to a client. Each property
 * setter raises a flag in __isset, and Write emits a field only when its flag is raised (and, for
 * Purchase, when it is also non-null). Read walks incoming fields by ID until the Stop marker and
 * assigns through the setters, so every received field is flagged. ToString and GetHashCode follow
 * the same flags, while Equals compares the property values directly.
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
  public partial class PurchaseClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    private Purchase.Purchase _purchase;
    private PurchaseValidationResult _validationResult;

    [UnityEngine.SerializeField]
    public Purchase.Purchase Purchase
    {
      get { return _purchase; }
      // Assigning null still raises the flag, but Write and ToString then leave the field out.
      set { __isset.purchase = true; _purchase = value; }
    }

    [UnityEngine.SerializeField]
    public PurchaseValidationResult ValidationResult
    {
      get { return _validationResult; }
      set { __isset.validationResult = true; _validationResult = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool purchase;
      public bool validationResult;
    }

    public PurchaseClientMessage() {
    }

    public PurchaseClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PurchaseClientMessage>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and unknown IDs are skipped, so a message with extra
      // fields still parses.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 with an unexpected wire type is skipped rather than read, leaving Purchase
            // and its flag unchanged.
            if (field.Type == TType.Struct) {
              // A fresh Purchase is built and filled from the stream, replacing any earlier value.
              Purchase = new Purchase.Purchase();
              Purchase.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The int is cast straight to the enum with no range check, so a number with no
              // named member is kept as is.
              ValidationResult = (PurchaseValidationResult)iprot.ReadI32();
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
      TStruct struc = new TStruct("PurchaseClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Purchase != null && __isset.purchase) {
        field.Name = "purchase";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Purchase.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The enum is a value type and cannot be null, so only the flag decides whether it is
      // written.
      if (__isset.validationResult) {
        field.Name = "validationResult";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ValidationResult);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct; Read depends on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Purchase, other.Purchase)
        && System.Object.Equals(ValidationResult, other.ValidationResult);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // 397 spreads each field's bits, and unchecked lets the multiply wrap instead of throwing.
        hashcode = (hashcode * 397) ^ ((__isset.purchase && Purchase != null) ? Purchase.GetHashCode() : 0);
        // With only ValidationResult set, the first step gives 0, so the result is 0 * 397 ^ h,
        // which is just that value's own hash h.
        hashcode = (hashcode * 397) ^ ((__isset.validationResult) ? ValidationResult.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("PurchaseClientMessage(");
      bool __first = true;
      // __first keeps the comma off the first field printed, giving output such as
      // "PurchaseClientMessage(ValidationResult: X)".
      if (Purchase != null && __isset.purchase) { __sb.Append(__first ? "" : ", ").Append("Purchase: "); __sb.Append(Purchase); __first = false; }
      if (__isset.validationResult) { __sb.Append(__first ? "" : ", ").Append("ValidationResult: "); __sb.Append(ValidationResult); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
