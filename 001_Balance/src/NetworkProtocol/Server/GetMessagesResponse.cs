/*
 * Carries a list of ChatMessage structs as Thrift field 1, and assigning Messages raises its flag
 * in __isset. Read decodes the list one element at a time and skips unknown or mistyped fields.
 * Write emits the list only when it is both flagged and non-null, followed by the Stop marker.
 * Equality, hashing and ToString all work from this single field.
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
  public partial class GetMessagesResponse : TAbstractBase, TBase
  {
    private List<ChatMessage> _messages;

    [UnityEngine.SerializeField]
    public List<ChatMessage> Messages
    {
      get { return _messages; }
      set { __isset.messages = true; _messages = value; }
    }


    /// <summary>
    /// The flag is excluded from .NET serialization, and the shown code never clears it once the
    /// setter has raised it.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool messages;
    }

    public GetMessagesResponse() {
    }

    public GetMessagesResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<GetMessagesResponse>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reading continues until the Stop field. A field 1 of a type other than List is skipped,
        // so Messages keeps its previous value.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Each occurrence of field 1 builds a new list, so a repeated field replaces the
                // earlier messages instead of adding to them.
                Messages = new List<ChatMessage>();
                TList _list49 = iprot.ReadListBegin();
                for( int _i49 = 0; _i49 < _list49.Count; ++_i49)
                {
                  ChatMessage _elem49;
                  _elem49 = new ChatMessage();
                  _elem49.Read(iprot);
                  Messages.Add(_elem49);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("GetMessagesResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null Messages is omitted from the output. The reader then sees only the Stop
      // marker and leaves its own Messages untouched.
      if (Messages != null && __isset.messages) {
        field.Name = "messages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Messages.Count));
          foreach (ChatMessage _iter50 in Messages)
          {
            _iter50.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetMessagesResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares the two lists element by element, using ChatMessage equality
      // for each pair.
      return TCollections.Equals(Messages, other.Messages);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field, the result is 0*397 ^ h = h when Messages is flagged and non-null,
        // and 0 otherwise.
        hashcode = (hashcode * 397) ^ ((__isset.messages && Messages != null) ? TCollections.GetHashCode(Messages) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("GetMessagesResponse(");
      bool __first = true;
      // Prints "GetMessagesResponse(Messages: ...)" when the list is present and
      // "GetMessagesResponse()" when it is not.
      if (Messages != null && __isset.messages) { __sb.Append(__first ? "" : ", ").Append("Messages: "); TCollections.ToStringAppend(Messages, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
