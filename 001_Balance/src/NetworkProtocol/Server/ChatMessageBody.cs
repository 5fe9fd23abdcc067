/*
 * Holds the content of a chat message, which is a text string, a Battle.BattleReplay, or both, as
 * a Thrift struct with two optional fields. Setters raise __isset flags, and Write sends only
 * fields that are both flagged and non-null. Read fills the fields through the setters and skips
 * unknown or mistyped fields. GetHashCode and ToString also consider only flagged, non-null
 * fields.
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
  public partial class ChatMessageBody : TAbstractBase, TBase
  {
    private string _message;
    private Battle.BattleReplay _battleReplay;

    [UnityEngine.SerializeField]
    public string Message
    {
      get { return _message; }
      // An empty string is non-null, so it is still written; only null leaves the field out.
      set { __isset.message = true; _message = value; }
    }

    [UnityEngine.SerializeField]
    public Battle.BattleReplay BattleReplay
    {
      get { return _battleReplay; }
      set { __isset.battleReplay = true; _battleReplay = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool message;
      public bool battleReplay;
    }

    public ChatMessageBody() {
    }

    public ChatMessageBody Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ChatMessageBody>(this);
    }

    /// <summary>
    /// Reads until Stop. Field 1 must arrive as String and field 2 as Struct; any other type is
    /// skipped, and the property then keeps its earlier value and flag.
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
            if (field.Type == TType.String) {
              Message = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The replay object is created here and populated by its own Read, which consumes
              // the whole nested struct up to its own Stop.
              BattleReplay = new Battle.BattleReplay();
              BattleReplay.Read(iprot);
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
    /// Example: Message = "hi" with BattleReplay unset writes field 1 as a string, then Stop. A
    /// body with neither field set writes only the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ChatMessageBody");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      if (BattleReplay != null && __isset.battleReplay) {
        field.Name = "battleReplay";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        BattleReplay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares Message by string value and BattleReplay by its own Equals, regardless of __isset.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ChatMessageBody;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Message, other.Message)
        && System.Object.Equals(BattleReplay, other.BattleReplay);
    }

    /// <summary>
    /// Uses the same 397 multiply-and-XOR fold as ChatMessage. With only Message set, the result is
    /// the string's hash times 397, wrapped by unchecked arithmetic.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.message && Message != null) ? Message.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.battleReplay && BattleReplay != null) ? BattleReplay.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ChatMessageBody(");
      bool __first = true;
      // Example: Message = "hi" alone gives "ChatMessageBody(Message: hi)".
      if (Message != null && __isset.message) { __sb.Append(__first ? "" : ", ").Append("Message: "); __sb.Append(Message); __first = false; }
      if (BattleReplay != null && __isset.battleReplay) { __sb.Append(__first ? "" : ", ").Append("BattleReplay: "); __sb.Append(BattleReplay); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
