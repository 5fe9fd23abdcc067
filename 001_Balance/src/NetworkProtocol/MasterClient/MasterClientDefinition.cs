using System;
using System.Text;
using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity.Transport;
namespace NetworkProtocol.MasterClient{
#if (!SILVERLIGHT && !TOUCH_DEVICE)
	[Serializable]
#endif
	public partial class MasterClientDefinition : TAbstractBase, TBase {
		[SerializeField]
		private string _host;
		public string Host {
			get {
				return _host;
			}
			set {
				__isset.host = true;
				this._host = value;
			}
		}

		[SerializeField]
		private string _port;
		public string Port {
			get {
				return _port;
			}
			set {
				__isset.port = true;
				this._port = value;
			}
		}


		[NonSerialized]
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool host;
			public bool port;
		}

		public MasterClientDefinition() {
		}

		public MasterClientDefinition Copy() {
			return TSerializer.Copy<MasterClientDefinition>(this);
		}


		public void Read(TProtocol iprot) {
			iprot.ReadStructBegin();
			while (true)
			{
				TField field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.String) {
							Host = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String) {
							Port = iprot.ReadString();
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
			TStruct struc = new TStruct("MasterClientDefinition");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (Host != null && __isset.host) {
				field.Name = "host";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Host);
				oprot.WriteFieldEnd();
			}
			if (Port != null && __isset.port) {
				field.Name = "port";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Port);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that) {
			var other = that as MasterClientDefinition;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return System.Object.Equals(Host, other.Host)
				&& System.Object.Equals(Port, other.Port);
		}

		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (__isset.host ? (Host == null ? 0 : Host.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.port ? (Port == null ? 0 : Port.GetHashCode()) : 0);
			}
			return hashcode;
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("MasterClientDefinition(");
			bool __first = true;
			if (Host != null && __isset.host) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Host: ");
				__sb.Append(Host);
			}
			if (Port != null && __isset.port) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Port: ");
				__sb.Append(Port);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
