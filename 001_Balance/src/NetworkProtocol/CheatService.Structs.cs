/*
 * Defines the request and reply messages for the CheatService calls, each of which can write
 * itself to a Thrift protocol stream and read itself back. Most _args classes carry one or two
 * signed 32-bit parameters, and ResetVipLevel_args carries none. The _result classes have no
 * fields, so their Read only skips whatever arrives and their Write emits an empty struct. Each
 * parameter sits behind a property whose setter also raises a flag in an Isset struct; Write sends
 * only flagged fields, and Read raises the flags again by assigning through the same setters.
 * Every struct ends with a stop marker on the wire, and that marker is what ends the field loop in
 * each Read.
 */
namespace NetworkProtocol
{
  public partial class CheatService
  {
    public partial class AddCrystals_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Holds one flag per optional field. Write sends a field only when its flag is true, so an
      /// instance whose fields were never assigned goes out as an empty struct.
      /// </summary>
      [System.Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Fills this instance from a protocol stream by reading fields until the stop marker. Fields
      /// are matched by ID rather than by position, so they may arrive in any order.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        // Only the stop marker that a writer emits after its last field ends this loop. There is
        // no other exit apart from an exception thrown by the protocol.
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          // Dispatch uses the numeric field ID, so the wire format depends on the ID and type of
          // each field, not on the field's name.
          switch (field.ID)
          {
            case 1:
              // A field with ID 1 but a type other than I32 is skipped, and Amount keeps its
              // earlier value and flag.
              if (field.Type == Thrift.Protocol.TType.I32) {
                // Assigning through the property rather than a backing field also sets
                // __isset.amount, so a later Write or ToString includes the value just read.
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are consumed and discarded, so this reader accepts messages that carry
            // extra fields it has no case for.
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd follows every field, including skipped ones, so the protocol's framing
          // stays in step for the next ReadFieldBegin.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes a field only when its isset flag is set, then the stop marker. ID 1 and type I32
      /// must match the case in Read, or a round trip will not restore Amount.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddCrystals_args");
        oprot.WriteStructBegin(struc);
        // One TField object is filled in for each field that gets written.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The test is on the flag, not on the value, so an Amount that was explicitly assigned 0
        // is still written.
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        // The stop marker is written even when no field was, so an unset instance still yields a
        // struct that Read can consume.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Returns true when the other object is an AddCrystals_args whose Amount equals this one's.
      /// A null argument or any other type gives false.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddCrystals_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals boxes both ints and compares their values, so 7 against 7 gives true and 7
        // against 8 gives false.
        return System.Object.Equals(Amount, other.Amount);
      }

      /// <summary>
      /// Starts at 0 and, for each field, multiplies by 397 and XORs in the field's hash. With one
      /// field the result is just Amount's hash: 5 when Amount is set to 5, and 0 when it is unset.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Lists only the fields whose flags are set. The result is AddCrystals_args(Amount: 5) after
      /// Amount = 5, or AddCrystals_args() when nothing was assigned.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddCrystals_args(");
        bool __first = true;
        if (__isset.amount) {
          // __first is still true at this point, so no separator is ever written before the only
          // field.
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class AddCrystals_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      /// <summary>
      /// There is nothing to initialise, because the reply has no fields.
      /// </summary>
      public AddCrystals_result()
      {
      }

      /// <summary>
      /// Hands this object to TSerializer.Copy and returns its result as an AddCrystals_result.
      /// </summary>
      public AddCrystals_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// The reply has no fields, so every field that arrives goes to the default branch and is
      /// skipped, whatever its ID, until the stop marker.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct header and then the stop marker straight away, so the reader on the
      /// other side sees a reply with no fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddCrystals_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// With no field to compare, any two AddCrystals_result objects are equal. Only null or
      /// another type gives false.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddCrystals_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      /// <summary>
      /// Always returns 0, which agrees with Equals treating all instances as equal.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      /// <summary>
      /// Always produces AddCrystals_result().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddCrystals_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class AddEnegry_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing store for Amount. Within this class it is assigned only in the setter, so the
      /// value and its flag change together.
      /// </summary>
      private int _amount;
      /// <summary>
      /// The getter returns 0 when nothing was assigned, so callers must check __isset.amount to
      /// tell an unset value from a real 0.
      /// </summary>
      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        set
        {
          // The flag is raised on every assignment, including an assignment of 0. This setter
          // never clears the flag; only writing __isset.amount directly does that.
          __isset.amount = true;
          this._amount = value;
        }
      }

      /// <summary>
      /// NonSerialized excludes the flags from .NET serialization of this object. On the Thrift
      /// wire a flag shows only as whether its field is present.
      /// </summary>
      [System.NonSerialized]
      public Isset __isset;
      /// <summary>
      /// Has a single flag, for Amount; it starts false in a new instance.
      /// </summary>
      [System.Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Leaves Amount at 0 with its flag false, so a new instance writes no amount field until
      /// Amount is assigned.
      /// </summary>
      public AddEnegry_args()
      {
      }

      /// <summary>
      /// Returns whatever TSerializer.Copy produces for this object, typed as AddEnegry_args.
      /// </summary>
      public AddEnegry_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// A field with ID 1 and type I32 sets Amount; every other field is skipped. After the call,
      /// __isset.amount shows whether the stream held a usable amount.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A mismatched type for ID 1 is skipped rather than rejected, so the message still
              // reads without error.
              if (field.Type == Thrift.Protocol.TType.I32) {
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// With Amount = 10 this writes field 1 as I32 10 followed by the stop marker. If Amount was
      /// never set, it writes only the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddEnegry_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Written as a signed 32-bit value, so negative amounts go out unchanged; nothing here
          // checks the range.
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equality depends only on Amount, so two instances built separately with the same Amount
      /// are equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddEnegry_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Amount, other.Amount);
      }

      /// <summary>
      /// For a set Amount of 10 the hash is 0 * 397 ^ 10 = 10.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Gives AddEnegry_args(Amount: 10) when Amount was set to 10, and AddEnegry_args()
      /// otherwise.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddEnegry_args(");
        bool __first = true;
        if (__isset.amount) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class AddEnegry_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      /// <summary>
      /// The reply has no fields to initialise.
      /// </summary>
      public AddEnegry_result()
      {
      }

      public AddEnegry_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// The loop has only a default branch, so every field of the reply is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// The reply is sent as a header plus the stop marker only.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddEnegry_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Every AddEnegry_result equals every other; only null or another type compares unequal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddEnegry_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      /// <summary>
      /// A constant 0, consistent with all instances being equal.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddEnegry_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class SetSkillPoints_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing store for Amount; it holds 0 until a value is assigned.
      /// </summary>
      private int _amount;
      /// <summary>
      /// The getter hands back the raw stored value, so 0 can mean either unset or explicitly zero.
      /// </summary>
      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        set
        {
          // This flag, not the value, decides whether Write sends field 1.
          __isset.amount = true;
          this._amount = value;
        }
      }

      /// <summary>
      /// Public and mutable, so code outside this class can raise or clear a flag without touching
      /// Amount.
      /// </summary>
      [System.NonSerialized]
      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// A new instance has Amount 0 and no flag raised.
      /// </summary>
      public SetSkillPoints_args()
      {
      }

      public SetSkillPoints_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Reading an I32 field with ID 1 assigns Amount and raises its flag. A repeated ID 1
      /// overwrites the earlier value, and the last one wins.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Field 1 is emitted only if its flag is set, and the stop marker always closes the struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetSkillPoints_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Compares Amount values; returns false for null or a different class.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SetSkillPoints_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Amount, other.Amount);
      }

      /// <summary>
      /// The 397 step does nothing with one field, since the seed is 0, so the result is Amount's
      /// own hash or 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Output is SetSkillPoints_args(Amount: n) when Amount is set and SetSkillPoints_args() when
      /// it is not.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SetSkillPoints_args(");
        bool __first = true;
        if (__isset.amount) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class SetSkillPoints_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      /// <summary>
      /// Nothing to set up, because the reply has no fields.
      /// </summary>
      public SetSkillPoints_result()
      {
      }

      public SetSkillPoints_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Discards any fields that arrive until the stop marker.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Emits an empty reply struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetSkillPoints_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// All SetSkillPoints_result instances are equal to one another.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SetSkillPoints_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SetSkillPoints_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class AddFriend_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing store for Amount; it changes only through the setter below.
      /// </summary>
      private int _amount;
      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        // Any int is accepted, negatives included, and the flag is raised every time.
        set
        {
          __isset.amount = true;
          this._amount = value;
        }
      }

