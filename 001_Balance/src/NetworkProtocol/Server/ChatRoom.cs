/*
 * Declares ChatRoom as a Thrift struct with no fields. Read consumes and skips every field up to
 * the Stop marker, and Write emits an empty struct that holds only Stop.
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
  public partial class ChatRoom : TAbstractBase, TBase
  {


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
    }

    public ChatRoom() {
    }

    public ChatRoom Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ChatRoom>(this);
    }

    /// <summary>
    /// Fields of any ID are skipped, so a ChatRoom received with data reads back empty.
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChatRoom");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// With no fields to compare, any two non-null ChatRoom instances are equal, which agrees with
    /// the constant hash of 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChatRoom;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return true;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
      }
      return hashcode;
    }

    /// <summary>
    /// Always produces "ChatRoom()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ChatRoom(");
      bool __first = true;
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
