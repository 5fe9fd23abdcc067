/*
 * Holds one news item as four optional strings and converts it to and from the Thrift wire format.
 * Each property setter raises a matching flag in __isset. Those flags, together with a null check,
 * decide which fields Write emits, which ToString prints and which values feed GetHashCode. Read
 * walks the incoming fields by ID and assigns them through the setters, so whatever it reads is
 * flagged and will be written again. Equals compares the four values alone and ignores the flags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.News
{
  [Serializable]
  public partial class NewsEntry : TAbstractBase, TBase
  {
    private string _caption;
    private string _dateDescription;
    private string _iconUrl;
    private string _action;

    [UnityEngine.SerializeField]
    public string Caption
    {
      get { return _caption; }
      // The flag is raised even when value is null. Write and ToString still skip a null string,
      // so setting null looks the same on the wire as never setting the field.
      set { __isset.caption = true; _caption = value; }
    }

    [UnityEngine.SerializeField]
    public string DateDescription
    {
      get { return _dateDescription; }
      set { __isset.dateDescription = true; _dateDescription = value; }
    }

    [UnityEngine.SerializeField]
    public string IconUrl
    {
      get { return _iconUrl; }
      set { __isset.iconUrl = true; _iconUrl = value; }
    }

    [UnityEngine.SerializeField]
    public string Action
    {
      get { return _action; }
      set { __isset.action = true; _action = value; }
    }


    /// <summary>
    /// One bool per field, set to true once that field's setter runs; nothing in this class clears
    /// them. Because the field is public, a caller can lower a flag to drop a field from Write
    /// while the stored value stays.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool caption;
      public bool dateDescription;
      public bool iconUrl;
      public bool action;
    }

    public NewsEntry() {
    }

    public NewsEntry Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<NewsEntry>(this);
    }

    /// <summary>
    /// Reads fields until the Stop marker; IDs 1 to 4 must arrive as strings or they are skipped.
    /// Fields absent from the stream keep whatever this instance already held, and a repeated ID
    /// overwrites the earlier value.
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
              Caption = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              DateDescription = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              IconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Action = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // An unknown ID is skipped whole, so a sender with extra fields can still be read here.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 4, reusing one TField and overwriting its name, type and ID
    /// each time. It ends with the Stop marker that Read loops until.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("NewsEntry");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Caption != null && __isset.caption) {
        field.Name = "caption";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Caption);
        oprot.WriteFieldEnd();
      }
      if (DateDescription != null && __isset.dateDescription) {
        field.Name = "dateDescription";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DateDescription);
        oprot.WriteFieldEnd();
      }
      if (IconUrl != null && __isset.iconUrl) {
        field.Name = "iconUrl";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconUrl);
        oprot.WriteFieldEnd();
      }
      if (Action != null && __isset.action) {
        field.Name = "action";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Action);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the four strings by value with Object.Equals, so two nulls match.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as NewsEntry;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Caption, other.Caption)
        && System.Object.Equals(DateDescription, other.DateDescription)
        && System.Object.Equals(IconUrl, other.IconUrl)
        && System.Object.Equals(Action, other.Action);
    }

    /// <summary>
    /// Each step multiplies by 397 and XORs in the next field's hash, or 0 when that field is
    /// unflagged or null. With only Caption set, to a string whose hash is h, the result is h *
    /// 397^3 = h * 62,570,773, wrapping in unchecked arithmetic. The same h in Action alone gives
    /// just h, so a field's position changes the result.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.caption && Caption != null) ? Caption.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.dateDescription && DateDescription != null) ? DateDescription.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.iconUrl && IconUrl != null) ? IconUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.action && Action != null) ? Action.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged, non-null fields, and __first keeps the comma off the first entry.
    /// Caption "A" and Action "B" give NewsEntry(Caption: A, Action: B), and an empty entry gives
    /// NewsEntry().
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("NewsEntry(");
      bool __first = true;
      if (Caption != null && __isset.caption) { __sb.Append(__first ? "" : ", ").Append("Caption: "); __sb.Append(Caption); __first = false; }
      if (DateDescription != null && __isset.dateDescription) { __sb.Append(__first ? "" : ", ").Append("DateDescription: "); __sb.Append(DateDescription); __first = false; }
      if (IconUrl != null && __isset.iconUrl) { __sb.Append(__first ? "" : ", ").Append("IconUrl: "); __sb.Append(IconUrl); __first = false; }
      if (Action != null && __isset.action) { __sb.Append(__first ? "" : ", ").Append("Action: "); __sb.Append(Action); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
