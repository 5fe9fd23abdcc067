/*
 * Defines two Thrift-serializable data types, a wallet of currencies and an arena battle entry,
 * that read and write their fields by numeric field ID through a TProtocol. Each property setter
 * raises a flag in the nested Isset struct. Write, ToString and GetHashCode use only flagged
 * fields, so any assigned value is sent, even a default one, while never-assigned fields are left
 * out. Read assigns through the setters, so fields found in the stream become flagged, and unknown
 * IDs or mismatched types are skipped. Wallet also looks up currencies by type and reports
 * currency gained since a stored "default" profile snapshot.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity;
using Thrift.Unity.Transport;
using UnityEngine;
namespace NetworkProtocol
{
  [Serializable]
  public class Wallet : TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// Null until assigned, either directly or by Read when field 1 is present.
    /// </summary>
    private List<Currency> _moneys;

    [SerializeField]
    public List<Currency> Moneys
    {
      get
      {
        return _moneys;
      }
      set
      {
        __isset.moneys = true;
        this._moneys = value;
      }
    }

    /// <summary>
    /// Returns the first entry whose Type matches, or the default Currency value when none does;
    /// throws if Moneys has never been set and is still null.
    /// </summary>
    public Currency this[CurrencyType type]
    {
      get
      {
        return Moneys.Find(x => x.Type == type);
      }
    }

    /// <summary>
    /// Relies on Currency's &gt;= operator, so the result when the wallet lacks that currency type
    /// depends on how that operator treats the default value.
    /// </summary>
    public bool HasEnoughMoney(Currency price)
    {
      return this[price.Type] >= price;
    }

    /// <summary>
    /// Works on the global profile's current wallet rather than this instance's Moneys, and returns
    /// an empty list when no "default" snapshot exists.
    /// </summary>
    public List<Currency> FreshCurrency()
    {
      var list = new List<Currency>();

      var snap = R.profile.GetSnapshot("default");
      if(snap == null) return list;
        
      var oldWallet = snap.Wallet;
      var wallet = R.profile.Wallet;

      foreach(var c in wallet.Moneys)
      {
        // A type present now but absent from the snapshot yields the indexer's default value,
        // which is then compared with the > operator.
        var old = oldWallet[c.Type];
        if(c > old)
        {
          // The gain goes into Free, not Amount: a current Amount of 150 against a snapshot Amount
          // of 100 adds an entry with Free = 50.
          list.Add(new Currency
          {
            Type = c.Type,
            Free = c.Amount - old.Amount,
          });
        }
      }
      
      return list;
    }

    private double _hardUsdSpent;

    [SerializeField]
    public double HardUsdSpent
    {
      get
      {
        return _hardUsdSpent;
      }
      set
      {
        __isset.hardUsdSpent = true;
        this._hardUsdSpent = value;
      }
    }


    /// <summary>
    /// Presence flags that decide which fields are serialized. Serializers that honor NonSerialized
    /// skip them, so a copy made that way loses them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool moneys;
      public bool hardUsdSpent;
    }

    public Wallet()
    {
    }

    public Wallet Copy()
    {
      return TSerializer.Copy(this);
    }

    /// <summary>
    /// Loops over fields until the Stop marker, so fields may arrive in any order, and a field that
    /// repeats overwrites the earlier value.
    /// </summary>
    public void Read(TProtocol iprot)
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
                // A fresh list replaces any previous one, so reading into an existing instance
                // does not append to its old entries.
                Moneys = new List<Currency>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  Currency _elem17;
                  _elem17 = new Currency();
                  _elem17.Read(iprot);
                  Moneys.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A known ID with an unexpected wire type is skipped rather than failing, which
              // keeps the stream aligned for the next field.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              HardUsdSpent = iprot.ReadDouble();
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
      TStruct struc = new TStruct("Wallet");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed: assigning null still sets the flag, but a null list is left out of
      // the output.
      if (Moneys != null && __isset.moneys) {
        field.Name = "moneys";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Moneys.Count));
          foreach (Currency _iter18 in Moneys)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged, so an explicit 0.0 is sent, while an unset value is omitted even
      // though the getter also returns 0.0.
      if (__isset.hardUsdSpent) {
        field.Name = "hardUsdSpent";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(HardUsdSpent);
        oprot.WriteFieldEnd();
      }
      // The Stop field ends the field loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as Wallet;
      if (other == null) return false;
      // Compares the values alone and ignores the Isset flags, so an unset field and one
      // explicitly set to its default count as equal.
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Moneys, other.Moneys)
        && System.Object.Equals(HardUsdSpent, other.HardUsdSpent);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Starts at 0 and, for each field, multiplies by 397 and XORs in that field's hash; an
        // unflagged field contributes 0. With only hardUsdSpent set to h, the result is (0*397 ^
        // 0)*397 ^ h, which is h.
        hashcode = (hashcode * 397) ^ ((__isset.moneys) ? (TCollections.GetHashCode(Moneys)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.hardUsdSpent) ? (HardUsdSpent.GetHashCode()) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("Wallet(");
      bool __first = true;
      // Only the first appended field gets no leading comma, tracked by __first.
      if (Moneys != null && __isset.moneys) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Moneys: ");
        TCollections.ToStringAppend(Moneys, __sb);
      }
      if (__isset.hardUsdSpent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HardUsdSpent: ");
        __sb.Append(HardUsdSpent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
namespace NetworkProtocol.Battle
{

  /// <summary>
  /// Carries the player's squad as a list of ints, a message ID and a rival index, and follows the
  /// same flag-driven read and write pattern as Wallet.
  /// </summary>
  [Serializable]
  public class ArenaBattle : TAbstractBase, Thrift.Protocol.TBase
  {
    private List<int> _playerSquad;

    [SerializeField]
    public List<int> PlayerSquad
    {
      get
      {
        return _playerSquad;
      }
      set
      {
        __isset.playerSquad = true;
        this._playerSquad = value;
      }
    }

    private long _arenaRivalsMessageId;

    [SerializeField]
    public long ArenaRivalsMessageId
    {
      get
      {
        return _arenaRivalsMessageId;
      }
      set
      {
        __isset.arenaRivalsMessageId = true;
        this._arenaRivalsMessageId = value;
      }
    }

    private int _rivalIdx;

    [SerializeField]
    public int RivalIdx
    {
      get
      {
        return _rivalIdx;
      }
      set
      {
        __isset.rivalIdx = true;
        this._rivalIdx = value;
      }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerSquad;
      public bool arenaRivalsMessageId;
      public bool rivalIdx;
    }

    public ArenaBattle()
    {
    }

    public ArenaBattle Copy()
    {
      return TSerializer.Copy(this);
    }

    public void Read(TProtocol iprot)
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
                // Replaces any earlier list, and each element is read as a 32-bit integer.
                PlayerSquad = new List<int>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  int _elem5;
                  _elem5 = iprot.ReadI32();
                  PlayerSquad.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              // Accepts only a 64-bit value; any other wire type is skipped and leaves the
              // property unset.
              ArenaRivalsMessageId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RivalIdx = iprot.ReadI32();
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
      TStruct struc = new TStruct("ArenaBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null squad is not written even when its flag is set, so the receiver sees the field as
      // absent.
      if (PlayerSquad != null && __isset.playerSquad) {
        field.Name = "playerSquad";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, PlayerSquad.Count));
          foreach (int _iter6 in PlayerSquad)
          {
            oprot.WriteI32(_iter6);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.arenaRivalsMessageId) {
        field.Name = "arenaRivalsMessageId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ArenaRivalsMessageId);
        oprot.WriteFieldEnd();
      }
      // RivalIdx is written whenever flagged, so an explicit index of 0 is distinguished from an
      // absent one.
      if (__isset.rivalIdx) {
        field.Name = "rivalIdx";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RivalIdx);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as ArenaBattle;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values alone; the Isset flags play no part here.
      return TCollections.Equals(PlayerSquad, other.PlayerSquad)
        && System.Object.Equals(ArenaRivalsMessageId, other.ArenaRivalsMessageId)
        && System.Object.Equals(RivalIdx, other.RivalIdx);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Same 397-multiply-and-XOR scheme as Wallet, applied in field order 1, 2, 3; unset fields
        // add 0.
        hashcode = (hashcode * 397) ^ ((__isset.playerSquad) ? (TCollections.GetHashCode(PlayerSquad)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.arenaRivalsMessageId) ? (ArenaRivalsMessageId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rivalIdx) ? (RivalIdx.GetHashCode()) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("ArenaBattle(");
      bool __first = true;
      if (PlayerSquad != null && __isset.playerSquad) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerSquad: ");
        TCollections.ToStringAppend(PlayerSquad, __sb);
      }
      if (__isset.arenaRivalsMessageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaRivalsMessageId: ");
        __sb.Append(ArenaRivalsMessageId);
      }
      if (__isset.rivalIdx) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RivalIdx: ");
        __sb.Append(RivalIdx);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
