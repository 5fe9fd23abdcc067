/*
 * Wraps a list of LocalNotification records for transport over a Thrift protocol, using a single
 * field at ID 1. The setter flags the field in __isset. Write emits the list only when it is
 * flagged and non-null, writing a struct-typed list header and then each element through its own
 * Write. Read rebuilds the list by calling LocalNotification.Read per element and skips any other
 * field IDs or types.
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
  public partial class LocalNotifications : TAbstractBase, TBase
  {
    private List<LocalNotification> _notifications;

    [UnityEngine.SerializeField]
    public List<LocalNotification> Notifications
    {
      get { return _notifications; }
      set { __isset.notifications = true; _notifications = value; }
    }


    /// <summary>
    /// Single presence flag; Write, GetHashCode and ToString check it, Equals does not.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool notifications;
    }

    public LocalNotifications() {
    }

    public LocalNotifications Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<LocalNotifications>(this);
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
            if (field.Type == TType.List) {
              {
                // A new list is created on each Read, so an empty wire list yields an empty,
                // flagged Notifications.
                Notifications = new List<LocalNotification>();
                TList _list33 = iprot.ReadListBegin();
                for( int _i33 = 0; _i33 < _list33.Count; ++_i33)
                {
                  LocalNotification _elem33;
                  _elem33 = new LocalNotification();
                  _elem33.Read(iprot);
                  Notifications.Add(_elem33);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 that is not a list is consumed and dropped, and Notifications keeps its
              // previous value.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID other than 1 is skipped, so extra fields do not break parsing.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LocalNotifications");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the list is unflagged or null, only the Stop marker is written, producing an empty
      // struct.
      if (Notifications != null && __isset.notifications) {
        field.Name = "notifications";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Notifications.Count));
          foreach (LocalNotification _iter34 in Notifications)
          {
            _iter34.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LocalNotifications;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the two lists through TCollections.Equals, ignoring the flag.
      return TCollections.Equals(Notifications, other.Notifications);
    }

    /// <summary>
    /// With a single field the result is 0*397 XOR the list hash, which is just the list hash, or 0
    /// when unset or null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.notifications && Notifications != null) ? TCollections.GetHashCode(Notifications) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("LocalNotifications(");
      bool __first = true;
      if (Notifications != null && __isset.notifications) { __sb.Append(__first ? "" : ", ").Append("Notifications: "); TCollections.ToStringAppend(Notifications, __sb); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
