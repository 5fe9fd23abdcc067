/*
 * Holds one challenge's saved state as a Thrift struct with three fields: a name, a list of
 * integers named as the last battle squad, and a ConsumptionTimer. Each property setter raises the
 * matching __isset flag. Write emits a field only when its flag is set and its value is not null,
 * so a field that was never set is left out of the output rather than written empty. Read rebuilds
 * the fields by field id and type. Copy delegates to TSerializer.Copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Challenges
{
  [Serializable]
  public partial class ChallengeInfo : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields are reached through the properties, so that every assignment also marks the
    /// field present for Write, GetHashCode and ToString.
    /// </summary>
    private string _name;
    private List<int> _lastBattleSquad;
    private ConsumptionTimer _timer;

    [UnityEngine.SerializeField]
    public string Name
    {
      get { return _name; }
      set { __isset.name = true; _name = value; }
    }

    [UnityEngine.SerializeField]
    public List<int> LastBattleSquad
    {
      get { return _lastBattleSquad; }
      set { __isset.lastBattleSquad = true; _lastBattleSquad = value; }
    }

    [UnityEngine.SerializeField]
    public ConsumptionTimer Timer
    {
      get { return _timer; }
      set { __isset.timer = true; _timer = value; }
    }


    /// <summary>
    /// Marked NonSerialized, so .NET serialization of this object leaves these flags out. An
    /// instance rebuilt that way starts with every flag false, and Write omits every field until a
    /// setter runs again.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool name;
      public bool lastBattleSquad;
      public bool timer;
    }

    public ChallengeInfo() {
    }

    public ChallengeInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ChallengeInfo>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker. A field whose id is unknown, or whose type does not
    /// match its case, is skipped and leaves its property and flag untouched. Fields missing from
    /// the input are not cleared, so reading into an instance that is already in use keeps its
    /// older values for those fields.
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
            // Field 1 is read only as a String. If it arrives as any other type, it is skipped and
            // Name keeps its previous value.
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so if field 2 appears twice, only the last
                // list read is kept. The list header's Count bounds the loop, and a count of 0
                // leaves an empty but set list.
                LastBattleSquad = new List<int>();
                TList _list27 = iprot.ReadListBegin();
                for( int _i27 = 0; _i27 < _list27.Count; ++_i27)
                {
                  int _elem27;
                  _elem27 = iprot.ReadI32();
                  LastBattleSquad.Add(_elem27);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The timer is always a new instance that its own Read fills. That Read consumes the
              // nested struct up to its Stop marker, so the outer loop resumes at the next field
              // of ChallengeInfo.
              Timer = new ConsumptionTimer();
              Timer.Read(iprot);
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
    /// Writes field ids 1, 2 and 3, which must match the cases in Read, in the order name, list,
    /// timer, then a Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChallengeInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (LastBattleSquad != null && __isset.lastBattleSquad) {
        field.Name = "lastBattleSquad";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type I32 and the element count, and Read uses that
          // count as its loop bound.
          oprot.WriteListBegin(new TList(TType.I32, LastBattleSquad.Count));
          foreach (int _iter28 in LastBattleSquad)
          {
            oprot.WriteI32(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Timer != null && __isset.timer) {
        field.Name = "timer";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Timer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the Read loop on the receiving side. Without it, the reader
      // would run on into whatever bytes follow.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all three values whether or not their flags are set. The list is compared element
    /// by element through TCollections, and the name and timer through Object.Equals, which also
    /// treats two nulls as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChallengeInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Name, other.Name)
        && TCollections.Equals(LastBattleSquad, other.LastBattleSquad)
        && System.Object.Equals(Timer, other.Timer);
    }

    /// <summary>
    /// Mixes in only fields that are set and not null, as hash = hash*397 xor fieldHash in
    /// unchecked arithmetic, so overflow wraps instead of throwing. For example, with only Name set
    /// to hash h, the steps give h, then 397h, then 157609h, wrapped to 32 bits.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.name && Name != null) ? Name.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastBattleSquad && LastBattleSquad != null) ? TCollections.GetHashCode(LastBattleSquad) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timer && Timer != null) ? Timer.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only fields that are set and not null, with ", " before every entry but the first.
    /// With only the name set, the output is ChallengeInfo(Name: x), where x is the name.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ChallengeInfo(");
      bool __first = true;
      if (Name != null && __isset.name) { __sb.Append(__first ? "" : ", ").Append("Name: "); __sb.Append(Name); __first = false; }
      if (LastBattleSquad != null && __isset.lastBattleSquad) { __sb.Append(__first ? "" : ", ").Append("LastBattleSquad: "); TCollections.ToStringAppend(LastBattleSquad, __sb); __first = false; }
      if (Timer != null && __isset.timer) { __sb.Append(__first ? "" : ", ").Append("Timer: "); __sb.Append(Timer); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
