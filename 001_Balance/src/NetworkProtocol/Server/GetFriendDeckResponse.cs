/*
 * Carries a server reply made of a list of MessageToClient entries and a Deck, and converts it to
 * and from a Thrift protocol. Property setters raise flags in __isset. Write emits field 1 as a
 * list of structs and field 2 as a nested struct, each only when flagged and non-null, then a stop
 * marker. Read loops over incoming fields by ID until that marker, lets MessageToClient and Deck
 * parse themselves, and assigns through the setters so the flags match what was received.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using UnityEngine;
using Thrift.Unity.Transport;
using NetworkProtocol.Cards;

namespace NetworkProtocol.Server
{
  [Serializable]
  public class GetFriendDeckResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Both backing values start null, and a reply may carry either, both or neither.
    /// </summary>
    private List<MessageToClient> _newClientMessages;
    private Deck _deck;

    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool newClientMessages;
      public bool deck;
    }

    public GetFriendDeckResponse() {
    }

    [SerializeField]
    public List<MessageToClient> NewClientMessages
    {
      get
      {
        return _newClientMessages;
      }
      set
      {
        // Any assignment raises the flag, null included; Write and ToString check for null as
        // well.
        __isset.newClientMessages = true;
        this._newClientMessages = value;
      }
    }

    [SerializeField]
    public Deck Deck
    {
      get
      {
        return _deck;
      }
      set
      {
        __isset.deck = true;
        this._deck = value;
      }
    }

    public GetFriendDeckResponse Copy()
    {
      return TSerializer.Copy(this);
    }

#region Write

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetFriendDeckResponse");
      oprot.WriteStructBegin(struc);
      // One TField is reused for both fields by overwriting its name, type and ID before each
      // begin call.
      TField field = new TField();
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count in the header must equal the number of entries written, since Read loops
          // exactly that many times.
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter0 in NewClientMessages)
          {
            _iter0.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The deck is emitted as a nested struct only when it is both flagged and non-null.
      if (Deck != null && __isset.deck) {
        field.Name = "deck";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Deck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the read loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

#endregion
#region Read

    public void Read(TProtocol iprot)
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
            if (field.Type == TType.List) {
              {
                // Each field 1 occurrence starts a new list, discarding any list read earlier.
                NewClientMessages = new List<MessageToClient>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  MessageToClient _elem2;
                  _elem2 = new MessageToClient();
                  _elem2.Read(iprot);
                  NewClientMessages.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 is parsed only when it arrives typed as Struct, and a new Deck is created
            // and filled from the stream. Any other type is skipped, leaving Deck and its flag
            // unchanged.
            if (field.Type == TType.Struct) {
              Deck = new Deck();
              Deck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped so that the reader stays positioned at the next field
            // header.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

#endregion

    public override bool Equals(object that)
    {
      var other = that as GetFriendDeckResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Messages compare element by element through TCollections, and the deck through its own
      // Equals with null equal to null; flags are not consulted.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        && System.Object.Equals(Deck, other.Deck);
    }

    public override int GetHashCode() {
      // Uses a multiply-by-397-and-xor fold in which unflagged or null fields contribute 0. With
      // only Deck set, hashing to d, the first step yields 0 and the second 0*397 ^ d, which is d.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages) ? TCollections.GetHashCode(NewClientMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.deck) ? (Deck != null ? Deck.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("GetFriendDeckResponse(");
      // __first places ", " only between printed fields, so a reply with both fields set reads
      // NewClientMessages first, then Deck.
      bool __first = true;
      if (NewClientMessages != null && __isset.newClientMessages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewClientMessages: ");
        TCollections.ToStringAppend(NewClientMessages, __sb);
      }
      if (Deck != null && __isset.deck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Deck: ");
        __sb.Append(Deck== null ? "<null>" : Deck.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
