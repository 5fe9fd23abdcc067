/*
 * Carries an arena deck struct with an integer deck power and bot rank as a Thrift struct. Setters
 * flag each field in __isset. Write sends flagged fields as IDs 1 to 3 but leaves out a flagged
 * null deck. Read decodes by ID through the same setters and hands the deck to Cards.Deck's own
 * Read. Equals compares values only, while GetHashCode and ToString include just the flagged
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.ServerMessages
{
  [Serializable]
  public partial class UpdateArenaDeckServerMessage : TAbstractBase, TBase
  {
    private Cards.Deck _arenaDeck;
    private int _deckPower;
    private int _botRank;

    [UnityEngine.SerializeField]
    public Cards.Deck ArenaDeck
    {
      get { return _arenaDeck; }
      set { __isset.arenaDeck = true; _arenaDeck = value; }
    }

    [UnityEngine.SerializeField]
    public int DeckPower
    {
      get { return _deckPower; }
      set { __isset.deckPower = true; _deckPower = value; }
    }

    [UnityEngine.SerializeField]
    public int BotRank
    {
      get { return _botRank; }
      set { __isset.botRank = true; _botRank = value; }
    }


    /// <summary>
    /// Flags are only ever set, by the setters and through Read. Clearing one means writing to
    /// __isset directly, after which Write omits the field even though the property still holds its
    /// value.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool arenaDeck;
      public bool deckPower;
      public bool botRank;
    }

    public UpdateArenaDeckServerMessage() {
    }

    public UpdateArenaDeckServerMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<UpdateArenaDeckServerMessage>(this);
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A new Deck is built for each occurrence of field 1, so a repeated ID replaces the
              // earlier deck.
              ArenaDeck = new Cards.Deck();
              ArenaDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A field 2 carrying a non-I32 type is skipped, leaving DeckPower and its flag as they
            // were.
            if (field.Type == TType.I32) {
              DeckPower = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BotRank = iprot.ReadI32();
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
      TStruct struc = new TStruct("UpdateArenaDeckServerMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Setting ArenaDeck to null flags it but sends nothing, so the receiver treats the deck as
      // absent.
      if (ArenaDeck != null && __isset.arenaDeck) {
        field.Name = "arenaDeck";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ArenaDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.deckPower) {
        field.Name = "deckPower";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DeckPower);
        oprot.WriteFieldEnd();
      }
      if (__isset.botRank) {
        field.Name = "botRank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BotRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateArenaDeckServerMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Values are compared without flags. ArenaDeck goes through static Object.Equals, which
      // copes with null on either side before deferring to Deck's Equals.
      return System.Object.Equals(ArenaDeck, other.ArenaDeck)
        && System.Object.Equals(DeckPower, other.DeckPower)
        && System.Object.Equals(BotRank, other.BotRank);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with only DeckPower = 4 and BotRank = 2 set, the hash goes 0, then 4, then
        // 4*397 ^ 2 = 1588 ^ 2 = 1590.
        hashcode = (hashcode * 397) ^ ((__isset.arenaDeck && ArenaDeck != null) ? ArenaDeck.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.deckPower) ? DeckPower.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.botRank) ? BotRank.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("UpdateArenaDeckServerMessage(");
      bool __first = true;
      // Produces output such as "UpdateArenaDeckServerMessage(DeckPower: 4, BotRank: 2)", with no
      // separator before the first printed field.
      if (ArenaDeck != null && __isset.arenaDeck) { __sb.Append(__first ? "" : ", ").Append("ArenaDeck: "); __sb.Append(ArenaDeck); __first = false; }
      if (__isset.deckPower) { __sb.Append(__first ? "" : ", ").Append("DeckPower: "); __sb.Append(DeckPower); __first = false; }
      if (__isset.botRank) { __sb.Append(__first ? "" : ", ").Append("BotRank: "); __sb.Append(BotRank); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
