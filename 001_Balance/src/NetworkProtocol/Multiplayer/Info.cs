/*
 * Wraps an optional Arena and an optional Crusade into one Thrift struct with field IDs 1 and 2.
 * Setters mark the __isset flags. Read builds a fresh nested object for each matching Struct field
 * and lets that object read its own content. Write emits a field only when its flag is set and the
 * object is non-null, and the nested Write supplies the body. Equals, GetHashCode and ToString
 * defer to the nested objects' own overrides.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol.Multiplayer
{
  [Serializable]
  public class Info : TAbstractBase, TBase
  {
    [SerializeField]
    private Arena _arena;
    [SerializeField]
    private Crusade _crusade;

    [NonSerialized]
    public Info.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool arena;
      public bool crusade;
    }

    public Arena Arena
    {
      get
      {
        return _arena;
      }
      // Assigning null marks the flag, yet Write and ToString still omit a null Arena and
      // GetHashCode counts it as 0.
      set
      {
        __isset.arena = true;
        this._arena = value;
      }
    }

    public Crusade Crusade
    {
      get
      {
        return _crusade;
      }
      set
      {
        __isset.crusade = true;
        this._crusade = value;
      }
    }

    public Info Copy()
    {
      return TSerializer.Copy<Info>(this);
    }

    /// <summary>
    /// Fields absent from the stream keep the values this instance already had.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Assigning through the property marks the flag before the nested Read runs, so the
              // flag stays set even if that Read throws partway.
              Arena = new Arena();
              Arena.Read(iprot);
            } else { 
              // A known ID carrying a non-Struct type is skipped, and the property keeps its
              // previous value.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Crusade = new Crusade();
              Crusade.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any other ID is skipped whole so that later fields still decode.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Info");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Arena != null && __isset.arena) {
        field.Name = "arena";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Arena.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The nested struct is bracketed by WriteFieldBegin and WriteFieldEnd, and Crusade.Write
      // writes everything in between.
      if (Crusade != null && __isset.crusade) {
        field.Name = "crusade";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Crusade.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as Info;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals returns true when both values are null and otherwise calls the nested
      // Equals.
      return System.Object.Equals(Arena, other.Arena)
        && System.Object.Equals(Crusade, other.Crusade);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.arena && Arena != null) ? Arena.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.crusade && Crusade != null) ? Crusade.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("Info(");
      bool __first = true;
      // With only Crusade set, the output is "Info(Crusade: ...)" with no leading separator.
      if (Arena != null && __isset.arena) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Arena: ");
        __sb.Append((Arena == null) ? "<null>" : Arena.ToString());
      }
      if (Crusade != null && __isset.crusade) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Crusade: ");
        __sb.Append((Crusade == null) ? "<null>" : Crusade.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
