/*
 * Describes one arena battle result: the opponent's UUID string, an integer place, a battle replay
 * struct and a win flag, as Thrift fields 1 to 4. Setters raise per-field flags in __isset. Write
 * and ToString include the string and the replay only when they are flagged and non-null, and the
 * place and the win flag whenever they are flagged. Read walks the incoming fields until Stop,
 * assigning through the setters and skipping unknown IDs or unexpected wire types. Equals compares
 * all four values without regard to the flags, while GetHashCode folds in only the flagged ones.
 */
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages {
  [global::System.Serializable]
  public class PerformedArenaBattleServerMessage : TAbstractBase, TBase {
    private string _opponentUuid;
    private int _opponentPlace;
    private global::NetworkProtocol.Battle.BattleReplay _battleReplay;
    private bool _win;

    [global::System.NonSerialized]
    public Isset __isset;
    [global::System.Serializable]
    public struct Isset {
      public bool opponentUuid;
      public bool opponentPlace;
      public bool battleReplay;
      public bool win;
    }

    [global::UnityEngine.SerializeField]
    public string OpponentUuid {
      get {
        return _opponentUuid;
      }
      set {
        // Null is accepted and still raises the flag, but Write leaves a null UUID out.
        __isset.opponentUuid = true;
        this._opponentUuid = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public int OpponentPlace {
      get {
        return _opponentPlace;
      }
      set {
        __isset.opponentPlace = true;
        this._opponentPlace = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public global::NetworkProtocol.Battle.BattleReplay BattleReplay {
      get {
        return _battleReplay;
      }
      set {
        __isset.battleReplay = true;
        this._battleReplay = value;
      }
    }

    [global::UnityEngine.SerializeField]
    public bool Win {
      get {
        return _win;
      }
      set {
        __isset.win = true;
        this._win = value;
      }
    }


    /// <summary>
    /// Returns a deep copy of this object.
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public PerformedArenaBattleServerMessage Copy() {
      return global::Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              OpponentUuid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OpponentPlace = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new BattleReplay is built and filled from the stream, so any replay held before
              // is replaced rather than merged.
              BattleReplay = new global::NetworkProtocol.Battle.BattleReplay();
              BattleReplay.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // A win field sent with any other type is skipped, leaving Win and its flag as they
            // were.
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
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
      TStruct struc = new TStruct("PerformedArenaBattleServerMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (OpponentUuid != null && __isset.opponentUuid) {
        field.Name = "opponentUuid";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OpponentUuid);
        oprot.WriteFieldEnd();
      }
      // OpponentPlace is an int, so a flagged value of 0, or a negative one, is written like any
      // other.
      if (__isset.opponentPlace) {
        field.Name = "opponentPlace";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentPlace);
        oprot.WriteFieldEnd();
      }
      if (BattleReplay != null && __isset.battleReplay) {
        field.Name = "battleReplay";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        BattleReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A flagged Win of false is still written, so the reader receives an explicit false rather
      // than an absent field.
      if (__isset.win) {
        field.Name = "win";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PerformedArenaBattleServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For the UUID, Object.Equals compares the two strings by content, and null equals only
      // null.
      return global::System.Object.Equals(OpponentUuid, other.OpponentUuid)
        && global::System.Object.Equals(OpponentPlace, other.OpponentPlace)
        && global::System.Object.Equals(BattleReplay, other.BattleReplay)
        && global::System.Object.Equals(Win, other.Win);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // If only Win is set, to true, the result is 1: the three earlier steps each give 0 * 397
        // ^ 0 = 0, and true hashes to 1.
        hashcode = (hashcode * 397) ^ (__isset.opponentUuid ? (OpponentUuid == null ? 0 : OpponentUuid.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.opponentPlace ? OpponentPlace.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.battleReplay ? (BattleReplay == null ? 0 : BattleReplay.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.win ? Win.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new global::System.Text.StringBuilder("PerformedArenaBattleServerMessage(");
      bool __first = true;
      if (OpponentUuid != null && __isset.opponentUuid) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentUuid: ");
        __sb.Append(OpponentUuid);
      }
      if (__isset.opponentPlace) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentPlace: ");
        __sb.Append(OpponentPlace);
      }
      if (BattleReplay != null && __isset.battleReplay) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BattleReplay: ");
        __sb.Append(BattleReplay== null ? "<null>" : BattleReplay.ToString());
      }
      if (__isset.win) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Win: ");
        __sb.Append(Win);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
