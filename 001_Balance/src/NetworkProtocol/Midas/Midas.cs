/*
 * Holds one Thrift-serialized counter, Consumed, and checks it against a limit taken from game
 * settings. The property setter also raises a matching flag in __isset. Write, GetHashCode and
 * ToString read that flag, so a value that was assigned is sent even when it is zero, and a value
 * that was never assigned is left off the wire. Read walks the incoming fields until the stop
 * marker and assigns through the setter, so a decoded field is flagged as set too.
 */
using System;
using System.Text;
using Thrift.Collections;
using Thrift.Transport;
using Thrift.Protocol;
using Thrift;

namespace NetworkProtocol.Midas
{
    [Serializable]
    public class Midas : TAbstractBase, TBase
    {
        public bool IsChancesAvailable()
        {
            // Strict less-than against midasTimes of the vip entry chosen by R.profile.VipStatus:
            // with midasTimes 3, Consumed 2 gives true and Consumed 3 gives false.
            return this.Consumed < B.gameSettings.vip[R.profile.VipStatus].midasTimes;
        }


        private int _consumed;

        [UnityEngine.SerializeField]
        public int Consumed
        {
            get
            {
                return this._consumed;
            }
            set
            {
                this.__isset.consumed = true;
                this._consumed = value;
            }
        }


        [Serializable]
        public struct Isset
        {
            public bool consumed;
        }

        [NonSerialized]
        public Isset __isset;

        public Midas Copy()
        {
            return Thrift.Unity.Transport.TSerializer.Copy<Midas>(this);
        }

        #region TBase Members

        /// <summary>
        /// Field 1 is taken only when its wire type is I32. Any other type or unknown ID is
        /// skipped. A field missing from the stream leaves the current value and its flag as they
        /// were.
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
                                this.Consumed = iprot.ReadI32();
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
            TStruct struc = new TStruct("Midas");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (this.__isset.consumed)
            {
                field.Name = "consumed";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(this.Consumed);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        #endregion
        public override bool Equals(object that)
        {
            var other = that as Midas;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares values only, not the __isset flags, so an unset instance equals one
            // explicitly set to 0.
            return object.Equals(this.Consumed, other.Consumed);
        }
        public override int GetHashCode()
        {
            var hashcode = 0;
            // A set Consumed of 5 gives (0 * 397) ^ 5 = 5; an unset one gives 0.
            hashcode = (hashcode * 397) ^ (this.__isset.consumed ? this.Consumed.GetHashCode() : 0);
            return hashcode;
        }

        public override string ToString()
        {
            // Yields "Midas(Consumed: 5)" when the field is set and "Midas()" otherwise.
            var sb = new StringBuilder("Midas(");
            var first = true;
            if (this.__isset.consumed)
            {
                if (!first) sb.Append(", ");
                first = false;
                sb.Append("Consumed: ");
                sb.Append(this.Consumed);
            }
            sb.Append(")");
            return sb.ToString();
        }
    }
}
