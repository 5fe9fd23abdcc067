/*
 * Carries a friend-related update as a Thrift struct: a state code, friend details, and the
 * receiving and sending players. Every property setter raises a matching flag in __isset. Write
 * emits only flagged fields, and a reference field must also be non-null. Read walks incoming
 * fields by ID and assigns through the same setters, so decoded fields become flagged as well.
 * Equals compares values alone, while GetHashCode and ToString consult the flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class UpdateFriendStateMessage : TAbstractBase, TBase, IMessageToClient
  {
    private FriendMessageState _state;
    private FriendInfo _friendInfo;
    private PublicPlayerInfo _receiver;
    private PublicPlayerInfo _sender;

    /// <summary>
    /// Assigning any property, even to null or a default, marks it present. Read also assigns
    /// through these setters rather than the private fields.
    /// </summary>
    [UnityEngine.SerializeField]
    public FriendMessageState State
    {
      get { return _state; }
      set { __isset.state = true; _state = value; }
    }

    [UnityEngine.SerializeField]
    public FriendInfo FriendInfo
    {
      get { return _friendInfo; }
      set { __isset.friendInfo = true; _friendInfo = value; }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Receiver
    {
      get { return _receiver; }
      set { __isset.receiver = true; _receiver = value; }
    }

    [UnityEngine.SerializeField]
    public PublicPlayerInfo Sender
    {
      get { return _sender; }
      set { __isset.sender = true; _sender = value; }
    }


    /// <summary>
    /// [NonSerialized] keeps these presence flags out of runtime serialization. Read never clears
    /// them, so a flag set before Read survives even if the stream omits that field.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool state;
      public bool friendInfo;
      public bool receiver;
      public bool sender;
    }

    public UpdateFriendStateMessage() {
    }

    public UpdateFriendStateMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<UpdateFriendStateMessage>(this);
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
        // Field IDs 1 to 4 must stay in step with Write and with peers. An unknown ID, or a known
        // ID arriving with an unexpected wire type, is skipped rather than failing.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The enum cast does not validate, so an integer with no matching FriendMessageState
              // member is stored as is.
              State = (FriendMessageState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              FriendInfo = new FriendInfo();
              FriendInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Receiver = new PublicPlayerInfo();
              Receiver.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Sender = new PublicPlayerInfo();
              Sender.Read(iprot);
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
      TStruct struc = new TStruct("UpdateFriendStateMessage");
      oprot.WriteStructBegin(struc);
      // One TField is reused. Each block sets Name, Type and ID before WriteFieldBegin, so nothing
      // carries over between fields.
      TField field = new TField();
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)State);
        oprot.WriteFieldEnd();
      }
      // A flagged but null struct is silently omitted, so the reader sees that field as absent.
      if (FriendInfo != null && __isset.friendInfo) {
        field.Name = "friendInfo";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        FriendInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Receiver != null && __isset.receiver) {
        field.Name = "receiver";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Receiver.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Sender != null && __isset.sender) {
        field.Name = "sender";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateFriendStateMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares values only, not flags, so an unset State equals one explicitly set to the enum's
      // zero value.
      return System.Object.Equals(State, other.State)
        && System.Object.Equals(FriendInfo, other.FriendInfo)
        && System.Object.Equals(Receiver, other.Receiver)
        && System.Object.Equals(Sender, other.Sender);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0 to the multiply-by-397-then-XOR chain. The unchecked block
        // lets the multiplication wrap on overflow instead of throwing.
        hashcode = (hashcode * 397) ^ ((__isset.state) ? State.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.friendInfo && FriendInfo != null) ? FriendInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.receiver && Receiver != null) ? Receiver.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sender && Sender != null) ? Sender.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("UpdateFriendStateMessage(");
      bool __first = true;
      // __first suppresses the separator before the first printed field; with only State and
      // Sender set the result has the form "UpdateFriendStateMessage(State: …, Sender: …)".
      if (__isset.state) { __sb.Append(__first ? "" : ", ").Append("State: "); __sb.Append(State); __first = false; }
      if (FriendInfo != null && __isset.friendInfo) { __sb.Append(__first ? "" : ", ").Append("FriendInfo: "); __sb.Append(FriendInfo); __first = false; }
      if (Receiver != null && __isset.receiver) { __sb.Append(__first ? "" : ", ").Append("Receiver: "); __sb.Append(Receiver); __first = false; }
      if (Sender != null && __isset.sender) { __sb.Append(__first ? "" : ", ").Append("Sender: "); __sb.Append(Sender); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
