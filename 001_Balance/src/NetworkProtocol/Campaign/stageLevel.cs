/*
 * Holds progress data for one stage level (stars, attempts, availability, a level reference and
 * reset attempts) as a Thrift struct that can be read from and written to any TProtocol. Each
 * property setter also raises a matching flag in __isset. Those flags decide which fields Write
 * emits, which ToString prints and which feed GetHashCode. Read assigns through the setters, so
 * fields received from the wire become set and are sent again by the next Write. Equals compares
 * values only and ignores the flags.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

using Thrift.Transport;



namespace NetworkProtocol.Campaign {
  /// <summary>
  /// Current stage level progression
  /// </summary>
  [Serializable]
  public class StageLevel : TAbstractBase, TBase
  {
    /// <summary>
    /// Per-field presence flags. They are marked NonSerialized, so .NET binary serialization leaves
    /// them out, while the Thrift format carries presence by emitting or omitting each field.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stars;
      public bool attempts;
      public bool available;
      public bool levelRef;
      public bool resetAttempts;
    }

    public bool NotFouned = false;
    private int _stars;
    private int _attempts;
    private bool _available;
    private LevelBalanceRef _levelRef;
    private int _resetAttempts;

    [UnityEngine.SerializeField]
    public int Stars
    {
      get
      {
        return _stars;
      }
      set
      {
        // Any assignment, even 0, marks the field present, so Write will send it.
        __isset.stars = true;
        this._stars = value;
      }
    }

    [UnityEngine.SerializeField]
    public int Attempts
    {
      get
      {
        return _attempts;
      }
      set
      {
        __isset.attempts = true;
        this._attempts = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool Available
    {
      get
      {
        return _available;
      }
      set
      {
        __isset.available = true;
        this._available = value;
      }
    }

    [UnityEngine.SerializeField]
    public LevelBalanceRef LevelRef
    {
      get
      {
        return _levelRef;
      }
      set
      {
        // The flag is raised even when null is assigned; Write and ToString also require a
        // non-null value.
        __isset.levelRef = true;
        this._levelRef = value;
      }
    }

    [UnityEngine.SerializeField]
    public int ResetAttempts
    {
      get
      {
        return _resetAttempts;
      }
      set
      {
        __isset.resetAttempts = true;
        this._resetAttempts = value;
      }
    }

    public StageLevel Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each by ID and expected wire type. A known ID
    /// with the wrong type, or an unknown ID, is skipped instead of failing the read. Fields absent
    /// from the input keep their current values and flags.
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
            if (field.Type == TType.I32) {
              Stars = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Attempts = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Available = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A fresh LevelBalanceRef receives the nested struct, replacing any previous
              // reference object rather than updating it.
              LevelRef = new LevelBalanceRef();
              LevelRef.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ResetAttempts = iprot.ReadI32();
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

    /// <summary>
    /// Writes only flagged fields, in ID order 1 to 5, followed by the Stop marker that ends Read's
    /// loop. One TField instance is reused because its name, type and ID are overwritten before
    /// each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StageLevel");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.stars) {
        field.Name = "stars";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Stars);
        oprot.WriteFieldEnd();
      }
      if (__isset.attempts) {
        field.Name = "attempts";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Attempts);
        oprot.WriteFieldEnd();
      }
      if (__isset.available) {
        field.Name = "available";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Available);
        oprot.WriteFieldEnd();
      }
      if (LevelRef != null && __isset.levelRef) {
        field.Name = "levelRef";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        LevelRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.resetAttempts) {
        field.Name = "resetAttempts";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResetAttempts);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all five values whether or not their flags are set. LevelRef goes through
    /// object.Equals, so two nulls count as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as StageLevel;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Stars, other.Stars)
        && System.Object.Equals(Attempts, other.Attempts)
        && System.Object.Equals(Available, other.Available)
        && System.Object.Equals(LevelRef, other.LevelRef)
        && System.Object.Equals(ResetAttempts, other.ResetAttempts);
    }

    /// <summary>
    /// Each step computes hash*397 ^ fieldHash, using 0 for unset fields. Example: with only Stars
    /// = 3 set, the hash is 3, then 1191, 472827, 187712319, and the last multiplication overflows
    /// int and wraps in an unchecked context.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
            hash = (hash * 397) ^ (__isset.stars ? Stars.GetHashCode(): 0);
            hash = (hash * 397) ^ (__isset.attempts ? Attempts.GetHashCode(): 0);
            hash = (hash * 397) ^ (__isset.available ? Available.GetHashCode(): 0);
            hash = (hash * 397) ^ (__isset.levelRef ? (LevelRef != null ? LevelRef.GetHashCode(): 0): 0);
            hash = (hash * 397) ^ (__isset.resetAttempts ? ResetAttempts.GetHashCode(): 0);
      return hash;
    }

    /// <summary>
    /// Lists only set fields, separated by commas. For example, Stars 3 and Available true give
    /// "StageLevel(Stars: 3, Available: True)", and nothing set gives "StageLevel()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StageLevel(");
      bool __first = true;
      if (__isset.stars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Stars: ");
        __sb.Append(Stars);
      }
      if (__isset.attempts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Attempts: ");
        __sb.Append(Attempts);
      }
      if (__isset.available) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Available: ");
        __sb.Append(Available);
      }
      if (LevelRef != null && __isset.levelRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LevelRef: ");
        __sb.Append(LevelRef== null ? "<null>" : LevelRef.ToString());
      }
      if (__isset.resetAttempts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResetAttempts: ");
        __sb.Append(ResetAttempts);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
