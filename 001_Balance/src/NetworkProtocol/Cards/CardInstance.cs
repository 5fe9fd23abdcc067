/*
 * Holds a hero's persistent data (network id, balance card reference, level, experience, stars,
 * rarity, skills and worn equipment) and moves it over a Thrift protocol; CardInstance.Logic
 * derives stats from these values. Every property setter raises its flag in __isset. Write sends
 * only flagged fields, and Read assigns through the setters so incoming fields become flagged. The
 * reference and both lists are also left out of Write, GetHashCode and ToString when null, even if
 * flagged.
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
  public partial class CardInstance : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing values for the properties below. Only the setters raise the __isset flags, so
    /// assigning these directly would leave a value out of Write.
    /// </summary>
    private int _networkId;
    private BalanceRef _cardRef;
    private int _level;
    private int _exp;
    private int _stars;
    private int _rarity;
    /// <summary>
    /// The setters store the given list itself, so later changes made through that list show up
    /// here.
    /// </summary>
    private List<SkillInstance> _skills;
    private List<EquipmentInstance> _equipment;

    [UnityEngine.SerializeField]
    public int NetworkId
    {
      get { return _networkId; }
      set { __isset.networkId = true; _networkId = value; }
    }

    [UnityEngine.SerializeField]
    public BalanceRef CardRef
    {
      get { return _cardRef; }
      set { __isset.cardRef = true; _cardRef = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      set { __isset.level = true; _level = value; }
    }

    [UnityEngine.SerializeField]
    public int Exp
    {
      get { return _exp; }
      set { __isset.exp = true; _exp = value; }
    }

    [UnityEngine.SerializeField]
    public int Stars
    {
      get { return _stars; }
      set { __isset.stars = true; _stars = value; }
    }

    [UnityEngine.SerializeField]
    public int Rarity
    {
      get { return _rarity; }
      set { __isset.rarity = true; _rarity = value; }
    }

    [UnityEngine.SerializeField]
    public List<SkillInstance> Skills
    {
      get { return _skills; }
      set { __isset.skills = true; _skills = value; }
    }

    [UnityEngine.SerializeField]
    public List<EquipmentInstance> Equipment
    {
      get { return _equipment; }
      set { __isset.equipment = true; _equipment = value; }
    }


    /// <summary>
    /// Presence flags, one per field, read by Write, GetHashCode and ToString. NonSerialized keeps
    /// them out of runtime serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool networkId;
      public bool cardRef;
      public bool level;
      public bool exp;
      public bool stars;
      public bool rarity;
      public bool skills;
      public bool equipment;
    }

    public CardInstance() {
    }

    public CardInstance Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CardInstance>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker. Unknown ids and fields of an unexpected wire type are
      // skipped. Fields absent from the stream keep whatever value and flag the instance already
      // had.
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
              NetworkId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh BalanceRef is made and filled from the nested struct, replacing any
              // earlier reference.
              CardRef = new BalanceRef();
              CardRef.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Stars = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Rarity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // Skills is replaced by a new list on every read, so elements never accumulate
                // across repeated reads. The element count comes from the list header.
                Skills = new List<SkillInstance>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
                {
                  SkillInstance _elem7;
                  // Each element is a new SkillInstance that reads its own nested struct, so
                  // entries are separate objects kept in stream order.
                  _elem7 = new SkillInstance();
                  _elem7.Read(iprot);
                  Skills.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Same pattern as Skills: a new list whose length comes from the header, with one
                // EquipmentInstance read per entry.
                Equipment = new List<EquipmentInstance>();
                TList _list8 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list8.Count; ++_i8)
                {
                  EquipmentInstance _elem8;
                  _elem8 = new EquipmentInstance();
                  _elem8.Read(iprot);
                  Equipment.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("CardInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.networkId) {
        field.Name = "networkId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NetworkId);
        oprot.WriteFieldEnd();
      }
      // A flagged but null reference is skipped, so the receiver sees no cardRef and its flag
      // stays false.
      if (CardRef != null && __isset.cardRef) {
        field.Name = "cardRef";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        CardRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      if (__isset.rarity) {
        field.Name = "rarity";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rarity);
        oprot.WriteFieldEnd();
      }
      // The list header records element type Struct and the count, then each SkillInstance writes
      // itself. A flagged empty list is still written, as a zero-length list.
      if (Skills != null && __isset.skills) {
        field.Name = "skills";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
          foreach (SkillInstance _iter9 in Skills)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Same layout as skills. The header count matches the elements written because both come
      // from the same list in one pass.
      if (Equipment != null && __isset.equipment) {
        field.Name = "equipment";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Equipment.Count));
          foreach (EquipmentInstance _iter10 in Equipment)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct so Read's loop can finish.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CardInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares all eight values regardless of the __isset flags. CardRef goes through
      // Object.Equals, which treats two nulls as equal, and the lists go through
      // TCollections.Equals.
      return System.Object.Equals(NetworkId, other.NetworkId)
        && System.Object.Equals(CardRef, other.CardRef)
        && System.Object.Equals(Level, other.Level)
        && System.Object.Equals(Exp, other.Exp)
        && System.Object.Equals(Stars, other.Stars)
        && System.Object.Equals(Rarity, other.Rarity)
        && TCollections.Equals(Skills, other.Skills)
        && TCollections.Equals(Equipment, other.Equipment);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Flagged fields fold in by multiplying by 397 and then XOR-ing; unset or null ones
        // contribute 0. For NetworkId 3 and Level 2 only: 3, then 3*397 = 1191 for the unset
        // cardRef, then 1191*397 ^ 2 = 472825. Each later unset field multiplies by 397 again and
        // wraps under unchecked.
        hashcode = (hashcode * 397) ^ ((__isset.networkId) ? NetworkId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.cardRef && CardRef != null) ? CardRef.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.exp) ? Exp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.stars) ? Stars.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rarity) ? Rarity.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.skills && Skills != null) ? TCollections.GetHashCode(Skills) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.equipment && Equipment != null) ? TCollections.GetHashCode(Equipment) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CardInstance(");
      bool __first = true;
      // Lists are rendered through TCollections.ToStringAppend, and null or unflagged members are
      // omitted. For example, with only NetworkId 7 and Level 3 set the result is
      // "CardInstance(NetworkId: 7, Level: 3)".
      if (__isset.networkId) { __sb.Append(__first ? "" : ", ").Append("NetworkId: "); __sb.Append(NetworkId); __first = false; }
      if (CardRef != null && __isset.cardRef) { __sb.Append(__first ? "" : ", ").Append("CardRef: "); __sb.Append(CardRef); __first = false; }
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      if (__isset.exp) { __sb.Append(__first ? "" : ", ").Append("Exp: "); __sb.Append(Exp); __first = false; }
      if (__isset.stars) { __sb.Append(__first ? "" : ", ").Append("Stars: "); __sb.Append(Stars); __first = false; }
      if (__isset.rarity) { __sb.Append(__first ? "" : ", ").Append("Rarity: "); __sb.Append(Rarity); __first = false; }
      if (Skills != null && __isset.skills) { __sb.Append(__first ? "" : ", ").Append("Skills: "); TCollections.ToStringAppend(Skills, __sb); __first = false; }
      if (Equipment != null && __isset.equipment) { __sb.Append(__first ? "" : ", ").Append("Equipment: "); TCollections.ToStringAppend(Equipment, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
