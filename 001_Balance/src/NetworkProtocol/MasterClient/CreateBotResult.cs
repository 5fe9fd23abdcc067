using System;
using System.Text;
using UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity.Transport;
using NetworkProtocol;
using NetworkProtocol.Server;
using NetworkProtocol.ServerMessages;
namespace NetworkProtocol.MasterClient{
#if (!SILVERLIGHT && !TOUCH_DEVICE)
	[Serializable]
#endif
	public partial class CreateBotResult : TAbstractBase, TBase {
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
		private NetworkProtocol.Server.ProfileState _profileState;
		public NetworkProtocol.Server.ProfileState ProfileState {
			get {
				return _profileState;
			}
			set {
				__isset.profileState = true;
				this._profileState = value;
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


		[NonSerialized]
		public Isset __isset;
		[Serializable]
		public struct Isset {
			public bool err;
			public bool profileState;
			public bool serverMessageBox;
		}

		public CreateBotResult() {
		}

		public CreateBotResult Copy() {
			return TSerializer.Copy<CreateBotResult>(this);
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
							ProfileState = new NetworkProtocol.Server.ProfileState();
							ProfileState.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.Struct) {
							ServerMessageBox = new NetworkProtocol.ServerMessages.ServerMessageBox();
							ServerMessageBox.Read(iprot);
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
			TStruct struc = new TStruct("CreateBotResult");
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
			if (ProfileState != null && __isset.profileState) {
				field.Name = "profileState";
				field.Type = TType.Struct;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				ProfileState.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (ServerMessageBox != null && __isset.serverMessageBox) {
				field.Name = "serverMessageBox";
				field.Type = TType.Struct;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				ServerMessageBox.Write(oprot);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that) {
			var other = that as CreateBotResult;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return System.Object.Equals(Err, other.Err)
				&& System.Object.Equals(ProfileState, other.ProfileState)
				&& System.Object.Equals(ServerMessageBox, other.ServerMessageBox);
		}

		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (__isset.err ? (Err == null ? 0 : Err.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.profileState ? (ProfileState == null ? 0 : ProfileState.GetHashCode()) : 0);
				hashcode = (hashcode * 397) ^ (__isset.serverMessageBox ? (ServerMessageBox == null ? 0 : ServerMessageBox.GetHashCode()) : 0);
			}
			return hashcode;
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("CreateBotResult(");
			bool __first = true;
			if (Err != null && __isset.err) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Err: ");
				__sb.Append(Err);
			}
			if (ProfileState != null && __isset.profileState) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ProfileState: ");
				__sb.Append(ProfileState== null ? "<null>" : ProfileState.ToString());
			}
			if (ServerMessageBox != null && __isset.serverMessageBox) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ServerMessageBox: ");
				__sb.Append(ServerMessageBox== null ? "<null>" : ServerMessageBox.ToString());
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
