/*
 * Holds one equipment piece's position, item reference, enhance level and saturation, and moves
 * them through a Thrift protocol as fields 1 to 4. Each setter marks its field in __isset. Write
 * sends only the marked fields, and Read fills them back through the setters. The Logic part of
 * this partial class resolves ItemRef to an item and checks EnhanceLevel against the maximum for
 * that item's rarity. It also adds Saturation to the table total for EnhanceLevel.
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
  public partial class EquipmentInstance : TAbstractBase, TBase
  {
    private int _position;
    private BalanceRef _itemRef;
    private int _enhanceLevel;
    private int _saturation;

    [UnityEngine.SerializeField]
    public int Position
    {
      get { return _position; }
      set { __isset.position = true; _position = value; }
    }

    /// <summary>
    /// The item property resolves this reference through its obj, and a null reference gives a null
    /// item. The Logic members that read item.rarity therefore need ItemRef set to an equipment
    /// item.
    /// </summary>
    [UnityEngine.SerializeField]
    public BalanceRef ItemRef
    {
      get { return _itemRef; }
      set { __isset.itemRef = true; _itemRef = value; }
    }

    /// <summary>
    /// FullSaturationPoints adds the table total for this many levels to Saturation. CanBeEnchanted
    /// stays true only while this value is below MaxEnhanceLevel.
    /// </summary>
    [UnityEngine.SerializeField]
    public int EnhanceLevel
    {
      get { return _enhanceLevel; }
      set { __isset.enhanceLevel = true; _enhanceLevel = value; }
    }

    [UnityEngine.SerializeField]
    public int Saturation
    {
      get { return _saturation; }
      set { __isset.saturation = true; _saturation = value; }
    }


    /// <summary>
    /// Presence flags for the four fields. They decide what Write sends and which values
    /// GetHashCode mixes in, and .NET runtime serialization leaves them out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool position;
      public bool itemRef;
      public bool enhanceLevel;
      public bool saturation;
    }

    public EquipmentInstance() {
    }

    public EquipmentInstance Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<EquipmentInstance>(this);
    }

    /// <summary>
    /// Reads fields until Stop, matching them by id. An absent field keeps its current value and
    /// flag. A field of the wrong type, or with an unknown id, is skipped.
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
              Position = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new reference object is created and reads itself as a nested struct, replacing
              // any earlier one.
              ItemRef = new BalanceRef();
              ItemRef.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              EnhanceLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Saturation = iprot.ReadI32();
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
      TStruct struc = new TStruct("EquipmentInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Int fields are written whenever their flag is set, so a Position of zero is still sent.
      // ItemRef must also be non-null to be written.
      if (__isset.position) {
        field.Name = "position";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Position);
        oprot.WriteFieldEnd();
      }
      if (ItemRef != null && __isset.itemRef) {
        field.Name = "itemRef";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ItemRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.enhanceLevel) {
        field.Name = "enhanceLevel";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EnhanceLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.saturation) {
        field.Name = "saturation";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Saturation);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all four values without the flags. ItemRef goes through Object.Equals, so two null
    /// references count as equal; otherwise BalanceRef's own Equals decides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as EquipmentInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Position, other.Position)
        && System.Object.Equals(ItemRef, other.ItemRef)
        && System.Object.Equals(EnhanceLevel, other.EnhanceLevel)
        && System.Object.Equals(Saturation, other.Saturation);
    }

    /// <summary>
    /// Applies multiply-by-397 and xor over the four fields, using 0 for unset ones. With only
    /// Position set to 5 the steps give 5, then 1985, then 788045, then 312853865.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.position) ? Position.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.itemRef && ItemRef != null) ? ItemRef.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.enhanceLevel) ? EnhanceLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.saturation) ? Saturation.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the set fields in id order, for example EquipmentInstance(Position: 5, Saturation:
    /// 0).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("EquipmentInstance(");
      bool __first = true;
      if (__isset.position) { __sb.Append(__first ? "" : ", ").Append("Position: "); __sb.Append(Position); __first = false; }
      if (ItemRef != null && __isset.itemRef) { __sb.Append(__first ? "" : ", ").Append("ItemRef: "); __sb.Append(ItemRef); __first = false; }
      if (__isset.enhanceLevel) { __sb.Append(__first ? "" : ", ").Append("EnhanceLevel: "); __sb.Append(EnhanceLevel); __first = false; }
      if (__isset.saturation) { __sb.Append(__first ? "" : ", ").Append("Saturation: "); __sb.Append(Saturation); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
