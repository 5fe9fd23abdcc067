/*
 * Wraps a player's list of ChallengeInfo entries as a Thrift struct with one field; the lookups in
 * the rest of this partial class search that list by Name. Setting Challenges raises its __isset
 * flag. Write then emits the list as field 1, with each element written by ChallengeInfo.Write.
 * Read rebuilds the list element by element with ChallengeInfo.Read. Equals, GetHashCode and
 * ToString follow the same presence rules as ChallengeInfo.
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
  public partial class Info : TAbstractBase, TBase
  {
    /// <summary>
    /// Stays null until it is set or read, and callers that search it need to handle that null.
    /// </summary>
    private List<ChallengeInfo> _challenges;

    [UnityEngine.SerializeField]
    public List<ChallengeInfo> Challenges
    {
      get { return _challenges; }
      set { __isset.challenges = true; _challenges = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool challenges;
    }

    public Info() {
    }

    public Info Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Info>(this);
    }

    /// <summary>
    /// Only field id 1 sent as a List is read; everything else is skipped. If the field is absent,
    /// Challenges and its flag keep their earlier values, so a fresh instance keeps a null list.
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
            if (field.Type == TType.List) {
              {
                // Each read replaces the whole list. Entries are appended in wire order, so their
                // positions match the sender's list.
                Challenges = new List<ChallengeInfo>();
                TList _list29 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list29.Count; ++_i29)
                {
                  ChallengeInfo _elem29;
                  // Every element gets its own new ChallengeInfo, so entries never share Name,
                  // LastBattleSquad or Timer objects.
                  _elem29 = new ChallengeInfo();
                  _elem29.Read(iprot);
                  Challenges.Add(_elem29);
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
      TStruct struc = new TStruct("Info");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null or unset list is omitted entirely. A list that is set but empty is written with a
      // count of 0 and reads back as an empty list, not as null.
      if (Challenges != null && __isset.challenges) {
        field.Name = "challenges";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The element type is Struct because each ChallengeInfo writes its own nested struct
          // with its own Stop marker.
          oprot.WriteListBegin(new TList(TType.Struct, Challenges.Count));
          foreach (ChallengeInfo _iter30 in Challenges)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Info;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares only the list, element by element, and ignores the flag.
      return TCollections.Equals(Challenges, other.Challenges);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the flag unset or the list null, the hash is 0. Otherwise it is 0*397 xor the list
        // hash, which is simply the list hash.
        hashcode = (hashcode * 397) ^ ((__isset.challenges && Challenges != null) ? TCollections.GetHashCode(Challenges) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Info(");
      bool __first = true;
      if (Challenges != null && __isset.challenges) { __sb.Append(__first ? "" : ", ").Append("Challenges: "); TCollections.ToStringAppend(Challenges, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