      /// <summary>
      /// Write reads these flags to decide which fields to send.
      /// </summary>
      [System.NonSerialized]
      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Amount starts at 0 and unset.
      /// </summary>
      public AddFriend_args()
      {
      }

      public AddFriend_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Only an I32 with ID 1 is kept; fields of any other ID or type are skipped, so unexpected
      /// input is ignored rather than causing a failure.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Sends field 1 only after Amount has been assigned, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddFriend_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal exactly when the other object is an AddFriend_args with the same Amount.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddFriend_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Amount, other.Amount);
      }

      /// <summary>
      /// The hash is Amount's hash when the flag is set, and 0 otherwise.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Shows the field only when its flag is set, for example AddFriend_args(Amount: 1).
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddFriend_args(");
        bool __first = true;
        if (__isset.amount) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class AddFriend_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      public AddFriend_result()
      {
      }

      public AddFriend_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Skips all fields of the reply until the stop marker.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes no fields, only the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddFriend_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two AddFriend_result instances compare equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as AddFriend_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AddFriend_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class RemoveAccountLevel_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing store for Amount, kept in step with its flag by the setter.
      /// </summary>
      private int _amount;
      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        set
        {
          // Setting the flag here lets Write tell an assigned 0 from an untouched default.
          __isset.amount = true;
          this._amount = value;
        }
      }

