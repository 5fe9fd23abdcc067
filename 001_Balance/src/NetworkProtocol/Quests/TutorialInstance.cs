/*
 * Tracks a player's progress on one balance tutorial as a Thrift struct: a BalanceRef to the
 * Balance.Tutorial definition, the IDs of actions already completed, and a QuestState. The
 * tutorial property resolves the reference, TriggerConditions lazily copies the tutorial's trigger
 * conditions, and IsActionCompleted checks an action's ActionId against the completed list. Read
 * and Write carry the reference under ID 1, the state under ID 2 and the action IDs under ID 3.
 */
using System;
using System.Collections.Generic;
using System.Text;
using U = UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Quests
{
	[Serializable]
	public class TutorialInstance : TBase
	{
		/// <summary>
		/// Null when TutorialRef.obj is not a Balance.Tutorial, and throws when TutorialRef is
		/// null. The setter converts the tutorial to a BalanceRef and marks tutorialRef as set.
		/// </summary>
		public Balance.Tutorial tutorial
		{
			get
			{
				return this.TutorialRef.obj as Balance.Tutorial;
			}
			set
			{
				this.TutorialRef = value;
			}
		}

		/// <summary>
		/// Filled once on first access and then cached; it is not serialized, and a tutorial
		/// without trigger conditions gives an empty list.
		/// </summary>
		private List<ConditionInstance> triggerConditions;
		public List<ConditionInstance> TriggerConditions
		{
			get
			{
				if (triggerConditions == null)
				{
					triggerConditions = new List<ConditionInstance>();
					if (tutorial.triggerConditions != null)
					{
						foreach(var triggerCondition in tutorial.triggerConditions)
						{
							triggerConditions.Add(triggerCondition);
						}
					}
				}
				return triggerConditions;
			}
		} 

		[U.SerializeField]
		private BalanceRef _tutorialRef;
		[U.SerializeField]
		private List<string> _completedActionIds;
		[U.SerializeField]
		private QuestState _state;

		[NonSerialized]
		public Isset __isset;

		[Serializable]
		public struct Isset {
			public bool tutorialRef;
			public bool completedActionIds;
			public bool state;
		}

		public TutorialInstance() {
		}

		public BalanceRef TutorialRef
		{
			get
			{
				return _tutorialRef;
			}
			set
			{
				__isset.tutorialRef = true;
				this._tutorialRef = value;
			}
		}

		public List<string> CompletedActionIds
		{
			get
			{
				return _completedActionIds;
			}
			set
			{
				__isset.completedActionIds = true;
				this._completedActionIds = value;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match on the action's ActionId. CompletedActionIds must already be
		/// assigned, either through its setter or by Read receiving field 3, before this is called.
		/// </summary>
		public bool IsActionCompleted(Balance.TutorialActions.TutorialActionBase action)
		{
			return CompletedActionIds.Contains(action.ActionId);
		}

		public QuestState State
		{
			get
			{
				return _state;
			}
			set
			{
				__isset.state = true;
				this._state = value;
			}
		}

		public TutorialInstance Copy() {
			return Thrift.Unity.Transport.TSerializer.Copy<TutorialInstance>(this);
		}

		/// <summary>
		/// Cases are matched by ID, so the order of the case labels does not matter; Read accepts
		/// the fields in any order.
		/// </summary>
		public void Read (TProtocol iprot)
		{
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
						if (field.Type == TType.Struct) {
							TutorialRef = new BalanceRef();
							TutorialRef.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.List) {
							{
								// A present field replaces any existing list and marks it set, so
								// even an empty list is written back as an empty list.
								CompletedActionIds = new List<string>();
								TList _list123 = iprot.ReadListBegin();
								for( int _i124 = 0; _i124 < _list123.Count; ++_i124)
								{
									string _elem125;
									_elem125 = iprot.ReadString();
									CompletedActionIds.Add(_elem125);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							State = (QuestState)iprot.ReadI32();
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
		/// Emits IDs 1, 2 and 3 in that order. State is written whenever its flag is set, while the
		/// reference and the action list must also be non-null.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("TutorialInstance");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (TutorialRef != null && __isset.tutorialRef) {
				field.Name = "tutorialRef";
				field.Type = TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				TutorialRef.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.state) {
				field.Name = "state";
				field.Type = TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)State);
				oprot.WriteFieldEnd();
			}
			if (CompletedActionIds != null && __isset.completedActionIds) {
				field.Name = "completedActionIds";
				field.Type = TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.String, CompletedActionIds.Count));
					foreach (string _iter146 in CompletedActionIds)
					{
						oprot.WriteString(_iter146);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that) {
			var other = that as TutorialInstance;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Compares all three fields without consulting __isset.
			return System.Object.Equals(TutorialRef, other.TutorialRef)
				&& TCollections.Equals(CompletedActionIds, other.CompletedActionIds)
				&& System.Object.Equals(State, other.State);
		}

		/// <summary>
		/// Same multiply-by-397 and XOR scheme as the other structs, with unset fields adding 0.
		/// </summary>
		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (!__isset.tutorialRef ? 0 : (TutorialRef != null ? TutorialRef.GetHashCode() : 0));
				hashcode = (hashcode * 397) ^ (!__isset.completedActionIds ? 0 : TCollections.GetHashCode(CompletedActionIds));
				hashcode = (hashcode * 397) ^ (!__isset.state ? 0 : State.GetHashCode());
			}
			return hashcode;
		}

		/// <summary>
		/// Lists only set, non-null fields in the order TutorialRef, CompletedActionIds, State,
		/// which differs from the wire order used by Write.
		/// </summary>
		public override string ToString() {
			var __sb = new StringBuilder("TutorialInstance(");
			bool first = true;
			if (TutorialRef != null && __isset.tutorialRef) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("TutorialRef: ");
				__sb.Append(TutorialRef== null ? "<null>" : TutorialRef.ToString());
			}
			if (CompletedActionIds != null && __isset.completedActionIds) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("CompletedActionIds: ");
				TCollections.ToStringAppend(CompletedActionIds, __sb);
			}
			if (__isset.state) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("State: ");
				__sb.Append(State);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
