/*
 * Tracks one player's progress on a balance quest as a Thrift struct: a BalanceRef to the quest
 * definition, a start timestamp, per-condition progress and a state. The quest property resolves
 * QuestRef to the Balance.Quest that SyncConditions, ShouldReset and TriggerConditions read, so
 * QuestRef must be set before any of them. SyncConditions reconciles the stored conditions with
 * the quest's current condition containers. ShouldReset decides when a repeating quest is due to
 * restart. Read and Write carry the serialized fields under IDs 1, 2, 4 and 5.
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
	public class QuestInstance : TBase
	{
		/// <summary>
		/// Returns null when QuestRef.obj is not a Balance.Quest, and throws when QuestRef is null.
		/// The setter relies on a conversion from Balance.Quest to BalanceRef and marks questRef as
		/// set.
		/// </summary>
		public Balance.Quest quest
		{
			get
			{
				return this.QuestRef.obj as Balance.Quest;
			}
			set
			{
				this.QuestRef = value;
			}
		}

		/// <summary>
		/// Built on first read and then cached, so it is not rebuilt if the quest changes
		/// afterwards; it is not serialized.
		/// </summary>
		private List<ConditionInstance> triggerConditions;
		public List<ConditionInstance> TriggerConditions
		{
			get
			{
				if (triggerConditions == null)
				{
					triggerConditions = new List<ConditionInstance>();
					// A quest without trigger conditions yields an empty list rather than null.
					if (quest.triggerConditions != null)
					{
						foreach(var triggerCondition in quest.triggerConditions)
						{
							triggerConditions.Add(triggerCondition);
						}
					}
				}
				return triggerConditions;
			}
		} 

		[U.SerializeField]
		private BalanceRef _questRef;
		[U.SerializeField]
		private long _startTimestamp;
		[U.SerializeField]
		private List<ConditionInstance> _conditions;
		[U.SerializeField]
		private QuestState _state;

		[NonSerialized]
		public Isset __isset;

		[Serializable]
		public struct Isset {
			public bool questRef;
			public bool startTimestamp;
			public bool conditions;
			public bool state;
		}

		public QuestInstance() {
		}

		public BalanceRef QuestRef
		{
			get
			{
				return _questRef;
			}
			set
			{
				__isset.questRef = true;
				this._questRef = value;
			}
		}

		public long StartTimestamp
		{
			get
			{
				return _startTimestamp;
			}
			set
			{
				__isset.startTimestamp = true;
				this._startTimestamp = value;
			}
		}

		/// <summary>
		/// Sum of CurrentAmount over all conditions, or 0 when Conditions is null; for example,
		/// conditions at 3 and 5 give 8.
		/// </summary>
		public int TotalAmount
		{
			get
			{
				int amount = 0;
				if (Conditions == null)
				{
					return amount;
				}

				foreach(var condition in Conditions)
				{
					amount += condition.CurrentAmount;
				}
				return amount;
			}
		}

		public List<ConditionInstance> Conditions
		{
			get
			{
				return _conditions;
			}
			set
			{
				__isset.conditions = true;
				this._conditions = value;
			}
		}

		/// <summary>
		/// Makes Conditions match quest.conditions in two passes. The first pass drops instances
		/// that have no similar container in the quest. The second adds an instance for each
		/// container that lacks one and refreshes the amounts. quest and quest.conditions must be
		/// non-null.
		/// </summary>
		public void SyncConditions(bool reset)
		{
			if (Conditions == null)
			{
				Conditions = new List<ConditionInstance>();
			}

			// Iterates over a snapshot because removing from Conditions while enumerating it
			// directly would throw.
			var oldConditions = new List<ConditionInstance>(Conditions);
			foreach (var conditionInstance in oldConditions)
			{
				bool IsSimilarConditionContainer(Balance.QuestConditionContainer cc)
				{
					return conditionInstance.IsSimilarConditionContainer(cc);
				}

				var similarConditionContainerIndex = quest.conditions.FindIndex(IsSimilarConditionContainer);
				if (similarConditionContainerIndex == -1)
				{
					Conditions.Remove(conditionInstance);
				}
			}

			foreach(var condition in quest.conditions)
			{
				bool IsSimilarConditionInstance(ConditionInstance ci)
				{
					return ci.IsSimilarConditionContainer(condition);
				}

				// If several instances match one container, only the first one found is updated;
				// the others stay in the list.
				var conditionInstance = Conditions.Find(IsSimilarConditionInstance);
				if (conditionInstance == null)
				{
					// A missing instance is created by converting the container itself to a
					// ConditionInstance and is then handled by the branches below like any other.
					conditionInstance = condition;
					Conditions.Add(conditionInstance);
				}

				// A reset zeroes progress and takes the required amount and balance object from
				// the definition. Without a reset, only unmet conditions pick up a changed
				// required amount, so a met condition keeps the target it was met against.
				if (reset)
				{
					conditionInstance.CurrentAmount = 0;
					conditionInstance.RequiredAmount = condition.requiredAmount;
					conditionInstance.BalanceObjectRef = condition.balanceObject;
				} 
				else if (!conditionInstance.IsMet)
				{
					conditionInstance.RequiredAmount = condition.requiredAmount;
				}
			}
		}

		/// <summary>
		/// Only Infinite quests ever reset. The restart moment is the quest's restart time of day
		/// on the start date, moved to the next day when the quest started later in the day than
		/// that time. For example, a quest started at 15:00 with a 06:00 restart is due from 06:00
		/// the next day, and one started at 05:00 is due from 06:00 the same day. A start exactly
		/// at the restart time makes it due from the start itself.
		/// </summary>
		public bool ShouldReset(DateTime currentTime)
		{
			if (quest.repeatType != Balance.Quest.RepeatType.Infinite)
			{
				return false;
			}

			var startTime = StartTimestamp.ToDateTimeFromUnixTimestamp();
			var restartTime = startTime.Date + quest.restartTime.timeSpan.TimeOfDay();
			if (startTime.TimeOfDay > quest.restartTime.timeSpan.TimeOfDay())
			{
				restartTime = restartTime.AddDays(1);
			}

			return restartTime <= currentTime;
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

		public QuestInstance Copy() {
			return Thrift.Unity.Transport.TSerializer.Copy<QuestInstance>(this);
		}

		/// <summary>
		/// Same field loop as in Info: fields arrive by ID in any order, and mismatched types and
		/// unknown IDs, including 3, are skipped.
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
							QuestRef = new BalanceRef();
							QuestRef.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I64) {
							StartTimestamp = iprot.ReadI64();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.List) {
							{
								Conditions = new List<ConditionInstance>();
								TList _list29 = iprot.ReadListBegin();
								for( int _i30 = 0; _i30 < _list29.Count; ++_i30)
								{
									ConditionInstance _elem31;
									_elem31 = new ConditionInstance();
									_elem31.Read(iprot);
									Conditions.Add(_elem31);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							// The integer is cast without a range check, so an unrecognised value
							// is kept as an unnamed QuestState.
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
		/// startTimestamp and state are value types, so they are written whenever their flag is
		/// set, even when the value is 0.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("QuestInstance");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (QuestRef != null && __isset.questRef) {
				field.Name = "questRef";
				field.Type = TType.Struct;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				QuestRef.Write(oprot);
				oprot.WriteFieldEnd();
			}
			if (__isset.startTimestamp) {
				field.Name = "startTimestamp";
				field.Type = TType.I64;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(StartTimestamp);
				oprot.WriteFieldEnd();
			}
			if (Conditions != null && __isset.conditions) {
				field.Name = "conditions";
				field.Type = TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, Conditions.Count));
					foreach (ConditionInstance _iter32 in Conditions)
					{
						_iter32.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (__isset.state) {
				field.Name = "state";
				field.Type = TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32((int)State);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that) {
			var other = that as QuestInstance;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Compares all four fields regardless of __isset, so an unset timestamp or state takes
			// part with its default value.
			return System.Object.Equals(QuestRef, other.QuestRef)
				&& System.Object.Equals(StartTimestamp, other.StartTimestamp)
				&& TCollections.Equals(Conditions, other.Conditions)
				&& System.Object.Equals(State, other.State);
		}

		/// <summary>
		/// Same multiply-by-397 and XOR scheme as Info, with unset fields contributing 0.
		/// </summary>
		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (!__isset.questRef ? 0 : (QuestRef != null ? QuestRef.GetHashCode() : 0));
				hashcode = (hashcode * 397) ^ (!__isset.startTimestamp ? 0 : StartTimestamp.GetHashCode());
				hashcode = (hashcode * 397) ^ (!__isset.conditions ? 0 : TCollections.GetHashCode(Conditions));
				hashcode = (hashcode * 397) ^ (!__isset.state ? 0 : State.GetHashCode());
			}
			return hashcode;
		}

		public override string ToString() {
			var __sb = new StringBuilder("QuestInstance(");
			bool first = true;
			if (QuestRef != null && __isset.questRef) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("QuestRef: ");
				__sb.Append(QuestRef== null ? "<null>" : QuestRef.ToString());
			}
			if (__isset.startTimestamp) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("StartTimestamp: ");
				__sb.Append(StartTimestamp);
			}
			if (Conditions != null && __isset.conditions) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("Conditions: ");
				TCollections.ToStringAppend(Conditions, __sb);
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