      /// <summary>
      /// The flags sit outside the backing fields, so Write depends on every assignment going
      /// through the properties.
      /// </summary>
      [System.NonSerialized]
      public Isset __isset;
      [System.Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// A new instance has nothing set and writes an empty struct.
      /// </summary>
      public RemoveAccountLevel_args()
      {
      }

      public RemoveAccountLevel_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// ID 1 with type I32 fills Amount; anything else is consumed and dropped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// An Amount of -3 that was assigned goes out as field 1 with the I32 value -3.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveAccountLevel_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Same class and same Amount gives true; anything else gives false.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RemoveAccountLevel_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Amount, other.Amount);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Gives RemoveAccountLevel_args(Amount: 2) once Amount = 2 has been assigned.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveAccountLevel_args(");
        bool __first = true;
        if (__isset.amount) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class RemoveAccountLevel_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      public RemoveAccountLevel_result()
      {
      }

      public RemoveAccountLevel_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Consumes and ignores every field of the reply.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// The reply is an empty struct on the wire.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveAccountLevel_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Every RemoveAccountLevel_result equals every other.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RemoveAccountLevel_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveAccountLevel_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class ResetVipLevel_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      /// <summary>
      /// The call takes no parameters, so this class has no fields and no Isset struct.
      /// </summary>
      public ResetVipLevel_args()
      {
      }

      public ResetVipLevel_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Skips any fields present, so extra data in the request is tolerated and ignored.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Sends an empty parameter struct: the header and the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetVipLevel_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two ResetVipLevel_args instances are equal, since there is nothing to compare.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ResetVipLevel_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      /// <summary>
      /// Always 0, matching Equals.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      /// <summary>
      /// Always produces ResetVipLevel_args().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetVipLevel_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class ResetVipLevel_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      public ResetVipLevel_result()
      {
      }

      public ResetVipLevel_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Skips every field until the stop marker.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes an empty reply struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetVipLevel_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two ResetVipLevel_result instances compare equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ResetVipLevel_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetVipLevel_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class RemoveCardLevel_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing stores for the two parameters. Each is paired with its own flag in Isset by its
      /// property setter.
      /// </summary>
      private int _networkId;
      private int _amount;
      /// <summary>
      /// Assigning NetworkId raises only its own flag, so NetworkId and Amount can each be sent
      /// with or without the other.
      /// </summary>
      [UnityEngine.SerializeField]
      public int NetworkId
      {
        get
        {
          return _networkId;
        }
        set
        {
          __isset.networkId = true;
          this._networkId = value;
        }
      }

      /// <summary>
      /// Amount has its own flag and is field ID 2, independent of NetworkId.
      /// </summary>
      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        set
        {
          __isset.amount = true;
          this._amount = value;
        }
      }

