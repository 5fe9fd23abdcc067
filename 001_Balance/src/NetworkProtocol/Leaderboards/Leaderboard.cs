/*
 * Carries a general leaderboard: a list of Entry rows plus the caller's own rank and score and a
 * tendency value, serialized over a Thrift protocol with field IDs 1 to 4. Each setter raises its
 * __isset flag, and Write sends only flagged fields, so unset numbers never reach the wire as
 * zeros. Read loops over incoming fields, builds Entries by calling Entry.Read once per list
 * element, and discards unknown IDs or wrong types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Leaderboards
{
  [Serializable]
  public partial class Leaderboard : TAbstractBase, TBase
  {
    private List<Entry> _entries;
    private int _myRank;
    private int _myScore;
    private int _tendency;

    [UnityEngine.SerializeField]
    public List<Entry> Entries
    {
      get { return _entries; }
      set { __isset.entries = true; _entries = value; }
    }

    [UnityEngine.SerializeField]
    public int MyRank
    {
      get { return _myRank; }
      set { __isset.myRank = true; _myRank = value; }
    }

    [UnityEngine.SerializeField]
    public int MyScore
    {
      get { return _myScore; }
      set { __isset.myScore = true; _myScore = value; }
    }

    [UnityEngine.SerializeField]
    public int Tendency
    {
      get { return _tendency; }
      set { __isset.tendency = true; _tendency = value; }
    }


    /// <summary>
    /// Presence flags for the four fields. Write, GetHashCode and ToString consult them; Equals
    /// does not.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool entries;
      public bool myRank;
      public bool myScore;
      public bool tendency;
    }

    public Leaderboard() {
    }

    public Leaderboard Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Leaderboard>(this);
    }

    /// <summary>
    /// Fields missing from the stream keep their prior values and flags, because a reused instance
    /// is not cleared first.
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
                // Replaces the list rather than appending, so a second list field in one stream
                // drops the rows read earlier.
                Entries = new List<Entry>();
                TList _list53 = iprot.ReadListBegin();
                // The element count comes from the list header, and each iteration reads one
                // complete Entry struct.
                for( int _i53 = 0; _i53 < _list53.Count; ++_i53)
                {
                  Entry _elem53;
                  _elem53 = new Entry();
                  _elem53.Read(iprot);
                  Entries.Add(_elem53);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Type mismatch: the value is skipped so the following fields still parse.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MyRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MyScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Tendency = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed and ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Leaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Entries are written as a struct-typed list headed by its count, each Entry writing itself.
      // A null list is left out even when flagged.
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Entries.Count));
          foreach (Entry _iter54 in Entries)
          {
            _iter54.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.myRank) {
        field.Name = "myRank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MyRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.myScore) {
        field.Name = "myScore";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MyScore);
        oprot.WriteFieldEnd();
      }
      if (__isset.tendency) {
        field.Name = "tendency";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tendency);
        oprot.WriteFieldEnd();
      }
      // Terminates the struct so a reader's field loop stops here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Leaderboard;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Entries, other.Entries)
        && System.Object.Equals(MyRank, other.MyRank)
        && System.Object.Equals(MyScore, other.MyScore)
        && System.Object.Equals(Tendency, other.Tendency);
    }

    /// <summary>
    /// With only MyScore 10 and Tendency 1 flagged, the steps give 0, 0, 10, then 10*397 ^ 1 =
    /// 3971.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.entries && Entries != null) ? TCollections.GetHashCode(Entries) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.myRank) ? MyRank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.myScore) ? MyScore.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.tendency) ? Tendency.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Leaderboard(");
      bool __first = true;
      // TCollections.ToStringAppend writes the list contents into the same builder.
      if (Entries != null && __isset.entries) { __sb.Append(__first ? "" : ", ").Append("Entries: "); TCollections.ToStringAppend(Entries, __sb); __first = false; }
      if (__isset.myRank) { __sb.Append(__first ? "" : ", ").Append("MyRank: "); __sb.Append(MyRank); __first = false; }
      if (__isset.myScore) { __sb.Append(__first ? "" : ", ").Append("MyScore: "); __sb.Append(MyScore); __first = false; }
      if (__isset.tendency) { __sb.Append(__first ? "" : ", ").Append("Tendency: "); __sb.Append(Tendency); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
