/*
 * Holds a player's name, avatar number and localization string and moves them to and from the
 * Thrift wire format. It follows the same flag-driven pattern as NewsEntry: setters raise __isset
 * flags, Write, ToString and GetHashCode consult those flags, and Equals compares the raw values.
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
  public partial class PlayerInfo : TAbstractBase, TBase
  {
    private string _name;
    private int _avatarId;
    private string _localization;

    [UnityEngine.SerializeField]
    public string Name
    {
      get { return _name; }
      set { __isset.name = true; _name = value; }
    }

    [UnityEngine.SerializeField]
    public int AvatarId
    {
      get { return _avatarId; }
      // AvatarId is a value type, so its flag alone records whether it was set. An unset instance
      // reads 0, the same as one explicitly set to 0.
      set { __isset.avatarId = true; _avatarId = value; }
    }

    [UnityEngine.SerializeField]
    public string Localization
    {
      get { return _localization; }
      set { __isset.localization = true; _localization = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool name;
      public bool avatarId;
      public bool localization;
    }

    public PlayerInfo() {
    }

    public PlayerInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PlayerInfo>(this);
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
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // The avatar must arrive as I32. Any other type is skipped, and AvatarId and its flag
            // stay as they were.
            if (field.Type == TType.I32) {
              AvatarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Localization = iprot.ReadString();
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
      TStruct struc = new TStruct("PlayerInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // There is no null check here. A flagged AvatarId of 0 is still written, while an unflagged
      // one is left out of the stream.
      if (__isset.avatarId) {
        field.Name = "avatarId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AvatarId);
        oprot.WriteFieldEnd();
      }
      if (Localization != null && __isset.localization) {
        field.Name = "localization";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Localization);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlayerInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // AvatarId is boxed and compared as an int, so an unset instance equals one whose AvatarId
      // was explicitly set to 0.
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(AvatarId, other.AvatarId)
        && System.Object.Equals(Localization, other.Localization);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.name && Name != null) ? Name.GetHashCode() : 0);
        // An int hashes to itself, so a flagged AvatarId of 0 and an unset one both contribute 0
        // at this step.
        hashcode = (hashcode * 397) ^ ((__isset.avatarId) ? AvatarId.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.localization && Localization != null) ? Localization.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("PlayerInfo(");
      bool __first = true;
      if (Name != null && __isset.name) { __sb.Append(__first ? "" : ", ").Append("Name: "); __sb.Append(Name); __first = false; }
      // AvatarId is appended as a number whenever it is flagged, so it appears even when it is 0.
      if (__isset.avatarId) { __sb.Append(__first ? "" : ", ").Append("AvatarId: "); __sb.Append(AvatarId); __first = false; }
      if (Localization != null && __isset.localization) { __sb.Append(__first ? "" : ", ").Append("Localization: "); __sb.Append(Localization); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
