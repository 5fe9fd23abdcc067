/*
 * Defines two Thrift structs of identical shape, LocalNotification and ServerNotification, each
 * pairing a notification type enum on field 1 with an enabled flag on field 2. Id exposes the
 * enum's integer value for INotification callers. Setters raise __isset flags and Read assigns
 * through those setters. Write, GetHashCode and ToString include a field only when its flag is
 * set, while Equals compares the raw values. Each class has its own copy of this logic, so a
 * change to one wire layout has to be repeated in the other by hand.
 */
using System;
using System.Text;
using Thrift.Collections;
using Thrift.Transport;
using Thrift.Protocol;
using Thrift;

namespace NetworkProtocol
{
    [Serializable]
    public class LocalNotification : TAbstractBase, TBase, INotification
    {
        /// <summary>
        /// Computed from Type and neither stored nor serialized. An unset Type is the enum's zero
        /// value, so Id is then 0.
        /// </summary>
        public int Id
        {
            get
            {
                return (int)Type;
            }
        }

        private LocalNotificationType _type;

        /// <summary>
        /// <seealso cref="LocalNotificationType"/> 
        /// </summary>
        [UnityEngine.SerializeField]
        public LocalNotificationType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                // Marks the field set even when assigning the enum's default, so Write still emits
                // it.
                this.__isset.type = true;
                this._type = value;
            }
        }

        private bool _enabled;

        [UnityEngine.SerializeField]
        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this.__isset.enabled = true;
                this._enabled = value;
            }
        }


        [Serializable]
        public struct Isset
        {
            public bool type;
            public bool enabled;
        }

        /// <summary>
        /// NonSerialized keeps the flags out of [Serializable]-based serialization, so that path
        /// restores values with every flag false.
        /// </summary>
        [NonSerialized]
        public Isset __isset;

        public LocalNotification Copy()
        {
            return Thrift.Unity.Transport.TSerializer.Copy<LocalNotification>(this);
        }

        #region TBase Members

        public void Read(TProtocol iprot)
        {
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    TField field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.I32)
                            {
                                // The wire int is cast straight to LocalNotificationType. C# enum
                                // casts do not check that the value is a defined member, so an
                                // unknown number is kept as-is and round-trips unchanged through
                                // Write.
                                this.Type = (LocalNotificationType)iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            // A field 2 of any type other than Bool is skipped, leaving Enabled
                            // and its flag unchanged.
                            if (field.Type == TType.Bool)
                            {
                                this.Enabled = iprot.ReadBool();
                            }
                            else
                            {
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
        }

        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("LocalNotification");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // With neither flag set, only the stop marker is written. The enum goes out as its int
            // value on field 1.
            if (this.__isset.type)
            {
                field.Name = "type";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32((int)this.Type);
                oprot.WriteFieldEnd();
            }
            if (this.__isset.enabled)
            {
                field.Name = "enabled";
                field.Type = TType.Bool;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(this.Enabled);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        #endregion
        public override bool Equals(object that)
        {
            var other = that as LocalNotification;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Ignores __isset, so an instance with nothing assigned equals one explicitly set to
            // the zero type and false.
            return (object.Equals(this.Type, other.Type)) && (object.Equals(this.Enabled, other.Enabled));
        }
        public override int GetHashCode()
        {
            var hashcode = 0;
            // Example: if Type's hash is 3 and Enabled is true (hash 1), the steps give 0 ^ 3 = 3,
            // then 1191 ^ 1 = 1190. Unset fields contribute 0.
            hashcode = (hashcode * 397) ^ (this.__isset.type ? (int)Type.GetHashCode() : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.enabled ? this.Enabled.GetHashCode() : 0);
            return hashcode;
        }

        public override string ToString()
        {
            // Append writes the enum through its ToString and a bool as True or False. With only
            // Enabled set, the result is "LocalNotification(Enabled: True)".
            var sb = new StringBuilder("LocalNotification(");
            var first = true;
            if (this.__isset.type)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Type: ");
                sb.Append(this.Type);
            }
            if (this.__isset.enabled)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Enabled: ");
                sb.Append(this.Enabled);
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
    /// <summary>
    /// Same as LocalNotification but typed by ServerNotificationType. Field IDs, wire types and
    /// hashing match, so both write the same field layout and differ only in the struct name passed
    /// to WriteStructBegin.
    /// </summary>
    [Serializable]
    public class ServerNotification : TAbstractBase, TBase, INotification
    {
        /// <summary>
        /// Derived from Type as in LocalNotification. The two classes use different enum types, so
        /// the same Id number can come from both.
        /// </summary>
        public int Id
        {
            get
            {
                return (int)Type;
            }
        }

        private ServerNotificationType _type;

        /// <summary>
        /// <seealso cref="ServerNotificationType"/> 
        /// </summary>
        [UnityEngine.SerializeField]
        public ServerNotificationType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                // Setting either property flags it for Write, and decoding through Read does the
                // same.
                this.__isset.type = true;
                this._type = value;
            }
        }

        private bool _enabled;

        [UnityEngine.SerializeField]
        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this.__isset.enabled = true;
                this._enabled = value;
            }
        }


        [Serializable]
        public struct Isset
        {
            public bool type;
            public bool enabled;
        }

        [NonSerialized]
        public Isset __isset;

        public ServerNotification Copy()
        {
            return Thrift.Unity.Transport.TSerializer.Copy<ServerNotification>(this);
        }

        #region TBase Members

        /// <summary>
        /// Dispatches the same way as LocalNotification.Read. IDs 1 and 2 with matching types are
        /// kept, and everything else is skipped until the stop marker.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    TField field = iprot.ReadFieldBegin();
                    if (field.Type == TType.Stop)
                    {
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == TType.I32)
                            {
                                // Unchecked enum cast: a number with no ServerNotificationType
                                // member is stored as-is.
                                this.Type = (ServerNotificationType)iprot.ReadI32();
                            }
                            else
                            {
                                TProtocolUtil.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == TType.Bool)
                            {
                                this.Enabled = iprot.ReadBool();
                            }
                            else
                            {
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
        }

        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("ServerNotification");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            // Fields are written in ID order and only when flagged, as in LocalNotification.Write.
            if (this.__isset.type)
            {
                field.Name = "type";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32((int)this.Type);
                oprot.WriteFieldEnd();
            }
            if (this.__isset.enabled)
            {
                field.Name = "enabled";
                field.Type = TType.Bool;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(this.Enabled);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        #endregion
        public override bool Equals(object that)
        {
            var other = that as ServerNotification;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Value comparison only; the flags play no part.
            return (object.Equals(this.Type, other.Type)) && (object.Equals(this.Enabled, other.Enabled));
        }
        public override int GetHashCode()
        {
            var hashcode = 0;
            // Uses the same 397-based fold as LocalNotification, so a local and a server
            // notification with equal type numbers and flags hash alike. Equals still tells them
            // apart through its type check.
            hashcode = (hashcode * 397) ^ (this.__isset.type ? (int)Type.GetHashCode() : 0);
            hashcode = (hashcode * 397) ^ (this.__isset.enabled ? this.Enabled.GetHashCode() : 0);
            return hashcode;
        }

        public override string ToString()
        {
            // Same format as LocalNotification.ToString but with the prefix "ServerNotification(".
            // With nothing set, the result is "ServerNotification()".
            var sb = new StringBuilder("ServerNotification(");
            var first = true;
            if (this.__isset.type)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Type: ");
                sb.Append(this.Type);
            }
            if (this.__isset.enabled)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Enabled: ");
                sb.Append(this.Enabled);
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
}
