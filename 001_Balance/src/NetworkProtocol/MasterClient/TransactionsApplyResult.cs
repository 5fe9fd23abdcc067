/*
 * Carries the result of applying transactions over a Thrift protocol as three optional fields: an
 * error string, a profile state and a server message box. Setters record in the __isset flags
 * which fields were assigned. Read fills fields by their numeric IDs 1 to 3 until the Stop marker.
 * Write emits only fields whose flag is set and whose value is non-null, so fields that were never
 * set stay off the wire. Equals, GetHashCode and ToString work on the same three properties, and
 * Copy passes the whole object to TSerializer.Copy.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol.MasterClient
{
  [Serializable]
  public class TransactionsApplyResult : TAbstractBase, TBase
  {
    [SerializeField]
    private string _err;
    [SerializeField]
    private NetworkProtocol.Server.ProfileState _profileState;
    [SerializeField]
    private NetworkProtocol.ServerMessages.ServerMessageBox _serverMessageBox;

    /// <summary>
    /// Unity does not serialize these flags with the fields above. An instance restored through
    /// Unity serialization therefore starts with every flag false, and Write emits no field until a
    /// setter runs.
    /// </summary>
    [NonSerialized]
    public TransactionsApplyResult.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool err;
      public bool profileState;
      public bool serverMessageBox;
    }

    public string Err
    {
      get
      {
        return _err;
      }
      // The flag is marked even when null is assigned. Write and ToString still skip a null Err,
      // so assigning null acts like leaving the field unset on the wire.
      set
      {
        __isset.err = true;
        this._err = value;
      }
    }

    public NetworkProtocol.Server.ProfileState ProfileState
    {
      get
      {
        return _profileState;
      }
      set
      {
        __isset.profileState = true;
        this._profileState = value;
      }
    }

    public NetworkProtocol.ServerMessages.ServerMessageBox ServerMessageBox
    {
      get
      {
        return _serverMessageBox;
      }
      set
      {
        __isset.serverMessageBox = true;
        this._serverMessageBox = value;
      }
    }

    public TransactionsApplyResult Copy()
    {
      return TSerializer.Copy<TransactionsApplyResult>(this);
    }

    /// <summary>
    /// Reading does not clear existing values. A field missing from the input keeps whatever this
    /// instance already held, and its flag stays as it was.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop type ends the struct. Fields may arrive in any order because each one is
        // matched by ID, not by position.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the ID matches but the wire type differs, the field is skipped rather than read
            // and the property is left untouched. Skipping keeps the stream aligned for the next
            // field.
            if (field.Type == Thrift.Protocol.TType.String) {
              Err = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh ProfileState is created for each occurrence, so a repeated field 2
              // replaces the earlier object instead of merging into it.
              ProfileState = new NetworkProtocol.Server.ProfileState();
              ProfileState.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ServerMessageBox = new NetworkProtocol.ServerMessages.ServerMessageBox();
              ServerMessageBox.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including any nested structs and lists, so the reader
          // stays in step with the stream.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TransactionsApplyResult");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; Name, Type and ID are overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      if (Err != null && __isset.err) {
        field.Name = "err";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Err);
        oprot.WriteFieldEnd();
      }
      if (ProfileState != null && __isset.profileState) {
        field.Name = "profileState";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ProfileState.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerMessageBox != null && __isset.serverMessageBox) {
        field.Name = "serverMessageBox";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ServerMessageBox.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Read's loop waits for this Stop marker; without it a reader would run on into the data
      // that follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as TransactionsApplyResult;
      // Equals compares the property values only, not the __isset flags. Nested objects are
      // compared through their own Equals.
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Err, other.Err)
        && System.Object.Equals(ProfileState, other.ProfileState)
        && System.Object.Equals(ServerMessageBox, other.ServerMessageBox);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the multiply by 397 wrap on overflow instead of throwing. An unset or null
      // field contributes 0 to the XOR at its step.
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.err && Err != null) ? Err.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.profileState && ProfileState != null) ? ProfileState.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.serverMessageBox && ServerMessageBox != null) ? ServerMessageBox.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("TransactionsApplyResult(");
      // __first puts the ", " separator only between fields. For example, with only Err = "x" set
      // the result is "TransactionsApplyResult(Err: x)".
      bool __first = true;
      if (Err != null && __isset.err) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err);
      }
      if (ProfileState != null && __isset.profileState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileState: ");
        __sb.Append((ProfileState == null) ? "<null>" : ProfileState.ToString());
      }
      if (ServerMessageBox != null && __isset.serverMessageBox) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerMessageBox: ");
        __sb.Append((ServerMessageBox == null) ? "<null>" : ServerMessageBox.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
