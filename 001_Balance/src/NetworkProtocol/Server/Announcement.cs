/*
 * Wraps one server announcement that carries an id, a channel and a timestamp plus a payload
 * struct, a room-message or a private-message announcement, and reads and writes it as a Thrift
 * struct with field ids 1 to 5. A static constructor uses reflection to collect the public
 * properties whose type implements IAnnouncement. AnnouncementType walks those properties on first
 * use to find the payload that is set, caches its type and exposes the payload through
 * announcement. Each property setter raises an Isset flag that decides what Write, GetHashCode and
 * ToString include, while Equals compares all values regardless of those flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;


namespace NetworkProtocol.Server
{
  [Serializable]
  public class Announcement : TAbstractBase, TBase
  {
    /// <summary>
    /// Keyed by property type, so two properties of the same type would make Add throw in the
    /// static constructor; it is filled once and only read afterwards.
    /// </summary>
    private static Dictionary<Type, PropertyInfo> propertiesByType = new Dictionary<Type, PropertyInfo>();

    /// <summary>
    /// Runs once before the type is first used. Every public instance property whose type is
    /// assignable to IAnnouncement is registered, so a new payload property is picked up by
    /// AnnouncementType without further code.
    /// </summary>
    static Announcement()
    {
      foreach (var property in typeof(Announcement).GetProperties(BindingFlags.Instance | BindingFlags.Public))
      {
        if (typeof(IAnnouncement).IsAssignableFrom(property.PropertyType))
        {
          propertiesByType.Add(property.PropertyType, property);
        }
      }
    }
    
    /// <summary>
    /// Cache for AnnouncementType; it stays null until a non-null payload has been found.
    /// </summary>
    private Type announcementType;
    /// <summary>
    /// Only assigned inside the AnnouncementType getter, so it stays null until that getter has
    /// been read.
    /// </summary>
    public IAnnouncement announcement { get; private set; }
    /// <summary>
    /// The first read scans the registered properties in dictionary order and stops at the first
    /// non-null value. Later reads return the cached type even if the payload properties change
    /// afterwards.
    /// </summary>
    public Type AnnouncementType
    { 
      get 
      {
        if (announcementType == null)
        {
          foreach (var kvp in propertiesByType)
          {
            // Each probe overwrites announcement, so when nothing is found it ends up null.
            announcement = (IAnnouncement) kvp.Value.GetValue(this, new object[0]);
            if (announcement != null)
            {
              announcementType = kvp.Key;
              break;
            }
          }
          
          // With no payload set, this logs an error and returns null, and the scan repeats on the
          // next read because nothing was cached.
          if (announcementType == null)
          {
            Log.e("Announcement type unknown");
          }
        }
        
        return announcementType;
      }
    }

    /// <summary>
    /// One flag per field, raised by the property setter even when null is assigned; Read raises a
    /// flag only for fields it actually decodes.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool channel;
      public bool timestamp;
      public bool roomMessageAnnouncement;
      public bool privateMessageAnnouncement;
    }

    /// <summary>
    /// Logger using LogModuleConfigs.Announcement as its configuration type.
    /// </summary>
    private class Log : LogModule<LogModuleConfigs.Announcement> {}

    private string _id;
    private string _channel;
    private long _timestamp;
    private RoomMessageAnnouncement _roomMessageAnnouncement;
    private PrivateMessageAnnouncement _privateMessageAnnouncement;

    [NonSerialized]
    public Isset __isset;
	#region XmlSerializer support
	
    [UnityEngine.SerializeField]
    public string Id
    {
      get 
      {
        return _id;
      }
      set 
      {
        __isset.id = true;
        this._id = value;
      }
    }

    [UnityEngine.SerializeField]
    public string Channel
    {
      get 
      {
        return _channel;
      }
      set 
      {
        __isset.channel = true;
        this._channel = value;
      }
    }

    [UnityEngine.SerializeField]
    public long Timestamp
    {
      get 
      {
        return _timestamp;
      }
      set 
      {
        __isset.timestamp = true;
        this._timestamp = value;
      }
    }

    [UnityEngine.SerializeField]
    public RoomMessageAnnouncement RoomMessageAnnouncement
    {
      get 
      {
        return _roomMessageAnnouncement;
      }
      set 
      {
        __isset.roomMessageAnnouncement = true;
        this._roomMessageAnnouncement = value;
      }
    }

    [UnityEngine.SerializeField]
    public PrivateMessageAnnouncement PrivateMessageAnnouncement
    {
      get 
      {
        return _privateMessageAnnouncement;
      }
      set 
      {
        __isset.privateMessageAnnouncement = true;
        this._privateMessageAnnouncement = value;
      }
    }
    #endregion


    public Announcement Copy() {
      return TSerializer.Copy<Announcement>(this);
    }
    
    /// <summary>
    /// Decodes fields by id in whatever order they arrive: 1 Id, 2 Timestamp, 3 room payload, 4
    /// private payload, 5 Channel. A field with an unknown id, or a known id with the wrong wire
    /// type, is skipped and its flag stays false.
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Channel = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Creates the nested struct and assigns it through the setter before reading into
              // it, so the flag is set even if the nested read finds no fields.
              this.RoomMessageAnnouncement = new RoomMessageAnnouncement();
              this.RoomMessageAnnouncement.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              this.PrivateMessageAnnouncement = new PrivateMessageAnnouncement();
              this.PrivateMessageAnnouncement.Read(iprot);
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
    /// Writes fields in id order 1 to 5. Reference fields need both a non-null value and a set
    /// flag, while Timestamp needs only its flag, so a set Timestamp of 0 is still written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Announcement");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (RoomMessageAnnouncement != null && __isset.roomMessageAnnouncement) {
        field.Name = "roomMessageAnnouncement";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        this.RoomMessageAnnouncement.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PrivateMessageAnnouncement != null && __isset.privateMessageAnnouncement) {
        field.Name = "privateMessageAnnouncement";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        this.PrivateMessageAnnouncement.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Channel has the highest id, 5, so it is written last even though ToString prints it
      // second.
      if (Channel != null && __isset.channel) {
        field.Name = "channel";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Channel);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all five values with Object.Equals whether or not they were set, so nested payloads
    /// are compared through their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Announcement;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(Channel, other.Channel)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(RoomMessageAnnouncement, other.RoomMessageAnnouncement)
        && System.Object.Equals(PrivateMessageAnnouncement, other.PrivateMessageAnnouncement);
    }
    
    /// <summary>
    /// Each step multiplies the running value by 397 and XORs in the next field; an unset field
    /// adds 0 but still shifts earlier fields. Example with only Timestamp set to 5: Id and Channel
    /// give 0, Timestamp gives 0*397 ^ 5 = 5, the room payload gives 5*397 = 1985, and the private
    /// payload gives 1985*397 = 788045.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.id ? ((Id != null) ? Id.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.channel ? ((Channel != null) ? Channel.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.timestamp ? Timestamp.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.roomMessageAnnouncement ? ((RoomMessageAnnouncement != null) ? RoomMessageAnnouncement.GetHashCode() : 0) : 0);
        hashcode = (hashcode * 397) ^ (__isset.privateMessageAnnouncement ? ((PrivateMessageAnnouncement != null) ? PrivateMessageAnnouncement.GetHashCode() : 0) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Prints Id, Channel, Timestamp, room payload and private payload in that order, which differs
    /// from the wire order, and leaves out any field that is unset or null; nested payloads print
    /// through their own ToString. With only Id "a" set, the result is Announcement(Id: a).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Announcement(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Channel != null && __isset.channel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Channel: ");
        __sb.Append(Channel);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (RoomMessageAnnouncement != null && __isset.roomMessageAnnouncement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RoomMessageAnnouncement: ");
        __sb.Append(RoomMessageAnnouncement== null ? "<null>" : RoomMessageAnnouncement.ToString());
      }
      if (PrivateMessageAnnouncement != null && __isset.privateMessageAnnouncement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrivateMessageAnnouncement: ");
        __sb.Append(PrivateMessageAnnouncement== null ? "<null>" : PrivateMessageAnnouncement.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
