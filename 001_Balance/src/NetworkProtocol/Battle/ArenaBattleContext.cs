/*
 * Holds the random seed, both decks and the attacker's and defender's public info for an arena
 * battle, and moves them to and from the Thrift wire format. Each property setter raises its flag
 * in __isset. Write, GetHashCode and ToString check those flags, so only assigned members are
 * emitted, hashed or printed, and struct members must also be non-null. Read walks the fields by
 * ID until the stop marker and assigns through the setters, so the flags end up matching what
 * arrived. Equals compares the five values directly and ignores the flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using NetworkProtocol.Cards;
namespace NetworkProtocol.Battle
{
  /// <summary>
  /// アリーナ戦闘開始時のコンテキスト。
  /// 乱数シードと両方のDeckが手元にあれば決定論的に戦闘を実行することができる
  /// </summary>
  [Serializable]
  public class ArenaBattleContext : TAbstractBase, TBase
  {
    private int _randomSeed;
    private global::NetworkProtocol.Cards.Deck _playerDeck;
    private global::NetworkProtocol.Cards.Deck _enemyDeck;
    private PublicPlayerInfo _attacker;
    private PublicPlayerInfo _defender;
    /// <summary>
    /// Marked NonSerialized, so .NET binary serialization leaves these flags out and a deserialized
    /// instance starts with all of them false until setters run.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    /// <summary>
    /// One flag per member; in this class a flag is raised only by the matching property setter and
    /// is never cleared.
    /// </summary>
    [Serializable]
    public struct Isset 
    {
      /// <summary>
      /// The seed needs this flag because an int cannot be null: the flag is the only way Write can
      /// tell an assigned 0 from an untouched default.
      /// </summary>
      public bool randomSeed;
      public bool playerDeck;
      public bool enemyDeck;
      public bool attacker;
      public bool defender;
    }

    [UnityEngine.SerializeField]
    public int RandomSeed 
    {
      get 
      {
        return _randomSeed;
      }
      // Any assignment, even 0, marks the seed as present so Write emits it.
      set 
      {
        __isset.randomSeed = true;
        this._randomSeed = value;
      }
    }

    [UnityEngine.SerializeField]
    public global::NetworkProtocol.Cards.Deck PlayerDeck 
    {
      get 
      {
        return _playerDeck;
      }
      set 
      {
        __isset.playerDeck = true;
        this._playerDeck = value;
      }
    }

    [UnityEngine.SerializeField]
    public global::NetworkProtocol.Cards.Deck EnemyDeck 
    {
      get 
      {
        return _enemyDeck;
      }
      set 
      {
        __isset.enemyDeck = true;
        this._enemyDeck = value;
      }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Attacker 
    {
      get 
      {
        return _attacker;
      }
      set 
      {
        __isset.attacker = true;
        this._attacker = value;
      }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Defender 
    {
      get 
      {
        return _defender;
      }
      set 
      {
        __isset.defender = true;
        this._defender = value;
      }
    }

    /// <summary>
    /// 値をコピーして、新しい参照型のインスタンスを生成する
    /// </summary>
    public ArenaBattleContext Copy()
    {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Does not reset the instance first: a member absent from the input keeps its current value
    /// and flag.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reading continues until the stop marker, so the order of fields in the input does not
        // matter.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // IDs 1 to 5 must match the IDs used by Write. An unknown ID, or a known ID with the wrong
        // type, is skipped rather than failing, so inputs carrying extra fields still parse.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              RandomSeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The new Deck is assigned through the setter first, which raises the flag, and is
              // then filled in place from the stream.
              PlayerDeck = new global::NetworkProtocol.Cards.Deck();
              PlayerDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EnemyDeck = new global::NetworkProtocol.Cards.Deck();
              EnemyDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Attacker = new PublicPlayerInfo();
              Attacker.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Defender = new PublicPlayerInfo();
              Defender.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for skipped fields too, which keeps the protocol's begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ArenaBattleContext");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The seed is written whenever its flag is set, with no null test since it is a value type;
      // a never-assigned seed is omitted and reads back as 0.
      if (__isset.randomSeed) {
        field.Name = "randomSeed";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RandomSeed);
        oprot.WriteFieldEnd();
      }
      // Struct members need both a non-null value and a raised flag; assigning null still raises
      // the flag but writes nothing.
      if (PlayerDeck != null && __isset.playerDeck) {
        field.Name = "playerDeck";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EnemyDeck != null && __isset.enemyDeck) {
        field.Name = "enemyDeck";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EnemyDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Attacker != null && __isset.attacker) {
        field.Name = "attacker";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Attacker.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Defender != null && __isset.defender) {
        field.Name = "defender";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Defender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Read's loop ends when it meets this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares values only and ignores __isset, so an untouched seed and one explicitly set to 0
    /// are equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ArenaBattleContext;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RandomSeed, other.RandomSeed)
        && System.Object.Equals(PlayerDeck, other.PlayerDeck)
        && System.Object.Equals(EnemyDeck, other.EnemyDeck)
        && System.Object.Equals(Attacker, other.Attacker)
        && System.Object.Equals(Defender, other.Defender);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next member, using zero
        // for an unset or null one. With only RandomSeed 5 set, the value is 5 after this line and
        // 5*397=1985 after the next. unchecked lets the repeated multiplication wrap instead of
        // throwing.
        hashcode = (hashcode * 397) ^ (__isset.randomSeed ? RandomSeed.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.playerDeck && PlayerDeck != null) ? PlayerDeck.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.enemyDeck && EnemyDeck != null) ? EnemyDeck.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.attacker && Attacker != null) ? Attacker.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.defender && Defender != null) ? Defender.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ArenaBattleContext(");
      bool __first = true;
      // __first suppresses the separator before the first printed member; with only RandomSeed 7
      // and Defender set, the result reads ArenaBattleContext(RandomSeed: 7, Defender: ...).
      if (__isset.randomSeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomSeed: ");
        __sb.Append(RandomSeed);
      }
      if(PlayerDeck != null && __isset.playerDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerDeck: ");
        __sb.Append(PlayerDeck== null ? "<null>" : PlayerDeck.ToString());
      }
      if(EnemyDeck != null && __isset.enemyDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnemyDeck: ");
        __sb.Append(EnemyDeck== null ? "<null>" : EnemyDeck.ToString());
      }
      if(Attacker != null && __isset.attacker) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Attacker: ");
        __sb.Append(Attacker== null ? "<null>" : Attacker.ToString());
      }
      if(Defender != null && __isset.defender) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Defender: ");
        __sb.Append(Defender== null ? "<null>" : Defender.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
