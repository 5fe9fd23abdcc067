/*
 * Describes a mail item delivered to the client: four optional strings (sender, caption,
 * description, icon URL) and a list of reward item instances, serialized as Thrift fields 1 to 5.
 * Every setter raises its own __isset flag. Read fills the fields through those setters, and
 * Write, GetHashCode and ToString cover only the fields that are flagged and non-null. The rewards
 * list is decoded and encoded element by element, with each ItemInstance reading or writing
 * itself. The class also implements IMessageToClient.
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
  public partial class MailClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    private string _sender;
    private string _caption;
    private string _description;
    private string _iconUrl;
    /// <summary>
    /// Reward items in wire order; the setter stores the list reference it is given, so later
    /// changes to that list show up in this message.
    /// </summary>
    private List<Inventory.ItemInstance> _rewards;

    [UnityEngine.SerializeField]
    public string Sender
    {
      get { return _sender; }
      set { __isset.sender = true; _sender = value; }
    }

    [UnityEngine.SerializeField]
    public string Caption
    {
      get { return _caption; }
      set { __isset.caption = true; _caption = value; }
    }

    [UnityEngine.SerializeField]
    public string Description
    {
      get { return _description; }
      set { __isset.description = true; _description = value; }
    }

    [UnityEngine.SerializeField]
    public string IconUrl
    {
      get { return _iconUrl; }
      set { __isset.iconUrl = true; _iconUrl = value; }
    }

    [UnityEngine.SerializeField]
    public List<Inventory.ItemInstance> Rewards
    {
      get { return _rewards; }
      set { __isset.rewards = true; _rewards = value; }
    }


    /// <summary>
    /// All five flags start false, so a new message writes an empty struct.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool sender;
      public bool caption;
      public bool description;
      public bool iconUrl;
      public bool rewards;
    }

    public MailClientMessage() {
    }

    public MailClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<MailClientMessage>(this);
    }

    /// <summary>
    /// Fields 1 to 4 must arrive as strings and field 5 as a list. A mismatched wire type, or any
    /// other ID, is skipped and leaves that field unset.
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
              Sender = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Caption = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              IconUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // The new list replaces any earlier Rewards before elements are read, so a field 5
                // announcing zero elements still leaves Rewards set, as an empty non-null list.
                Rewards = new List<Inventory.ItemInstance>();
                // The list header supplies the element count, and the loop reads exactly that many
                // ItemInstance structs, each through its own Read, before ReadListEnd closes the
                // list.
                TList _list41 = iprot.ReadListBegin();
                for( int _i41 = 0; _i41 < _list41.Count; ++_i41)
                {
                  Inventory.ItemInstance _elem41;
                  _elem41 = new Inventory.ItemInstance();
                  _elem41.Read(iprot);
                  Rewards.Add(_elem41);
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
    /// Writes the set fields in ID order 1 to 5, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MailClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Sender != null && __isset.sender) {
        field.Name = "sender";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sender);
        oprot.WriteFieldEnd();
      }
      if (Caption != null && __isset.caption) {
        field.Name = "caption";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Caption);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (IconUrl != null && __isset.iconUrl) {
        field.Name = "iconUrl";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconUrl);
        oprot.WriteFieldEnd();
      }
      if (Rewards != null && __isset.rewards) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header announces struct elements together with Rewards.Count taken before the
          // loop, and a reader then expects exactly that many elements to follow.
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (Inventory.ItemInstance _iter42 in Rewards)
          {
            _iter42.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MailClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The strings compare by value through Object.Equals. Rewards goes through
      // TCollections.Equals, so two distinct lists holding equal items in the same order can
      // match, where List's own Equals compares references.
      return System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(Caption, other.Caption)
        && System.Object.Equals(Description, other.Description)
        && System.Object.Equals(IconUrl, other.IconUrl)
        && TCollections.Equals(Rewards, other.Rewards);
    }

    /// <summary>
    /// Uses the same 397-multiply XOR fold over five fields, with 0 for an unset or null field.
    /// With only Sender set, hashing to s, the result is s*397^4, wrapped to 32 bits. With only
    /// Rewards set, it is the value from TCollections.GetHashCode itself.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.sender && Sender != null) ? Sender.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.caption && Caption != null) ? Caption.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.description && Description != null) ? Description.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.iconUrl && IconUrl != null) ? IconUrl.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.rewards && Rewards != null) ? TCollections.GetHashCode(Rewards) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// With Caption "Hi" and IconUrl "x" set, the result is MailClientMessage(Caption: Hi, IconUrl:
    /// x).
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("MailClientMessage(");
      bool __first = true;
      if (Sender != null && __isset.sender) { __sb.Append(__first ? "" : ", ").Append("Sender: "); __sb.Append(Sender); __first = false; }
      if (Caption != null && __isset.caption) { __sb.Append(__first ? "" : ", ").Append("Caption: "); __sb.Append(Caption); __first = false; }
      if (Description != null && __isset.description) { __sb.Append(__first ? "" : ", ").Append("Description: "); __sb.Append(Description); __first = false; }
      if (IconUrl != null && __isset.iconUrl) { __sb.Append(__first ? "" : ", ").Append("IconUrl: "); __sb.Append(IconUrl); __first = false; }
      // TCollections.ToStringAppend writes the elements into the same builder, whereas appending
      // the list directly would print only its type name.
      if (Rewards != null && __isset.rewards) { __sb.Append(__first ? "" : ", ").Append("Rewards: "); TCollections.ToStringAppend(Rewards, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
