/*
 * Defines the serializable records for two shop kinds (GrandArenaShop and GuildShop), the Shops
 * container that holds eight shops, the ShopItems base that builds a shop's goods, and extension
 * methods for shop refresh timing. Each record property setter also raises a matching flag in its
 * Isset struct. Write, GetHashCode and ToString consult those flags, so a field that was never
 * assigned is left out of the wire form and out of the hash. GetGoods seeds a random generator
 * from the shop's Seed and caches the resulting list until the seed changes. The IShopExtensions
 * methods turn the settings' refreshHours and the stored Timestamp into refresh decisions against
 * a caller-supplied time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Thrift.Unity.Transport;
using Balance;

namespace NetworkProtocol.Shops
{
  /// <summary>
  /// A shop record with four wire fields: seed (ID 1), bought item indexes (ID 2), timestamp (ID 3)
  /// and refresh count (ID 4). Its goods come from the ShopItems base, which reaches these values
  /// through the IShop cast.
  /// </summary>
  [Serializable]
  public class GrandArenaShop : ShopItems, TAbstractBase, TBase, IShop
  {
    private int _seed;
    private List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;

    /// <summary>
    /// Records which properties have been assigned through their setters. It is marked
    /// NonSerialized, so .NET-style serialization of the object does not carry the flags, only the
    /// backing values.
    /// </summary>
    [NonSerialized]
    public Isset __isset;

    public GrandArenaShop()
    {
    }

    /// <summary>
    /// Looked up on every access rather than stored. GetGoods reads places, currencyType and
    /// convertRate from it, and NextRefreshTime reads refreshHours.
    /// </summary>
    public Balance.ShopSettings Settings { get { return B.gameSettings.shops.grandArena; } }
    /// <summary>
    /// Fixed at false, so ShopItems.IsAvailable reports this shop as unavailable no matter what its
    /// fields hold.
    /// </summary>
    public bool isAvailable { get { return false; } }
    public void OnRefreshed()
    {

    }

    [SerializeField]
    public int Seed
    {
      get { return _seed; }
      // The flag is raised even when the assigned value equals the default. Seed = 0 therefore
      // still makes Write emit field 1.
      set
      {
        __isset.seed = true;
        this._seed = value;
      }
    }

    [SerializeField]
    public List<int> BoughtItmes
    {
      get { return _boughtItmes; }
      // Assigning null raises the flag too, but Write and ToString also require a non-null list
      // before they output it.
      set
      {
        __isset.boughtItmes = true;
        this._boughtItmes = value;
      }
    }

    [SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set
      {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    [SerializeField]
    public int RefreshTimes
    {
      get { return _refreshTimes; }
      set
      {
        __isset.refreshTimes = true;
        this._refreshTimes = value;
      }
    }

    public GrandArenaShop Copy()
    {
      return TSerializer.Copy<GrandArenaShop>(this);
    }

    /// <summary>
    /// Reads fields until a Stop marker. Each recognised ID is accepted only with its expected wire
    /// type, and anything else is skipped, so the stream stays aligned on unknown or mistyped
    /// fields. Values go through the setters, so every field read also sets its Isset flag. Fields
    /// missing from the stream keep whatever value and flag they had before the call.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              Seed = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List)
            {
              // A fresh list replaces any previous one, so items are never appended to an old
              // list. If field 2 appears twice, the last occurrence wins.
              BoughtItmes = new List<int>();
              TList list = iprot.ReadListBegin();
              // The element count comes from the list header. A count of zero leaves an empty,
              // non-null list, which Write will still emit.
              for (int i = 0; i < list.Count; ++i)
              {
                int elem = iprot.ReadI32();
                BoughtItmes.Add(elem);
              }
              iprot.ReadListEnd();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64)
            {
              Timestamp = iprot.ReadI64();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              RefreshTimes = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped rather than rejected, so data that carries extra fields
          // still reads.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only the flagged fields, in ID order, followed by a Stop marker that Read's loop needs
    /// in order to end. One TField instance is reused, with its name, type and ID overwritten
    /// before each field.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("GrandArenaShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.seed)
      {
        field.Name = "seed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Seed);
        oprot.WriteFieldEnd();
      }
      if (BoughtItmes != null && __isset.boughtItmes)
      {
        field.Name = "boughtItmes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The list header carries the element type and count so a reader can size its loop. For
        // example, [2, 5] is written as an I32 list of count 2 followed by 2 and 5.
        oprot.WriteListBegin(new TList(TType.I32, BoughtItmes.Count));
        foreach (int elem in BoughtItmes)
        {
          oprot.WriteI32(elem);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp)
      {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshTimes)
      {
        field.Name = "refreshTimes";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshTimes);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all four values whether or not their Isset flags are set, so an unassigned field
    /// counts as its default value. The bought lists are compared through TCollections.Equals.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as GrandArenaShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Seed, other.Seed)
        && TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }

    /// <summary>
    /// Mixes the fields in a fixed order by multiplying by 397 and then XOR-ing, and an unflagged
    /// field contributes 0. The unchecked block lets the multiplication wrap on overflow instead of
    /// throwing.
    /// </summary>
    public override int GetHashCode()
    {
      int hashcode = 0;
      unchecked
      {
        // Worked example with only Seed = 5 flagged: 0*397^5 = 5, then 5*397 = 1985, then 1985*397
        // = 788045, then 788045*397 = 312853865.
        hashcode = (hashcode * 397) ^ (!__isset.seed ? 0 : Seed.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.boughtItmes ? 0 : TCollections.GetHashCode(BoughtItmes));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : Timestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.refreshTimes ? 0 : RefreshTimes.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields. The first flag places a comma before every entry except the
    /// first, so Seed 5 and RefreshTimes 2 print as "GrandArenaShop(Seed: 5, RefreshTimes: 2)".
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("GrandArenaShop(");
      bool first = true;
      if (__isset.seed)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Seed: ");
        sb.Append(Seed);
      }
      if (BoughtItmes != null && __isset.boughtItmes)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("BoughtItmes: ");
        TCollections.ToStringAppend(BoughtItmes, sb);
      }
      if (__isset.timestamp)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Timestamp: ");
        sb.Append(Timestamp);
      }
      if (__isset.refreshTimes)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("RefreshTimes: ");
        sb.Append(RefreshTimes);
      }
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// One flag per wire field, all false on a fresh object until the matching setter runs.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }
  }

  /// <summary>
  /// Has the same four fields, wire IDs and behaviour as GrandArenaShop. Only its struct name and
  /// its settings entry differ.
  /// </summary>
  [Serializable]
  public class GuildShop : ShopItems, TAbstractBase, TBase, IShop
  {
    private int _seed;
    private List<int> _boughtItmes;
    private long _timestamp;
    private int _refreshTimes;

    [NonSerialized]
    public Isset __isset;

    public GuildShop()
    {
    }

    /// <summary>
    /// Reads the guild entry of B.gameSettings.shops, so its goods and refresh hours follow that
    /// entry.
    /// </summary>
    public Balance.ShopSettings Settings { get { return B.gameSettings.shops.guild; } }
    /// <summary>
    /// Fixed at false, in the same way as GrandArenaShop.
    /// </summary>
    public bool isAvailable { get { return false; } }
    public void OnRefreshed()
    {

    }

    [SerializeField]
    public int Seed
    {
      get { return _seed; }
      set
      {
        __isset.seed = true;
        this._seed = value;
      }
    }

    [SerializeField]
    public List<int> BoughtItmes
    {
      get { return _boughtItmes; }
      set
      {
        __isset.boughtItmes = true;
        this._boughtItmes = value;
      }
    }

    [SerializeField]
    public long Timestamp
    {
      get { return _timestamp; }
      set
      {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    [SerializeField]
    public int RefreshTimes
    {
      get { return _refreshTimes; }
      set
      {
        __isset.refreshTimes = true;
        this._refreshTimes = value;
      }
    }

    public GuildShop Copy()
    {
      return TSerializer.Copy<GuildShop>(this);
    }

    /// <summary>
    /// Field IDs 1 to 4 must keep the same wire types as GrandArenaShop, because the two records
    /// are read and written the same way.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              Seed = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List)
            {
              // Replaces any earlier list, so a repeated field 2 keeps only its last contents.
              BoughtItmes = new List<int>();
              TList list = iprot.ReadListBegin();
              for (int i = 0; i < list.Count; ++i)
              {
                int elem = iprot.ReadI32();
                BoughtItmes.Add(elem);
              }
              iprot.ReadListEnd();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64)
            {
              Timestamp = iprot.ReadI64();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              RefreshTimes = iprot.ReadI32();
            }
            else
            {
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
    /// Omits unflagged fields, and omits a null bought list even when it is flagged.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("GuildShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.seed)
      {
        field.Name = "seed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Seed);
        oprot.WriteFieldEnd();
      }
      if (BoughtItmes != null && __isset.boughtItmes)
      {
        field.Name = "boughtItmes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.I32, BoughtItmes.Count));
        foreach (int elem in BoughtItmes)
        {
          oprot.WriteI32(elem);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp)
      {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshTimes)
      {
        field.Name = "refreshTimes";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshTimes);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as GuildShop;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only, with the Isset flags ignored.
      return System.Object.Equals(Seed, other.Seed)
        && TCollections.Equals(BoughtItmes, other.BoughtItmes)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RefreshTimes, other.RefreshTimes);
    }

    /// <summary>
    /// Unflagged fields add 0, so the result depends on which setters have run as well as on the
    /// values.
    /// </summary>
    public override int GetHashCode()
    {
      int hashcode = 0;
      unchecked
      {
        hashcode = (hashcode * 397) ^ (!__isset.seed ? 0 : Seed.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.boughtItmes ? 0 : TCollections.GetHashCode(BoughtItmes));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : Timestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.refreshTimes ? 0 : RefreshTimes.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Uses the same comma scheme as GrandArenaShop.ToString, under the name GuildShop.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("GuildShop(");
      bool first = true;
      if (__isset.seed)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Seed: ");
        sb.Append(Seed);
      }
      if (BoughtItmes != null && __isset.boughtItmes)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("BoughtItmes: ");
        TCollections.ToStringAppend(BoughtItmes, sb);
      }
      if (__isset.timestamp)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Timestamp: ");
        sb.Append(Timestamp);
      }
      if (__isset.refreshTimes)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("RefreshTimes: ");
        sb.Append(RefreshTimes);
      }
      sb.Append(")");
      return sb.ToString();
    }

    [Serializable]
    public struct Isset
    {
      public bool seed;
      public bool boughtItmes;
      public bool timestamp;
      public bool refreshTimes;
    }
  }

  /// <summary>
  /// A container with one nested struct field per shop kind, IDs 1 to 8. Each shop serialises
  /// through its own Read and Write.
  /// </summary>
  [Serializable]
  public class Shops : TAbstractBase, TBase
  {
    private CommonShop _common;
    private GoblinShop _goblin;
    private GodFatherShop _godfather;
    private ArenaShop _arena;
    private GrandArenaShop _grandArena;
    private CrusadeShop _crusade;
    private SoulShop _soul;
    private GuildShop _guild;

    [NonSerialized]
    public Isset __isset;

    public Shops()
    {
    }

    /// <summary>
    /// Yields only Common, Arena and Crusade, in that order. The other five shops are not reached
    /// through this sequence.
    /// </summary>
    public IEnumerable<IShop> shops
    {
      get { yield return Common; yield return Arena; yield return Crusade; }
    }

    /// <summary>
    /// Passes the environment to each shop yielded by shops, so only those three receive it.
    /// GetGoods reads env.Profile, so a shop left out here has no environment for generation.
    /// </summary>
    public void SetLocalServicesEnvironment(ILocalServicesEnvironment env)
    {
      // Each yielded shop is cast to ShopItems, so every shop in the sequence must derive from
      // that base.
      foreach (var s in shops)
        ((ShopItems)s).SetLocalServicesEnvironment(env);
    }

    [SerializeField]
    public CommonShop Common
    {
      get { return _common; }
      set
      {
        __isset.common = true;
        this._common = value;
      }
    }

    [SerializeField]
    public GoblinShop Goblin
    {
      get { return _goblin; }
      set
      {
        __isset.goblin = true;
        this._goblin = value;
      }
    }

    [SerializeField]
    public GodFatherShop Godfather
    {
      get { return _godfather; }
      set
      {
        __isset.godfather = true;
        this._godfather = value;
      }
    }

    [SerializeField]
    public ArenaShop Arena
    {
      get { return _arena; }
      set
      {
        __isset.arena = true;
        this._arena = value;
      }
    }

    [SerializeField]
    public GrandArenaShop GrandArena
    {
      get { return _grandArena; }
      set
      {
        __isset.grandArena = true;
        this._grandArena = value;
      }
    }

    [SerializeField]
    public CrusadeShop Crusade
    {
      get { return _crusade; }
      set
      {
        __isset.crusade = true;
        this._crusade = value;
      }
    }

    [SerializeField]
    public SoulShop Soul
    {
      get { return _soul; }
      set
      {
        __isset.soul = true;
        this._soul = value;
      }
    }

    [SerializeField]
    public GuildShop Guild
    {
      get { return _guild; }
      set
      {
        __isset.guild = true;
        this._guild = value;
      }
    }

    public Shops Copy()
    {
      return TSerializer.Copy<Shops>(this);
    }

    /// <summary>
    /// For each recognised struct field, a new shop object is built, assigned through the setter so
    /// its flag is raised, and then filled by that shop's own Read. A field with the wrong wire
    /// type is skipped, and the property keeps its earlier value.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              // The object is assigned before Read fills it. Any state that ShopItems held on a
              // previous Common, such as a cached goods list or an environment, does not carry
              // over.
              Common = new CommonShop();
              Common.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct)
            {
              Goblin = new GoblinShop();
              Goblin.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct)
            {
              Godfather = new GodFatherShop();
              Godfather.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct)
            {
              Arena = new ArenaShop();
              Arena.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct)
            {
              GrandArena = new GrandArenaShop();
              GrandArena.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct)
            {
              Crusade = new CrusadeShop();
              Crusade.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct)
            {
              Soul = new SoulShop();
              Soul.Read(iprot);
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct)
            {
              Guild = new GuildShop();
              Guild.Read(iprot);
            }
            else
            {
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
    /// Writes each shop as a nested struct only when it is both non-null and flagged, then ends
    /// with the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("Shops");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Common != null && __isset.common)
      {
        field.Name = "common";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Common.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Goblin != null && __isset.goblin)
      {
        field.Name = "goblin";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Goblin.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Godfather != null && __isset.godfather)
      {
        field.Name = "godfather";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Godfather.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Arena != null && __isset.arena)
      {
        field.Name = "arena";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Arena.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GrandArena != null && __isset.grandArena)
      {
        field.Name = "grandArena";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        GrandArena.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Crusade != null && __isset.crusade)
      {
        field.Name = "crusade";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Crusade.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Soul != null && __isset.soul)
      {
        field.Name = "soul";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Soul.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Guild != null && __isset.guild)
      {
        field.Name = "guild";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Guild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the eight shops through each shop's own Equals, and two null shops count as equal.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as Shops;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Common, other.Common)
        && System.Object.Equals(Goblin, other.Goblin)
        && System.Object.Equals(Godfather, other.Godfather)
        && System.Object.Equals(Arena, other.Arena)
        && System.Object.Equals(GrandArena, other.GrandArena)
        && System.Object.Equals(Crusade, other.Crusade)
        && System.Object.Equals(Soul, other.Soul)
        && System.Object.Equals(Guild, other.Guild);
    }

    /// <summary>
    /// An unflagged or null shop adds 0. Otherwise the shop's own hash is folded in with the same
    /// multiply-by-397 and XOR scheme, in field order.
    /// </summary>
    public override int GetHashCode()
    {
      int hashcode = 0;
      unchecked
      {
        hashcode = (hashcode * 397) ^ (!__isset.common ? 0 : (Common != null ? Common.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.goblin ? 0 : (Goblin != null ? Goblin.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.godfather ? 0 : (Godfather != null ? Godfather.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.arena ? 0 : (Arena != null ? Arena.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.grandArena ? 0 : (GrandArena != null ? GrandArena.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.crusade ? 0 : (Crusade != null ? Crusade.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.soul ? 0 : (Soul != null ? Soul.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.guild ? 0 : (Guild != null ? Guild.GetHashCode() : 0));
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only non-null, flagged shops, each rendered through its own ToString.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("Shops(");
      bool first = true;
      if (Common != null && __isset.common)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Common: ");
        sb.Append(Common == null ? "<null>" : Common.ToString());
      }
      if (Goblin != null && __isset.goblin)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Goblin: ");
        sb.Append(Goblin == null ? "<null>" : Goblin.ToString());
      }
      if (Godfather != null && __isset.godfather)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Godfather: ");
        sb.Append(Godfather == null ? "<null>" : Godfather.ToString());
      }
      if (Arena != null && __isset.arena)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Arena: ");
        sb.Append(Arena == null ? "<null>" : Arena.ToString());
      }
      if (GrandArena != null && __isset.grandArena)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("GrandArena: ");
        sb.Append(GrandArena == null ? "<null>" : GrandArena.ToString());
      }
      if (Crusade != null && __isset.crusade)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Crusade: ");
        sb.Append(Crusade == null ? "<null>" : Crusade.ToString());
      }
      if (Soul != null && __isset.soul)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Soul: ");
        sb.Append(Soul == null ? "<null>" : Soul.ToString());
      }
      if (Guild != null && __isset.guild)
      {
        if (!first) { sb.Append(", "); }
        first = false;
        sb.Append("Guild: ");
        sb.Append(Guild == null ? "<null>" : Guild.ToString());
      }
      sb.Append(")");
      return sb.ToString();
    }

    /// <summary>
    /// One flag per shop field, set only by the property setters, including those called from Read.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool common;
      public bool goblin;
      public bool godfather;
      public bool arena;
      public bool grandArena;
      public bool crusade;
      public bool soul;
      public bool guild;
    }
  }

  /// <summary>
  /// Base for shops that builds the on-screen goods from the shop's own record. The derived class
  /// must also implement IShop, because every member here reaches Seed, Settings and BoughtItmes
  /// through iShop.
  /// </summary>
  public class ShopItems
  {
    /// <summary>
    /// currentSeed and currentItems together form the cache key and the cached value for GetGoods.
    /// </summary>
    int currentSeed;
    List<Balance.StoreItemInstance> currentItems;

    /// <summary>
    /// Returns the cached list while currentItems exists and the shop's Seed still equals
    /// currentSeed. Otherwise it rebuilds the list from scratch. Purchased flags are therefore
    /// refreshed only when the seed changes, and later edits to BoughtItmes under the same seed
    /// leave the cached list unchanged. The environment must already be set, because generation
    /// reads env.Profile.
    /// </summary>
    public List<Balance.StoreItemInstance> GetGoods()
    {
      var shop = this.iShop;
      if (currentItems != null && shop.Seed == currentSeed)
      {
        return currentItems;
      }
      // The seed is recorded before generation starts, so Changed turns false as soon as the
      // rebuild begins.
      currentSeed = shop.Seed;

      var list = new List<Balance.StoreItemInstance>();
      // Seeding System.Random with Seed makes the draws repeatable. The same seed, settings and
      // profile produce the same goods in the same order.
      var rnd = new System.Random(shop.Seed);
      for (int i = 0; i < shop.Settings.places.Length; i++)
      {
        // Each place in Settings.places gets its own generator that asks for one item, and all of
        // them share the same Random. The places must stay in this order, because a place's result
        // depends on the draws consumed by the places before it.
        var ig = new ItemGenerator(rnd, Balance.ItemProbabilityTableProxy.Create(shop.Settings.places[i], env.Profile), 1);
        var gen = ig.GenerateItems();
        // A place that yields nothing is logged and dropped, so the list can hold fewer entries
        // than there are places.
        if (gen.Count > 0)
        {
          var goods = gen[0];
          var itemInstance = goods;
          // The price is convertRate × goldPrice × amount, truncated to long. For example, 0.5 ×
          // 30 × 3 = 45, and a product of 44.9 becomes 44.
          itemInstance.price = new Currency()
          {
            Type = iShop.Settings.currencyType,
            Free = (long)(iShop.Settings.convertRate * goods.item.item.goldPrice * goods.item.amount),
          };
          // The purchased flag is keyed by place index i, not by position in the list. If place 1
          // fails to generate, the item from place 2 sits at list position 1 but still checks for
          // index 2.
          if (shop.BoughtItmes != null)
          {
            // If BoughtItmes is null, this step is skipped and the purchased flag keeps whatever
            // value the generated item carried.
            goods.purchased = shop.BoughtItmes.FindIndex(x => x == i) != -1;
          }
          list.Add(goods);
        }
        else
        {
          LogModule<LogModuleConfigs.Global>.e("Failed generation");
        }
      }

      // SetPrices gets the same Random after all generation is done, so any values drawn there
      // also repeat for a given seed. The values change if the number of draws made during
      // generation changes.
      SetPrices(list, rnd);

      currentItems = list;
      return currentItems;
    }

    /// <summary>
    /// True whenever the shop's Seed differs from the seed of the last rebuild. Before the first
    /// GetGoods call, currentSeed is 0, so this is true unless Seed is 0.
    /// </summary>
    public bool Changed { get { return currentSeed != (this as IShop).Seed; } }

    ILocalServicesEnvironment env;
    /// <summary>
    /// Stores the environment that GetGoods later reads Profile from.
    /// Shops.SetLocalServicesEnvironment passes it on for the shops it enumerates.
    /// </summary>
    public void SetLocalServicesEnvironment(ILocalServicesEnvironment env)
    {
      this.env = env;
    }

    /// <summary>
    /// Returns null when the runtime type does not implement IShop, so every member that uses it
    /// requires the derived shop to implement that interface.
    /// </summary>
    public IShop iShop { get { return this as IShop; } }

    /// <summary>
    /// Hook for derived shops, called once per rebuild after the items and their base prices are
    /// set. The base version changes nothing.
    /// </summary>
    protected virtual void SetPrices(List<Balance.StoreItemInstance> items, System.Random rnd)
    {

    }

    public bool IsAvailable
    {
      get { return iShop.isAvailable; }
    }
  }

  /// <summary>
  /// Timing helpers that work from a time the caller supplies, not from the local clock.
  /// </summary>
  public static class IShopExtensions
  {
    /// <summary>
    /// The gap until the next refresh hour. With refresh hours {4, 12, 20} and a time of 13:30, the
    /// result is 6 hours 30 minutes.
    /// </summary>
    public static System.TimeSpan TimeUntilNextRefill(this IShop shop, DateTime trustedTime)
    {
      return NextRefreshTime(shop, trustedTime) - trustedTime;
    }

    /// <summary>
    /// Picks the first entry in refreshHours that is strictly greater than the current hour,
    /// checking the entries in stored order. The result is the next refresh only when the hours are
    /// listed in ascending order.
    /// </summary>
    public static DateTime NextRefreshTime(this IShop shop, DateTime trustedTime)
    {
      int refreshHour = 0;
      bool found = false;
      foreach (int hour in shop.Settings.refreshHours)
      {
        // The comparison is strict and ignores minutes, so at 12:00 or 12:59 an entry of 12 is
        // passed over and 20 is chosen.
        if (hour > trustedTime.Hour)
        {
          refreshHour = hour;
          found = true;
          break;
        }
      }
      // No later hour today, so the first listed hour on the following day is used: at 21:10 with
      // {4, 12, 20}, the result is 04:00 tomorrow. refreshHours must hold at least one entry, or
      // the [0] index throws.
      if (!found)
      {
        refreshHour = shop.Settings.refreshHours[0];
        // The result is built from the date and the hour only, so minutes and seconds are zero.
        // Adding one day handles month and year rollover through DateTime arithmetic.
        return (new DateTime(trustedTime.Year, trustedTime.Month, trustedTime.Day, refreshHour, 0, 0)) + TimeSpan.FromDays(1);
      }
      return new DateTime(trustedTime.Year, trustedTime.Month, trustedTime.Day, refreshHour, 0, 0);
    }

    /// <summary>
    /// True when the stored Timestamp is strictly below the trusted time converted by
    /// ToUnixTimestamp, so Timestamp must be stored in the same units as that conversion. A shop
    /// whose Timestamp was never set holds 0 and yields true for any time whose converted value is
    /// above 0.
    /// </summary>
    public static bool ShouldRefresh(this IShop shop, DateTime trustedTime)
    {
      return shop.Timestamp < trustedTime.ToUnixTimestamp();
    }
  }
}
