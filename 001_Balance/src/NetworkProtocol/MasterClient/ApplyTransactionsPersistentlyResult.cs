using System;
using System.Text;
using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity.Transport;
using NetworkProtocol;
using NetworkProtocol.ServerMessages;
namespace NetworkProtocol.MasterClient{
#if (!SILVERLIGHT && !TOUCH_DEVICE)
	[Serializable]
#endif
	public partial class ApplyTransactionsPersistentlyResult : TAbstractBase, TBase {
		[SerializeField]
		private string _err;
		/// <summary>
		/// Error message.
		/// </summary>
		public string Err {
			get {
				return _err;
			}
			set {
				__isset.err = true;
				this._err = value;
			}
		}

		[SerializeField]
		private NetworkProtocol.ServerMessages.ServerMessageBox _serverMessageBox;
		public NetworkProtocol.ServerMessages.ServerMessageBox ServerMessageBox {
			get {
				return _serverMessageBox;
			}
			set {
				__isset.serverMessageBox = true;
				this._serverMessageBox = value;
			}
		}

		[SerializeField]
		private TimeZone _timeZone;
		public TimeZone TimeZone {
			get {
				return _timeZone;
			}
			set {
				__isset.timeZone = true;
				this._timeZone = value;
			}
		}

		[SerializeField]
		private PublicPlayerInfo _publicPlayerInfo;
		/// <summary>
		/// The public player info.
		/// </summary>
		public PublicPlayerInfo PublicPlayerInfo {
			get {
				return _publicPlayerInfo;
			}
			set {
				__isset.publicPlayerInfo = true;
				this._publicPlayerInfo = value;
			}
		}

		[SerializeField]
		private ServerNotifications _serverNotifications;
		/// <summary>
		/// The server notifications.
		/// </summary>
		public ServerNotifications ServerNotifications {
			get {
				return _serverNotifications;
			}
			set {
				__isset.serverNotifications = true;
				this._serverNotifications = value;
			}
		}

		[SerializeField]
		private TimeZone _trackRegistrationWithTimeZone;
		public TimeZone TrackRegistrationWithTimeZone {
			get {
				return _trackRegistrationWithTimeZone;
			}
			set {
				__isset.trackRegistrationWithTimeZone = true;
				this._trackRegistrationWithTimeZone = value;
			}
		}

		[SerializeField]
		private string _appsFlyerId;
		public string AppsFlyerId {
			get {
				return _appsFlyerId;
			}
			set {
				__isset.appsFlyerId = true;
				this._appsFlyerId = value;
			}
		}


		[NonSerialized]
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool err;
			public bool serverMessageBox;
			public bool timeZone;
			public bool publicPlayerInfo;
			public bool serverNotifications;
			public bool trackRegistrationWithTimeZone;
			public bool appsFlyerId;
		}

		public ApplyTransactionsPersistentlyResult() {
		}

		public ApplyTransactionsPersistentlyResult Copy() {
			return TSerializer.Copy<ApplyTransactionsPersistentlyResult>(this);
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
							Err = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.Struct) {
							ServerMessageBox = new NetworkProtocol.ServerMessages.ServerMessageBox();
							ServerMessageBox.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Struct) {
							TimeZone = new TimeZone();
							TimeZone.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Struct) {
							PublicPlayerInfo = new PublicPlayerInfo();
							PublicPlayerInfo.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.Struct) {
							ServerNotifications = new ServerNotifications();
							ServerNotifications.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Struct) {
							TrackRegistrationWithTimeZone = new TimeZone();
							TrackRegistrationWithTimeZone.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String) {
							AppsFlyerId = iprot.ReadString();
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
			TStruct struc = new TStruct("ApplyTransactionsPersistentlyResult");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (Err != null && __isset.err) {
				field.Name = "err";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Err);
				oprot.WriteFieldEnd();
			}
			if (ServerMessageBox != null && __isset.serverMessageBox) {
				field.Name = "serverMessageBox";
				field.Type = TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				ServerMessageBox.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (TimeZone != null && __isset.timeZone) {
				field.Name = "timeZone";
				field.Type = TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				TimeZone.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (PublicPlayerInfo != null && __isset.publicPlayerInfo) {
				field.Name = "publicPlayerInfo";
				field.Type = TType.Struct;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				PublicPlayerInfo.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (ServerNotifications != null && __isset.serverNotifications) {
				field.Name = "serverNotifications";
				field.Type = TType.Struct;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				ServerNotifications.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (TrackRegistrationWithTimeZone != null && __isset.trackRegistrationWithTimeZone) {
				field.Name = "trackRegistrationWithTimeZone";
				field.Type = TType.Struct;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				TrackRegistrationWithTimeZone.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (AppsFlyerId != null && __isset.appsFlyerId) {
				field.Name = "appsFlyerId";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(AppsFlyerId);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that) {
			var other = that as ApplyTransactionsPersistentlyResult;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return System.Object.Equals(Err, other.Err)
				&& System.Object.Equals(ServerMessageBox, other.ServerMessageBox)
				&& System.Object.Equals(TimeZone, other.TimeZone)
				&& System.Object.Equals(PublicPlayerInfo, other.PublicPlayerInfo)
				&& System.Object.Equals(ServerNotifications, other.ServerNotifications)
				&& System.Object.Equals(TrackRegistrationWithTimeZone, other.TrackRegistrationWithTimeZone)
				&& System.Object.Equals(AppsFlyerId, other.AppsFlyerId);
		}

		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (__isset.err ? (Err == null ? 0 : Err.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.serverMessageBox ? (ServerMessageBox == null ? 0 : ServerMessageBox.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.timeZone ? (TimeZone == null ? 0 : TimeZone.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.publicPlayerInfo ? (PublicPlayerInfo == null ? 0 : PublicPlayerInfo.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.serverNotifications ? (ServerNotifications == null ? 0 : ServerNotifications.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.trackRegistrationWithTimeZone ? (TrackRegistrationWithTimeZone == null ? 0 : TrackRegistrationWithTimeZone.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.appsFlyerId ? (AppsFlyerId == null ? 0 : AppsFlyerId.GetHashCode()) : 0);
			}
			return hashcode;
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("ApplyTransactionsPersistentlyResult(");
			bool __first = true;
			if (Err != null && __isset.err) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Err: ");
				__sb.Append(Err);
			}
			if (ServerMessageBox != null && __isset.serverMessageBox) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ServerMessageBox: ");
				__sb.Append(ServerMessageBox== null ? "<null>" : ServerMessageBox.ToString());
			}
			if (TimeZone != null && __isset.timeZone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TimeZone: ");
				__sb.Append(TimeZone== null ? "<null>" : TimeZone.ToString());
			}
			if (PublicPlayerInfo != null && __isset.publicPlayerInfo) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PublicPlayerInfo: ");
				__sb.Append(PublicPlayerInfo== null ? "<null>" : PublicPlayerInfo.ToString());
			}
			if (ServerNotifications != null && __isset.serverNotifications) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ServerNotifications: ");
				__sb.Append(ServerNotifications== null ? "<null>" : ServerNotifications.ToString());
			}
			if (TrackRegistrationWithTimeZone != null && __isset.trackRegistrationWithTimeZone) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TrackRegistrationWithTimeZone: ");
				__sb.Append(TrackRegistrationWithTimeZone== null ? "<null>" : TrackRegistrationWithTimeZone.ToString());
			}
			if (AppsFlyerId != null && __isset.appsFlyerId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("AppsFlyerId: ");
				__sb.Append(AppsFlyerId);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
