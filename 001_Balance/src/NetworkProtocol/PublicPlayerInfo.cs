/*
 * Holds a player's public identity (a uuid string, a nested PlayerInfo and an integer level) and
 * moves it through Thrift protocols. Each property setter also raises its flag in __isset. Write
 * emits only fields whose flag is raised, and for the two reference fields only when they are also
 * non-null. Read fills fields by numeric ID through those same setters, so anything read back is
 * flagged as set. Equals compares the three values and ignores the flags, while GetHashCode and
 * ToString leave out fields that are not flagged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol
{
  [Serializable]
  public partial class PublicPlayerInfo : TAbstractBase, TBase
  {
    private string _uuid;
    private PlayerInfo _info;
    private int _level;

    [UnityEngine.SerializeField]
    public string Uuid
    {
      get { return _uuid; }
      set { __isset.uuid = true; _uuid = value; }
    }

    [UnityEngine.SerializeField]
    public PlayerInfo Info
    {
      get { return _info; }
      set { __isset.info = true; _info = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      set { __isset.level = true; _level = value; }
    }


    /// <summary>
    /// Marked NonSerialized, so serializers that honor that attribute leave these flags at their
    /// defaults of false.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      /// <summary>
      /// Each flag becomes true when the matching property is assigned, even when the value
      /// assigned is null.
      /// </summary>
      public bool uuid;
      public bool info;
      public bool level;
    }

    public PublicPlayerInfo() {
    }

    public PublicPlayerInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PublicPlayerInfo>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop field marks the end of the struct. Any field ID not listed below is skipped until
        // Stop arrives.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with the expected ID but another wire type is skipped, not read, so the
            // stream stays aligned for the next field and Uuid keeps its previous value.
            if (field.Type == TType.String) {
              Uuid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh PlayerInfo is created and then reads its own nested struct from the same
              // protocol, consuming bytes up to that struct's own Stop.
              Info = new PlayerInfo();
              Info.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by their declared type, so extra fields from a sender
          // with a wider schema do not break decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PublicPlayerInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A uuid that is flagged but null is omitted, so a reader of this output sees no field 1 at
      // all.
      if (Uuid != null && __isset.uuid) {
        field.Name = "uuid";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Uuid);
        oprot.WriteFieldEnd();
      }
      if (Info != null && __isset.info) {
        field.Name = "info";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Info.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Level is a value type, so only the flag decides. A Level that was never assigned is not
      // sent, even though it reads as 0 locally.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PublicPlayerInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Uuid, other.Uuid)
        && System.Object.Equals(Info, other.Info)
        && System.Object.Equals(Level, other.Level);
    }

    public override int GetHashCode() {
      // Hash of set fields: h = ((h*397) ^ x) per field, wrapping on overflow. For a uuid hash of
      // 5, no info and level 2: 5, then 5*397 = 1985 ^ 0 = 1985, then 1985*397 = 788045 ^ 2 =
      // 788047.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.uuid && Uuid != null) ? Uuid.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.info && Info != null) ? Info.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("PublicPlayerInfo(");
      bool __first = true;
      // Only flagged, non-null fields appear. The separator ", " is added before every field after
      // the first, giving for example "PublicPlayerInfo(Uuid: x, Level: 3)".
      if (Uuid != null && __isset.uuid) { __sb.Append(__first ? "" : ", ").Append("Uuid: "); __sb.Append(Uuid); __first = false; }
      if (Info != null && __isset.info) { __sb.Append(__first ? "" : ", ").Append("Info: "); __sb.Append(Info); __first = false; }
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
