/*
 * Describes a challenge battle as a Thrift struct: a squad as a list of i32 values (field 1), a
 * name string (field 2) and an i32 level (field 3). Each setter flags its field in __isset. Write
 * sends flagged fields only and also skips flagged reference fields that are null. Read assigns
 * through the setters, so every field it finds becomes flagged. Equals, GetHashCode and ToString
 * give value comparison and readable text over the same three fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public partial class ChallengeBattle : TAbstractBase, TBase
  {
    private List<int> _playerSquad;
    private string _name;
    private int _level;

    [UnityEngine.SerializeField]
    public List<int> PlayerSquad
    {
      get { return _playerSquad; }
      set { __isset.playerSquad = true; _playerSquad = value; }
    }

    [UnityEngine.SerializeField]
    public string Name
    {
      get { return _name; }
      set { __isset.name = true; _name = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      set { __isset.level = true; _level = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerSquad;
      public bool name;
      public bool level;
    }

    public ChallengeBattle() {
    }

    public ChallengeBattle Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ChallengeBattle>(this);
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
                // The squad list is rebuilt each time field 1 arrives, so if that id repeats
                // within one struct, the last list read wins.
                PlayerSquad = new List<int>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  int _elem5;
                  // Elements are bare i32 values with no per-element field headers, because the
                  // list header already gives their type and count.
                  _elem5 = iprot.ReadI32();
                  PlayerSquad.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 with a non-list wire type is skipped whole, and PlayerSquad and its flag
              // keep whatever they held before.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChallengeBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerSquad != null && __isset.playerSquad) {
        field.Name = "playerSquad";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries element type I32 and the current count. For example, a squad of
          // three ids writes a header with count 3 followed by three i32 values.
          oprot.WriteListBegin(new TList(TType.I32, PlayerSquad.Count));
          foreach (int _iter6 in PlayerSquad)
          {
            oprot.WriteI32(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Level is a value type, so only its flag decides whether it is written; a flagged Level of
      // 0 is still sent as 0.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ChallengeBattle;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The squad is compared element by element, the name and level by value; whether a field was
      // flagged does not matter here.
      return TCollections.Equals(PlayerSquad, other.PlayerSquad)
        && System.Object.Equals(Name, other.Name)
        && System.Object.Equals(Level, other.Level);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerSquad && PlayerSquad != null) ? TCollections.GetHashCode(PlayerSquad) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.name && Name != null) ? Name.GetHashCode() : 0);
        // Example with only Level set to 3: the squad and name steps leave 0, and (0*397)^3 then
        // gives 3.
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ChallengeBattle(");
      bool __first = true;
      if (PlayerSquad != null && __isset.playerSquad) { __sb.Append(__first ? "" : ", ").Append("PlayerSquad: "); TCollections.ToStringAppend(PlayerSquad, __sb); __first = false; }
      if (Name != null && __isset.name) { __sb.Append(__first ? "" : ", ").Append("Name: "); __sb.Append(Name); __first = false; }
      // With only Level set to 3, the result is ChallengeBattle(Level: 3); __first keeps a
      // separator off whichever field is printed first.
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
