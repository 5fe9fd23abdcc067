/*
 * Thrift struct holding two optional strings, a URL and a channels prefix, which it reads from and
 * writes to a TProtocol as fields 1 and 2. Each property setter also raises a flag in __isset.
 * Read fills the values through those same setters. Write, GetHashCode and ToString include a
 * field only when its flag is set and its value is non-null.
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
  public partial class PushStreamInfo : TAbstractBase, TBase
  {
    private string _url;
    private string _channelsPrefix;

    [UnityEngine.SerializeField]
    public string Url
    {
      get { return _url; }
      set { __isset.url = true; _url = value; }
    }

    [UnityEngine.SerializeField]
    public string ChannelsPrefix
    {
      get { return _channelsPrefix; }
      set { __isset.channelsPrefix = true; _channelsPrefix = value; }
    }


    /// <summary>
    /// All flags start false. Assigning a property sets its flag even when the value is null, and
    /// Read sets a flag only for a field it actually decodes.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool url;
      public bool channelsPrefix;
    }

    public PushStreamInfo() {
    }

    public PushStreamInfo Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PushStreamInfo>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker. A field with an unknown ID, or a known ID with a
    /// non-string wire type, is skipped, so its flag stays false.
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
              Url = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              ChannelsPrefix = iprot.ReadString();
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
    /// Unset or null fields are left out, so a fresh instance writes only the stop marker between
    /// struct begin and end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PushStreamInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Url != null && __isset.url) {
        field.Name = "url";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Url);
        oprot.WriteFieldEnd();
      }
      if (ChannelsPrefix != null && __isset.channelsPrefix) {
        field.Name = "channelsPrefix";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChannelsPrefix);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the two strings by value and does not look at the isset flags.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PushStreamInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Url, other.Url)
        && System.Object.Equals(ChannelsPrefix, other.ChannelsPrefix);
    }

    /// <summary>
    /// Example: with only Url set, the first step gives h(Url) and the second gives h(Url) * 397,
    /// because an unset field contributes 0. The unchecked block lets the multiplication wrap
    /// instead of throwing on overflow.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.url && Url != null) ? Url.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.channelsPrefix && ChannelsPrefix != null) ? ChannelsPrefix.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Produces output such as "PushStreamInfo(Url: x, ChannelsPrefix: y)". __first suppresses the
    /// separator before the first entry, and with nothing set the result is "PushStreamInfo()".
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("PushStreamInfo(");
      bool __first = true;
      if (Url != null && __isset.url) { __sb.Append(__first ? "" : ", ").Append("Url: "); __sb.Append(Url); __first = false; }
      if (ChannelsPrefix != null && __isset.channelsPrefix) { __sb.Append(__first ? "" : ", ").Append("ChannelsPrefix: "); __sb.Append(ChannelsPrefix); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
