/*
 * Carries one arena battle-log entry to the client as six Thrift fields numbered 1 to 6: a
 * PublicPlayerInfo, the Win flag, the rank, the rank change, a Battle.BattleReplay and the
 * IsAttacking flag. Every property setter raises a matching flag in __isset. That flag, not the
 * value, decides whether Write emits the field, whether ToString prints it and whether GetHashCode
 * mixes it in. Read walks the incoming fields until the stop marker and assigns through the
 * setters, so a decoded message has flags raised for exactly the fields that arrived with the
 * expected wire type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class ArenaBattleLogClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    /// <summary>
    /// Assign these values only through the properties: writing a backing field directly leaves its
    /// __isset flag false, and Write then drops that field.
    /// </summary>
    private PublicPlayerInfo _playerInfo;
    private bool _win;
    private int _rank;
    private int _rankChange;
    private Battle.BattleReplay _battleReplay;
    private bool _isAttacking;

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      // Assigning null still raises the flag, but Write and ToString also test for null, so a null
      // PlayerInfo is left out of the wire data and the text.
      set { __isset.playerInfo = true; _playerInfo = value; }
    }

    [UnityEngine.SerializeField]
    public bool Win
    {
      get { return _win; }
      set { __isset.win = true; _win = value; }
    }

    [UnityEngine.SerializeField]
    public int Rank
    {
      get { return _rank; }
      set { __isset.rank = true; _rank = value; }
    }

    [UnityEngine.SerializeField]
    public int RankChange
    {
      get { return _rankChange; }
      set { __isset.rankChange = true; _rankChange = value; }
    }

    [UnityEngine.SerializeField]
    public Battle.BattleReplay BattleReplay
    {
      get { return _battleReplay; }
      set { __isset.battleReplay = true; _battleReplay = value; }
    }

    [UnityEngine.SerializeField]
    public bool IsAttacking
    {
      get { return _isAttacking; }
      set { __isset.isAttacking = true; _isAttacking = value; }
    }


    /// <summary>
    /// Holds one presence flag per field, all false on a new instance. Keeping them apart from the
    /// values lets a zero Rank or a false Win be sent explicitly. NonSerialized makes runtime
    /// formatter serialization leave the flags out.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
      public bool win;
      public bool rank;
      public bool rankChange;
      public bool battleReplay;
      public bool isAttacking;
    }

    public ArenaBattleLogClientMessage() {
    }

    public ArenaBattleLogClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ArenaBattleLogClientMessage>(this);
    }

    /// <summary>
    /// Fields absent from the input keep whatever values and flags this instance already had, so
    /// reading into a used instance leaves the old values of missing fields in place.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The loop ends on the stop marker before calling ReadFieldEnd, because the marker has no
        // field body.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A fresh PublicPlayerInfo is created and then reads itself from the same protocol,
              // consuming the nested struct up to its own stop marker.
              PlayerInfo = new PublicPlayerInfo();
              PlayerInfo.Read(iprot);
            } else { 
              // A known id with an unexpected wire type is skipped, not rejected, so the property
              // and its flag stay unchanged.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RankChange = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              BattleReplay = new Battle.BattleReplay();
              BattleReplay.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsAttacking = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped whole, so input carrying extra fields still decodes the
          // six known ones.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, in id order, and then the stop marker. Example: if only Win =
    /// false and Rank = 12 were set, it writes field 2 (bool false) and field 3 (i32 12) and
    /// nothing for ids 1, 4, 5 or 6.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ArenaBattleLogClientMessage");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every written field, and Name, Type and ID are all overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      if (PlayerInfo != null && __isset.playerInfo) {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.win) {
        field.Name = "win";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.rankChange) {
        field.Name = "rankChange";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RankChange);
        oprot.WriteFieldEnd();
      }
      if (BattleReplay != null && __isset.battleReplay) {
        field.Name = "battleReplay";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        BattleReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.isAttacking) {
        field.Name = "isAttacking";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsAttacking);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the six property values pairwise with Object.Equals. For PlayerInfo and
    /// BattleReplay this defers to those types' own Equals and treats two nulls as equal. The
    /// __isset flags take no part.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ArenaBattleLogClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(PlayerInfo, other.PlayerInfo)
        && System.Object.Equals(Win, other.Win)
        && System.Object.Equals(Rank, other.Rank)
        && System.Object.Equals(RankChange, other.RankChange)
        && System.Object.Equals(BattleReplay, other.BattleReplay)
        && System.Object.Equals(IsAttacking, other.IsAttacking);
    }

    /// <summary>
    /// Folds the fields in id order as hash = hash * 397 ^ fieldHash, using 0 for an unset or null
    /// field; unchecked lets the multiplication wrap. Example with only Win = true and Rank = 5
    /// set: field 1 leaves 0, field 2 gives 0 * 397 ^ 1 = 1, field 3 gives 1 * 397 ^ 5 = 392, and
    /// fields 4 to 6 each multiply the running value by 397.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo && PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.win) ? Win.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rank) ? Rank.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rankChange) ? RankChange.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.battleReplay && BattleReplay != null) ? BattleReplay.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.isAttacking) ? IsAttacking.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists flagged, non-null fields in id order, with __first putting ", " only between entries.
    /// Example: only Win = true and Rank = 3 set gives "ArenaBattleLogClientMessage(Win: True,
    /// Rank: 3)"; with nothing set the result is "ArenaBattleLogClientMessage()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ArenaBattleLogClientMessage(");
      bool __first = true;
      if (PlayerInfo != null && __isset.playerInfo) { __sb.Append(__first ? "" : ", ").Append("PlayerInfo: "); __sb.Append(PlayerInfo); __first = false; }
      if (__isset.win) { __sb.Append(__first ? "" : ", ").Append("Win: "); __sb.Append(Win); __first = false; }
      if (__isset.rank) { __sb.Append(__first ? "" : ", ").Append("Rank: "); __sb.Append(Rank); __first = false; }
      if (__isset.rankChange) { __sb.Append(__first ? "" : ", ").Append("RankChange: "); __sb.Append(RankChange); __first = false; }
      if (BattleReplay != null && __isset.battleReplay) { __sb.Append(__first ? "" : ", ").Append("BattleReplay: "); __sb.Append(BattleReplay); __first = false; }
      if (__isset.isAttacking) { __sb.Append(__first ? "" : ", ").Append("IsAttacking: "); __sb.Append(IsAttacking); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
