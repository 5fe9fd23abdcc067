/*
 * Wraps one reference to a buff as a Thrift struct with a single optional field, boostRef, that
 * can be read from and written to any TProtocol. The BoostRef setter raises __isset.boostRef, and
 * that flag together with a non-null value decides whether Write and ToString include the field.
 * Read assigns through the same setter. The buff property gives typed access to the referenced
 * object.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

using Thrift.Transport;



namespace NetworkProtocol.Cards {
  /// <summary>
  /// A specific instance of a buff.
  /// </summary>
  [Serializable]
  public class BoostInstance : TAbstractBase, TBase
  {
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool boostRef;
    }

    private BalanceRef _boostRef;

    /// <summary>
    /// The getter casts BoostRef.obj with as, so it returns null when the object is not a
    /// Balance.Buff, and BoostRef must be non-null before it is read. The setter converts the Buff
    /// to a BalanceRef through the BoostRef setter, which also marks the field as set.
    /// </summary>
    public Balance.Buff buff {
      get {
        return BoostRef.obj as Balance.Buff;
      }
      set {
        BoostRef = value;  
      }
    }

    [UnityEngine.SerializeField]
    public BalanceRef BoostRef
    {
      get
      {
        return _boostRef;
      }
      set
      {
        __isset.boostRef = true;
        this._boostRef = value;
      }
    }

    public BoostInstance Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy(this);
    }

    /// <summary>
    /// Accepts only field ID 1 with struct type; anything else is skipped until the Stop marker.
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
            if (field.Type == TType.Struct) {
              BoostRef = new BalanceRef();
              BoostRef.Read(iprot);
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
      TStruct struc = new TStruct("BoostInstance");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Needs both the flag and a non-null value, so after assigning null the output is an empty
      // struct holding just the Stop marker.
      if (BoostRef != null && __isset.boostRef) {
        field.Name = "boostRef";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        BoostRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as BoostInstance;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The flag is ignored here, so an unset reference and one set to null compare equal.
      return System.Object.Equals(BoostRef, other.BoostRef);
    }

    public override int GetHashCode() {
      int hash = 0;
            // With the flag set and a non-null value this gives BoostRef's own hash, since 0*397 ^
            // h = h; otherwise it gives 0.
            hash = (hash * 397) ^ (__isset.boostRef ? (BoostRef != null ? BoostRef.GetHashCode(): 0): 0);
      return hash;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BoostInstance(");
      bool __first = true;
      if (BoostRef != null && __isset.boostRef) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BoostRef: ");
        __sb.Append(BoostRef== null ? "<null>" : BoostRef.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
