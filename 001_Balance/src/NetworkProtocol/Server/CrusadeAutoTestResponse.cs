/*
 * Holds a Thrift struct with a team level, a deck and a list of crusade rivals, and moves it to
 * and from a TProtocol. Each property setter raises its flag in __isset, and Write, GetHashCode
 * and ToString read those flags to decide which fields are present. Read assigns through the same
 * setters, so fields decoded from the wire are flagged as set and are written out again by a later
 * Write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using NetworkProtocol.Cards;
using NetworkProtocol.Rivals;

namespace NetworkProtocol.Server
{
  [Serializable]
  public class CrusadeAutoTestResponse : TAbstractBase, TBase
  {

    private int _teamLevel;

    private Deck _decks;

    private List<CrusadeRival> _rivals;

    /// <summary>
    /// These presence flags start false, and a setter turns its flag on even when the value is the
    /// default or null; NonSerialized keeps them out of .NET or Unity serialization of the object.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamLevel;
      public bool decks;
      public bool rivals;
    }

    public CrusadeAutoTestResponse() {
    }

    [SerializeField]
    public int TeamLevel
    {
      get
      {
        return _teamLevel;
      }
      set
      {
        __isset.teamLevel = true;
        this._teamLevel = value;
      }
    }

    [SerializeField]
    public Deck Decks
    {
      get
      {
        return _decks;
      }
      set
      {
        __isset.decks = true;
        this._decks = value;
      }
    }

    [SerializeField]
    public List<CrusadeRival> Rivals
    {
      get
      {
        return _rivals;
      }
      set
      {
        __isset.rivals = true;
        this._rivals = value;
      }
    }

    /// <summary>
    /// 深拷贝
    /// </summary>
    /// <returns></returns>
    public CrusadeAutoTestResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<CrusadeAutoTestResponse>(this);
    }

    /// <summary>
    /// Decodes field headers until the Stop marker and matches each by numeric ID. An unknown ID,
    /// or a known ID with an unexpected wire type, is passed over with TProtocolUtil.Skip, so
    /// decoding continues past it.
    /// </summary>
    public void Read (TProtocol iprot)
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
            if (field.Type == TType.I32) {
              TeamLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh Deck replaces any previous one and then reads its own fields from the same
              // protocol.
              Decks = new Deck();
              Decks.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // The list is replaced rather than appended to and receives exactly as many
                // elements as the header's count; a count of 0 leaves an empty list that is still
                // flagged as set.
                Rivals = new List<CrusadeRival>();
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  CrusadeRival _elem = new CrusadeRival();
                  _elem.Read(iprot);
                  Rivals.Add(_elem);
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

    /// <summary>
    /// Emits only flagged fields, in ID order 1 to 3. A TeamLevel set to 0 is still written, while
    /// a flagged but null Decks or Rivals is left out.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrusadeAutoTestResponse");
      oprot.WriteStructBegin(struc);
      // One TField is reused, and its name, type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (__isset.teamLevel) {
        field.Name = "teamLevel";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamLevel);
        oprot.WriteFieldEnd();
      }
      if (Decks != null && __isset.decks) {
        field.Name = "decks";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Decks.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Rivals != null && __isset.rivals) {
        field.Name = "rivals";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rivals.Count));
          foreach (CrusadeRival _iter in Rivals)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // This Stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the three values without consulting the flags, and compares Rivals element by
    /// element through TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      CrusadeAutoTestResponse other = that as CrusadeAutoTestResponse;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return System.Object.Equals(TeamLevel, other.TeamLevel)
        && System.Object.Equals(Decks, other.Decks)
        && TCollections.Equals(Rivals, other.Rivals);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in a field's hash, or 0 if the field is unset. For
        // example, with only TeamLevel = 5 set, the steps give 5, then 5*397 = 1985, then 1985*397
        // = 788045.
        hashcode = (hashcode * 397) ^ ((__isset.teamLevel)? TeamLevel.GetHashCode() :0);
        hashcode = (hashcode * 397) ^ ((__isset.decks && Decks != null)? Decks.GetHashCode() :0);
        hashcode = (hashcode * 397) ^ ((__isset.rivals)? TCollections.GetHashCode(Rivals) :0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the flagged, non-null fields, and __first suppresses the comma before the first one;
    /// with only TeamLevel = 5 set, the result is CrusadeAutoTestResponse(TeamLevel: 5).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CrusadeAutoTestResponse(");
      bool __first = true;
      if (__isset.teamLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamLevel: ");
        __sb.Append(TeamLevel);
      }
      if (Decks != null && __isset.decks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Decks: ");
        __sb.Append(Decks== null ? "<null>" : Decks.ToString());
      }
      if (Rivals != null && __isset.rivals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rivals: ");
        TCollections.ToStringAppend(Rivals, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
