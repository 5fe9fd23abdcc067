/*
 * Carries one statistics record as a Thrift struct: a kind code, an action string, string
 * parameters, wallet and currency structs, several integer levels and counts, and a profile
 * statistics struct. Every setter raises its __isset flag. Write emits flagged fields in ID order
 * 1 through 10 and skips flagged reference fields that are null. Read decodes by field ID through
 * the same setters. Nested structs use their own Read and Write, and the parameter map uses an
 * inline loop. Equals compares values, while GetHashCode and ToString fold in only flagged fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages
{
  [Serializable]
  public partial class StatisticsServerMessage : TAbstractBase, TBase
  {
    private StatisticsMessageType _type;
    private string _action;
    /// <summary>
    /// String-to-string parameters, sent on the wire as field 3, a Thrift map of string keys to
    /// string values.
    /// </summary>
    private Dictionary<string, string> _params;
    private Wallet _wallet;
    private Currency _currency;
    private int _teamLevel;
    private int _maxLevel;
    private int _numHeroes;
    private int _vipLevel;
    private Profiles.ProfileStatistics _profileStatistics;

    /// <summary>
    /// Assigning Type, even to Earn (0), flags it so Write sends it. A Type never assigned also
    /// reads as Earn locally, but it is left out of the wire form.
    /// </summary>
    [UnityEngine.SerializeField]
    public StatisticsMessageType Type
    {
      get { return _type; }
      set { __isset.@type = true; _type = value; }
    }

    [UnityEngine.SerializeField]
    public string Action
    {
      get { return _action; }
      set { __isset.action = true; _action = value; }
    }

    [UnityEngine.SerializeField]
    public Dictionary<string, string> Params
    {
      get { return _params; }
      set { __isset.@params = true; _params = value; }
    }

    [UnityEngine.SerializeField]
    public Wallet Wallet
    {
      get { return _wallet; }
      set { __isset.wallet = true; _wallet = value; }
    }

    [UnityEngine.SerializeField]
    public Currency Currency
    {
      get { return _currency; }
      set { __isset.currency = true; _currency = value; }
    }

    [UnityEngine.SerializeField]
    public int TeamLevel
    {
      get { return _teamLevel; }
      set { __isset.teamLevel = true; _teamLevel = value; }
    }

    [UnityEngine.SerializeField]
    public int MaxLevel
    {
      get { return _maxLevel; }
      set { __isset.maxLevel = true; _maxLevel = value; }
    }

    [UnityEngine.SerializeField]
    public int NumHeroes
    {
      get { return _numHeroes; }
      set { __isset.numHeroes = true; _numHeroes = value; }
    }

    [UnityEngine.SerializeField]
    public int VipLevel
    {
      get { return _vipLevel; }
      set { __isset.vipLevel = true; _vipLevel = value; }
    }

    [UnityEngine.SerializeField]
    public Profiles.ProfileStatistics ProfileStatistics
    {
      get { return _profileStatistics; }
      set { __isset.profileStatistics = true; _profileStatistics = value; }
    }


    /// <summary>
    /// Read only ever sets these flags. Reusing an instance for a second Read therefore leaves
    /// earlier fields flagged, still holding their old values, wherever the new stream omits them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      /// <summary>
      /// The verbatim @ names let the flags mirror the property names; params is a C# keyword.
      /// </summary>
      public bool @type;
      public bool action;
      public bool @params;
      public bool wallet;
      public bool currency;
      public bool teamLevel;
      public bool maxLevel;
      public bool numHeroes;
      public bool vipLevel;
      public bool profileStatistics;
    }

    public StatisticsServerMessage() {
    }

    public StatisticsServerMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<StatisticsServerMessage>(this);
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
            if (field.Type == TType.I32) {
              // The cast accepts any integer, so an unknown kind code from a peer is stored
              // unchanged rather than rejected.
              Type = (StatisticsMessageType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Action = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any previous Params before entries arrive, so the
                // result holds only this stream's entries.
                Params = new Dictionary<string, string>();
                TMap _map45 = iprot.ReadMapBegin();
                // The loop trusts the count from ReadMapBegin; for example, a count of 2 reads
                // four strings, key then value twice.
                for( int _i45 = 0; _i45 < _map45.Count; ++_i45)
                {
                  string _key45;
                  string _val45;
                  _key45 = iprot.ReadString();
                  _val45 = iprot.ReadString();
                  // Indexer assignment means a duplicate key keeps its last value instead of
                  // throwing, as Add would.
                  Params[_key45] = _val45;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Wallet, Currency and ProfileStatistics each get a fresh instance, then hand
              // decoding to that type's Read on the same protocol.
              Wallet = new Wallet();
              Wallet.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Currency = new Currency();
              Currency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              TeamLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              MaxLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              NumHeroes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              ProfileStatistics = new Profiles.ProfileStatistics();
              ProfileStatistics.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so a sender with extra fields does not break
          // decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StatisticsServerMessage");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and each block resets Name, Type and ID before writing.
      TField field = new TField();
      if (__isset.@type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // A reference field needs both a non-null value and its flag. Setting Action to null flags
      // it but writes nothing.
      if (Action != null && __isset.action) {
        field.Name = "action";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Action);
        oprot.WriteFieldEnd();
      }
      if (Params != null && __isset.@params) {
        field.Name = "params";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The map header states the entry count up front, so Params must not change while it is
          // written. Enumerating a Dictionary that is modified mid-loop throws.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Params.Count));
          // Each key is written and then its value looked up by that key, matching the
          // key-then-value order Read expects.
          foreach (string _iter46 in Params.Keys)
          {
            oprot.WriteString(_iter46);
            oprot.WriteString(Params[_iter46]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Wallet != null && __isset.wallet) {
        field.Name = "wallet";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Wallet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Currency != null && __isset.currency) {
        field.Name = "currency";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamLevel) {
        field.Name = "teamLevel";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxLevel) {
        field.Name = "maxLevel";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.numHeroes) {
        field.Name = "numHeroes";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NumHeroes);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (ProfileStatistics != null && __isset.profileStatistics) {
        field.Name = "profileStatistics";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        ProfileStatistics.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as StatisticsServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Params is compared through the Thrift helper TCollections.Equals. The other members use
      // static Object.Equals, which tolerates null on either side. Flags are not compared, so an
      // unset TeamLevel equals a TeamLevel set to 0.
      return System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Action, other.Action)
        && TCollections.Equals(Params, other.Params)
        && System.Object.Equals(Wallet, other.Wallet)
        && System.Object.Equals(Currency, other.Currency)
        && System.Object.Equals(TeamLevel, other.TeamLevel)
        && System.Object.Equals(MaxLevel, other.MaxLevel)
        && System.Object.Equals(NumHeroes, other.NumHeroes)
        && System.Object.Equals(VipLevel, other.VipLevel)
        && System.Object.Equals(ProfileStatistics, other.ProfileStatistics);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Ten fields are folded in ID order as hash = hash*397 ^ part, with unset or null fields
        // adding 0. For example, with only TeamLevel = 5 set, the hash stays 0 for the first five
        // steps, is 5 after the sixth and 1985 after the seventh, and keeps wrapping on overflow
        // under unchecked.
        hashcode = (hashcode * 397) ^ ((__isset.@type) ? Type.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.action && Action != null) ? Action.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.@params && Params != null) ? TCollections.GetHashCode(Params) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.wallet && Wallet != null) ? Wallet.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currency && Currency != null) ? Currency.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.teamLevel) ? TeamLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.maxLevel) ? MaxLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.numHeroes) ? NumHeroes.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.vipLevel) ? VipLevel.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.profileStatistics && ProfileStatistics != null) ? ProfileStatistics.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("StatisticsServerMessage(");
      bool __first = true;
      // __first drops the separator before the first printed field. With Type = Win and VipLevel =
      // 3 set, the output reads "StatisticsServerMessage(Type: Win, VipLevel: 3)".
      if (__isset.@type) { __sb.Append(__first ? "" : ", ").Append("Type: "); __sb.Append(Type); __first = false; }
      if (Action != null && __isset.action) { __sb.Append(__first ? "" : ", ").Append("Action: "); __sb.Append(Action); __first = false; }
      // Params is written into the same builder by the Thrift helper TCollections.ToStringAppend
      // rather than through Append.
      if (Params != null && __isset.@params) { __sb.Append(__first ? "" : ", ").Append("Params: "); TCollections.ToStringAppend(Params, __sb); __first = false; }
      if (Wallet != null && __isset.wallet) { __sb.Append(__first ? "" : ", ").Append("Wallet: "); __sb.Append(Wallet); __first = false; }
      if (Currency != null && __isset.currency) { __sb.Append(__first ? "" : ", ").Append("Currency: "); __sb.Append(Currency); __first = false; }
      if (__isset.teamLevel) { __sb.Append(__first ? "" : ", ").Append("TeamLevel: "); __sb.Append(TeamLevel); __first = false; }
      if (__isset.maxLevel) { __sb.Append(__first ? "" : ", ").Append("MaxLevel: "); __sb.Append(MaxLevel); __first = false; }
      if (__isset.numHeroes) { __sb.Append(__first ? "" : ", ").Append("NumHeroes: "); __sb.Append(NumHeroes); __first = false; }
      if (__isset.vipLevel) { __sb.Append(__first ? "" : ", ").Append("VipLevel: "); __sb.Append(VipLevel); __first = false; }
      if (ProfileStatistics != null && __isset.profileStatistics) { __sb.Append(__first ? "" : ", ").Append("ProfileStatistics: "); __sb.Append(ProfileStatistics); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
