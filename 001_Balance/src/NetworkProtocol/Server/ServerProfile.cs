/*
 * Holds a profile record with up to four optional fields (a ProfileState, a ClientMessageBox and
 * two flags) and converts it to and from a Thrift protocol stream. Each property setter marks its
 * field in the __isset struct. Write, GetHashCode and ToString consult those marks, so only
 * assigned fields are emitted, hashed or printed. Read fills fields through the same setters, so
 * every decoded field counts as set. Copy delegates to TSerializer.Copy.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;


namespace NetworkProtocol.Server
{
  [Serializable]
  public class ServerProfile : TAbstractBase, TBase {
    private ProfileState _profileState;
    private ClientMessageBox _clientMessageBox;
    private bool _testUser;
    private bool _verboseBalanceRefs;
    /// <summary>
    /// Records which properties have been assigned; all flags start false. It is marked
    /// NonSerialized, so it is left out when the Serializable class itself is serialized.
    /// </summary>
    [NonSerialized]
    public Isset @__isset;
    [Serializable]
    public struct Isset {
      public bool profileState;
      public bool clientMessageBox;
      public bool testUser;
      public bool verboseBalanceRefs;
    }

    [SerializeField]
    public ProfileState ProfileState {
      get {
        return _profileState;
      }
      set {
        // The flag is set even when the value is null; Write and ToString still leave out a null
        // struct field.
        __isset.profileState = true;
        this._profileState = value;
      }
    }

    [SerializeField]
    public ClientMessageBox ClientMessageBox {
      get {
        return _clientMessageBox;
      }
      set {
        __isset.clientMessageBox = true;
        this._clientMessageBox = value;
      }
    }

    [SerializeField]
    public bool TestUser {
      get {
        return _testUser;
      }
      set {
        // Assigning false still marks the field as set, so TestUser = false makes Write emit field
        // 3 with value false, while an untouched TestUser emits nothing.
        __isset.testUser = true;
        this._testUser = value;
      }
    }

    [SerializeField]
    public bool VerboseBalanceRefs {
      get {
        return _verboseBalanceRefs;
      }
      set {
        __isset.verboseBalanceRefs = true;
        this._verboseBalanceRefs = value;
      }
    }

    public ServerProfile Copy() {
      return TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order; the loop runs until the protocol reports a Stop field, and
      // each field is closed with ReadFieldEnd before the next is read.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Field IDs 1 to 4 match those used by Write. A known ID with an unexpected wire type is
        // skipped, leaving that property and its flag unchanged; unknown IDs are skipped too.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A fresh instance is created for each occurrence, so a repeated field replaces the
              // earlier value rather than merging into it.
              ProfileState = new ProfileState();
              ProfileState.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ClientMessageBox = new ClientMessageBox();
              ClientMessageBox.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              TestUser = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              VerboseBalanceRefs = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServerProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Struct fields need both a non-null value and the set flag; bool fields below need only the
      // flag.
      if (ProfileState != null && __isset.profileState) {
        field.Name = "profileState";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ProfileState.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ClientMessageBox != null && __isset.clientMessageBox) {
        field.Name = "clientMessageBox";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientMessageBox.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.testUser) {
        field.Name = "testUser";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TestUser);
        oprot.WriteFieldEnd();
      }
      if (__isset.verboseBalanceRefs) {
        field.Name = "verboseBalanceRefs";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VerboseBalanceRefs);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the four values only and ignores the __isset flags. An unset bool and one set to
    /// false both read as false here, so the two objects compare equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ServerProfile;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ProfileState, other.ProfileState)
        && System.Object.Equals(ClientMessageBox, other.ClientMessageBox)
        && System.Object.Equals(TestUser, other.TestUser)
        && System.Object.Equals(VerboseBalanceRefs, other.VerboseBalanceRefs);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Folds the fields in a fixed order as hash = hash * 397 XOR fieldHash; unchecked lets the
      // multiplication wrap around instead of throwing. An unset field contributes 0, as do a null
      // struct and false, which keeps equal objects hashing alike.
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.profileState ? (ProfileState == null ? 0 : ProfileState.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.clientMessageBox ? (ClientMessageBox == null ? 0 : ClientMessageBox.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.testUser ? TestUser.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.verboseBalanceRefs ? VerboseBalanceRefs.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ServerProfile(");
      // __first suppresses the leading separator, so only TestUser set to true prints
      // "ServerProfile(TestUser: True)".
      bool __first = true;
      if (ProfileState != null && __isset.profileState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileState: ");
        __sb.Append(ProfileState== null ? "<null>" : ProfileState.ToString());
      }
      if (ClientMessageBox != null && __isset.clientMessageBox) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientMessageBox: ");
        __sb.Append(ClientMessageBox== null ? "<null>" : ClientMessageBox.ToString());
      }
      if (__isset.testUser) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TestUser: ");
        __sb.Append(TestUser);
      }
      if (__isset.verboseBalanceRefs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VerboseBalanceRefs: ");
        __sb.Append(VerboseBalanceRefs);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
