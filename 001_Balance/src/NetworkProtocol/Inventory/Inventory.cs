/*
 * Carries a player's items as a Thrift struct with one list field, id 1, holding ItemInstance
 * entries; the lookup and crafting helpers in the other Inventory part search this list. Setting
 * Items raises __isset.items. Write, GetHashCode and ToString skip the list unless it is both set
 * and non-null.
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
  public partial class Inventory : TAbstractBase, TBase
  {
    private List<ItemInstance> _items;

    [UnityEngine.SerializeField]
    public List<ItemInstance> Items
    {
      get { return _items; }
      set { __isset.items = true; _items = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool items;
    }

    public Inventory() {
    }

    public Inventory Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Inventory>(this);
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
            if (field.Type == TType.List) {
              {
                // Read builds a new list for each field 1, dropping whatever Items held before,
                // and reads each element as a nested ItemInstance.
                Items = new List<ItemInstance>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list15.Count; ++_i15)
                {
                  ItemInstance _elem15;
                  _elem15 = new ItemInstance();
                  _elem15.Read(iprot);
                  Items.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 with a non-list type is skipped, leaving Items as it was.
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
      TStruct struc = new TStruct("Inventory");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries Struct as the element type and Items.Count, and that count drives
          // the element loop when the list is read back.
          oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
          foreach (ItemInstance _iter16 in Items)
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Inventory;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality is decided by TCollections.Equals on the two lists, without consulting __isset.
      return TCollections.Equals(Items, other.Items);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with Items unset or null the hash is 0; otherwise it is 0 * 397 XOR the
        // collection hash, which is the collection hash itself.
        hashcode = (hashcode * 397) ^ ((__isset.items && Items != null) ? TCollections.GetHashCode(Items) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Inventory(");
      bool __first = true;
      if (Items != null && __isset.items) { __sb.Append(__first ? "" : ", ").Append("Items: "); TCollections.ToStringAppend(Items, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
