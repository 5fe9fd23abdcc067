/*
 * Holds an arena leaderboard: a list of ArenaRival records plus the caller's own rank and a
 * tendency value. It converts this to and from a Thrift protocol stream. Each property setter
 * raises a matching flag in __isset, and Write emits only flagged fields, so a value never
 * assigned is left off the wire rather than sent as zero. Read walks incoming fields by ID, hands
 * each list element to ArenaRival.Read, and skips anything unknown or of an unexpected type.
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
  public partial class ArenaLeaderboard : TAbstractBase, TBase
  {
    private List<Rivals.ArenaRival> _players;
    private int _myRank;
    private int _tendency;

    [UnityEngine.SerializeField]
    public List<Rivals.ArenaRival> Players
    {
      get { return _players; }
      set { __isset.players = true; _players = value; }
    }

    [UnityEngine.SerializeField]
    public int MyRank
    {
      get { return _myRank; }
      set { __isset.myRank = true; _myRank = value; }
    }

    [UnityEngine.SerializeField]
    public int Tendency
    {
      get { return _tendency; }
      set { __isset.tendency = true; _tendency = value; }
    }


    /// <summary>
    /// Per-field presence flags, raised by the setters and so also by Read. The field is public, so
    /// callers can clear a flag to keep a field out of Write. NonSerialized keeps it out of any
    /// serializer that honors that attribute.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool players;
      public bool myRank;
      public bool tendency;
    }

    public ArenaLeaderboard() {
    }

    public ArenaLeaderboard Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ArenaLeaderboard>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker. Nothing is reset first, so fields absent from the stream
    /// keep whatever value and flag the instance already had.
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
                // A fresh list replaces any earlier one. A zero-length wire list still leaves
                // Players empty but flagged as set.
                Players = new List<Rivals.ArenaRival>();
                TList _list55 = iprot.ReadListBegin();
                for( int _i55 = 0; _i55 < _list55.Count; ++_i55)
                {
                  Rivals.ArenaRival _elem55;
                  _elem55 = new Rivals.ArenaRival();
                  _elem55.Read(iprot);
                  Players.Add(_elem55);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Wrong wire type for this ID: the value is consumed and discarded so the stream
              // stays aligned for the next field.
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
              Tendency = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so data carrying extra fields still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ArenaLeaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both the flag and a non-null list; assigning null through the setter raises the
      // flag, yet nothing is written.
      if (Players != null && __isset.players) {
        field.Name = "players";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Players.Count));
          foreach (Rivals.ArenaRival _iter56 in Players)
          {
            _iter56.Write(oprot);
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
      if (__isset.tendency) {
        field.Name = "tendency";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tendency);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and Read depends on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values only and ignores the __isset flags; the list goes through
    /// TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ArenaLeaderboard;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Players, other.Players)
        && System.Object.Equals(MyRank, other.MyRank)
        && System.Object.Equals(Tendency, other.Tendency);
    }

    /// <summary>
    /// Mixes each flagged value in turn by multiplying by 397 and then XORing. With Players unset
    /// and MyRank 2 and Tendency 0 flagged, the steps give 0, then 2, then 2*397 = 794.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.players && Players != null) ? TCollections.GetHashCode(Players) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.myRank) ? MyRank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.tendency) ? Tendency.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields appear, and __first suppresses the leading comma; with just MyRank 3 set
    /// the result is ArenaLeaderboard(MyRank: 3).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ArenaLeaderboard(");
      bool __first = true;
      if (Players != null && __isset.players) { __sb.Append(__first ? "" : ", ").Append("Players: "); TCollections.ToStringAppend(Players, __sb); __first = false; }
      if (__isset.myRank) { __sb.Append(__first ? "" : ", ").Append("MyRank: "); __sb.Append(MyRank); __first = false; }
      if (__isset.tendency) { __sb.Append(__first ? "" : ", ").Append("Tendency: "); __sb.Append(Tendency); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
