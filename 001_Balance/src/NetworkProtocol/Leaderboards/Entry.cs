/*
 * Represents one leaderboard row: a PublicPlayerInfo struct with a rank and a score, read from and
 * written to a Thrift protocol. Setters flag each field in __isset, and Write emits only flagged
 * fields in ID order, nesting PlayerInfo through its own Write. Read fills fields by ID through
 * the same setters and skips unknown IDs or mismatched types. Leaderboard.Read creates one Entry
 * per list element and calls Read on it.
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
  public partial class Entry : TAbstractBase, TBase
  {
    private PublicPlayerInfo _playerInfo;
    private int _rank;
    private int _score;

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      set { __isset.playerInfo = true; _playerInfo = value; }
    }

    [UnityEngine.SerializeField]
    public int Rank
    {
      get { return _rank; }
      set { __isset.rank = true; _rank = value; }
    }

    [UnityEngine.SerializeField]
    public int Score
    {
      get { return _score; }
      set { __isset.score = true; _score = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
      public bool rank;
      public bool score;
    }

    public Entry() {
    }

    public Entry Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Entry>(this);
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
              // The nested struct is read in place by PublicPlayerInfo.Read, which has to consume
              // exactly its own fields up to its Stop marker for this loop to resume at the next
              // field.
              PlayerInfo = new PublicPlayerInfo();
              PlayerInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Score = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID other than 1 to 3 is consumed and ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Entry");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both the flag and a non-null value; a flagged null PlayerInfo is left out.
      if (PlayerInfo != null && __isset.playerInfo) {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// PlayerInfo is compared with Object.Equals, so the result depends on PublicPlayerInfo's own
    /// Equals. Rank and Score compare as values, and the flags are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Entry;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(PlayerInfo, other.PlayerInfo)
        && System.Object.Equals(Rank, other.Rank)
        && System.Object.Equals(Score, other.Score);
    }

    /// <summary>
    /// Same multiply-by-397-then-XOR chain, with unflagged fields contributing 0. With Rank 1 and
    /// Score 5 flagged and no player, the steps give 0, then 1, then 397 ^ 5 = 392.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo && PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rank) ? Rank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.score) ? Score.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Entry(");
      bool __first = true;
      // StringBuilder.Append(object) calls PlayerInfo.ToString, so the nested struct's dump
      // appears inline.
      if (PlayerInfo != null && __isset.playerInfo) { __sb.Append(__first ? "" : ", ").Append("PlayerInfo: "); __sb.Append(PlayerInfo); __first = false; }
      if (__isset.rank) { __sb.Append(__first ? "" : ", ").Append("Rank: "); __sb.Append(Rank); __first = false; }
      if (__isset.score) { __sb.Append(__first ? "" : ", ").Append("Score: "); __sb.Append(Score); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
