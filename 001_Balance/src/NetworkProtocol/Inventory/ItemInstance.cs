/*
 * Carries one inventory entry as a Thrift struct: a BalanceRef naming the balance item (id 1) and
 * an amount (id 2). The other ItemInstance part turns ItemRef into a Balance.Item and builds
 * instances from items and stacks. Setters raise __isset flags. Write emits ItemRef only when it
 * is set and non-null, and Amount only when it is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Inventory
{
  [Serializable]
  public partial class ItemInstance : TAbstractBase, TBase
  {
    private BalanceRef _itemRef;
    private int _amount;

    [UnityEngine.SerializeField]
    public BalanceRef ItemRef
    {
      get { return _itemRef; }
      set { __isset.itemRef = true; _itemRef = value; }
    }

    [UnityEngine.SerializeField]
    public int Amount
    {
      get { return _amount; }
      set { __isset.amount = true; _amount = value; }
    }


    /// <summary>
    /// NonSerialized keeps these flags out of .NET serialization of the entry.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool itemRef;
      public bool amount;
    }

    public ItemInstance() {
    }

    public ItemInstance Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ItemInstance>(this);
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
            if (field.Type == TType.Struct) {
              // A new BalanceRef is created and read in place; the item accessor then resolves it
              // through ItemRef.obj.
              ItemRef = new BalanceRef();
              ItemRef.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Any I32 value is accepted as read, including zero or negative amounts.
              Amount = iprot.ReadI32();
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
      TStruct struc = new TStruct("ItemInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ItemRef != null && __isset.itemRef) {
        field.Name = "itemRef";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ItemRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Amount is written whenever its flag is set, so an explicit 0 is sent while an unset 0 is
      // not.
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ItemInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the reference and the amount by value with Object.Equals; __isset plays no part.
      return System.Object.Equals(ItemRef, other.ItemRef)
        && System.Object.Equals(Amount, other.Amount);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.itemRef && ItemRef != null) ? ItemRef.GetHashCode() : 0);
        // Example: with ItemRef unset and Amount = 3 set, the first step gives 0, then 0 * 397 ^ 3
        // = 3.
        hashcode = (hashcode * 397) ^ ((__isset.amount) ? Amount.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ItemInstance(");
      bool __first = true;
      if (ItemRef != null && __isset.itemRef) { __sb.Append(__first ? "" : ", ").Append("ItemRef: "); __sb.Append(ItemRef); __first = false; }
      if (__isset.amount) { __sb.Append(__first ? "" : ", ").Append("Amount: "); __sb.Append(Amount); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