      [System.NonSerialized]
      public Isset __isset;
      /// <summary>
      /// One flag per parameter; both are false in a new instance.
      /// </summary>
      [System.Serializable]
      public struct Isset {
        public bool networkId;
        public bool amount;
      }

      /// <summary>
      /// Both parameters start at 0 and unset.
      /// </summary>
      public RemoveCardLevel_args()
      {
      }

      public RemoveCardLevel_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Fields can arrive in either order, because each is matched by ID: 1 goes to NetworkId and
      /// 2 to Amount. A field with the wrong type is skipped, leaving that parameter unchanged.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.I32) {
                NetworkId = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // ID 2 maps to Amount; this must stay in line with the ID written in Write.
            case 2:
              if (field.Type == Thrift.Protocol.TType.I32) {
                Amount = iprot.ReadI32();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes NetworkId as field 1 and then Amount as field 2, each only if flagged, so setting
      /// only Amount gives a struct holding just field 2 and the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveCardLevel_args");
        oprot.WriteStructBegin(struc);
        // The same TField object is overwritten for the second field after the first has been
        // written.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (__isset.networkId) {
          field.Name = "networkId";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Both NetworkId and Amount must match for two instances to be equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RemoveCardLevel_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(NetworkId, other.NetworkId)
          && System.Object.Equals(Amount, other.Amount);
      }

      /// <summary>
      /// Mixes the fields in order. With NetworkId 3 and Amount 5 both set: 0 * 397 ^ 3 = 3, then 3
      /// * 397 = 1191 and 1191 ^ 5 = 1186. Arithmetic is unchecked, so large values wrap instead of
      /// throwing.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (__isset.networkId ?  NetworkId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.amount ?  Amount.GetHashCode() : 0);
        return hashcode;
      }

      /// <summary>
      /// Gives RemoveCardLevel_args(NetworkId: 3, Amount: 5) with both fields set, or
      /// RemoveCardLevel_args(Amount: 5) with only Amount set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveCardLevel_args(");
        bool __first = true;
        if (__isset.networkId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("NetworkId: ");
          __sb.Append(NetworkId);
        }
        if (__isset.amount) {
          // __first makes sure the comma goes only between two printed fields, never before the
          // first one.
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Amount: ");
          __sb.Append(Amount);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class RemoveCardLevel_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {

      public RemoveCardLevel_result()
      {
      }

      public RemoveCardLevel_result Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }

      /// <summary>
      /// Reads and discards every field of the reply.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes an empty struct as the reply.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveCardLevel_result");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// All RemoveCardLevel_result instances are equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RemoveCardLevel_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveCardLevel_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [System.Serializable]
    public partial class ChangeCardRarity_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Backing stores for NetworkId and Amount, each written only through its property setter.
      /// </summary>
      private int _networkId;
      private int _amount;
      [UnityEngine.SerializeField]
      public int NetworkId
      {
        get
        {
          return _networkId;
        }
        set
        {
          // Assigning NetworkId also raises its flag in __isset.
          __isset.networkId = true;
          this._networkId = value;
        }
      }

      [UnityEngine.SerializeField]
      public int Amount
      {
        get
        {
          return _amount;
        }
        set
        {
          // Assigning Amount raises its own flag, independently of NetworkId.
          __isset.amount = true;
          this._amount = value;
        }
      }

      /// <summary>
      /// NonSerialized keeps these flags out of .NET serialization of the object.
      /// </summary>
      [System.NonSerialized]
      public Isset __isset;

      /// <summary>
      /// Both values start at 0 with no flag raised.
      /// </summary>
      public ChangeCardRarity_args()
      {
      }

      /// <summary>
      /// Returns whatever TSerializer.Copy produces for this object, typed as
      /// ChangeCardRarity_args.
      /// </summary>
      public ChangeCardRarity_args Copy() {
        return Thrift.Unity.Transport.TSerializer.Copy(this);
      }
    }
  }
}
