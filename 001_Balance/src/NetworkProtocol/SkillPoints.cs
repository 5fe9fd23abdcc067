/*
 * Holds a skill-points record for Thrift transfer: value, timestamp, reset attempts and a
 * fully-used-before flag, each paired with an isset bit that its setter raises. Write sends only
 * set fields, and Read assigns through the setters, so every field it accepts becomes set.
 * Capacity, refill timing and the update event are forwarded to a SkillPointsManager, which must
 * be attached with SetSkillPointsManager first. Equals, GetHashCode and ToString look only at set
 * fields.
 */
using System;
using Thrift.Protocol;

namespace NetworkProtocol
{
	[Serializable]
	public class SkillPoints : TAbstractBase, TBase
	{
		/// <summary>
		/// Null until SetSkillPointsManager runs; the event accessors and the MaxValue, IsFull and
		/// timing properties dereference it and throw before then.
		/// </summary>
		private SkillPointsManager SkillPointsManager;

		private int _value;

		private long _timestamp;

		private int _resetAttempts;

		private bool _isFullyUsedBefore;

		/// <summary>
		/// Presence bits; an unset field is skipped by Write and ignored by Equals, GetHashCode and
		/// ToString.
		/// </summary>
		[NonSerialized]
		public Isset __isset;

		/// <summary>
		/// Handlers are stored on the manager's OnValueUpdate, not on this record.
		/// </summary>
		public event RenewableGoodsManager.OnValueUpdateDelegate OnSkillPointsUpdate
		{
			add
			{
				SkillPointsManager.OnValueUpdate += value;
			}
			remove
			{
				SkillPointsManager.OnValueUpdate -= value;
			}
		}

		public void SetSkillPointsManager(SkillPointsManager energyManager)
		{
			SkillPointsManager = energyManager;
		}

		public int MaxValue { get { return SkillPointsManager.MaxValue; } }
		public bool IsFull { get { return SkillPointsManager.IsFull; } }
		public TimeSpan TimeUntilNextRefill { get { return SkillPointsManager.TimeUntilNextRefill; } }
		public TimeSpan RestorationPeriod { get { return SkillPointsManager.RestorationPeriod.timeSpan; } }

		[UnityEngine.SerializeField]
		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Any assignment, even of 0, marks the field as set, so Write will send it.
				__isset.value = true;
				this._value = value;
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
		public int ResetAttempts
		{
			get
			{
				return _resetAttempts;
			}
			set
			{
				__isset.resetAttempts = true;
				this._resetAttempts = value;
			}
		}

		[UnityEngine.SerializeField]
		public bool IsFullyUsedBefore
		{
			get
			{
				return _isFullyUsedBefore;
			}
			set
			{
				__isset.isFullyUsedBefore = true;
				this._isFullyUsedBefore = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool value;
			public bool timestamp;
			public bool resetAttempts;
			public bool isFullyUsedBefore;
		}

		public SkillPoints Copy()
		{
			return Thrift.Unity.Transport.TSerializer.Copy(this);
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			// Fields are not cleared first, so a field absent from the stream keeps its old value
			// and isset bit.
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { break; }
				// Known IDs are 1 value, 2 resetAttempts, 3 timestamp and 4 isFullyUsedBefore; a
				// known ID with the wrong wire type, or any unknown ID, is skipped instead of
				// failing.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I32)
						{
							Value = iprot.ReadI32();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32)
						{
							ResetAttempts = iprot.ReadI32();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I64)
						{
							Timestamp = iprot.ReadI64();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.Bool)
						{
							IsFullyUsedBefore = iprot.ReadBool();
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

		/// <summary>
		/// Fields are written in ID order 1, 3, 2, 4; Read matches by ID, so this order does not
		/// matter.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("SkillPoints");
			oprot.WriteStructBegin(struc);
			// A single TField is reused, with its name, type and ID overwritten before each field.
			TField field = new TField();
			if (__isset.value)
			{
				field.Name = "value";
				field.Type = TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Value);
				oprot.WriteFieldEnd();
			}
			if (__isset.timestamp)
			{
				field.Name = "timestamp";
				field.Type = TType.I64;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI64(Timestamp);
				oprot.WriteFieldEnd();
			}
			if (__isset.resetAttempts)
			{
				field.Name = "resetAttempts";
				field.Type = TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ResetAttempts);
				oprot.WriteFieldEnd();
			}
			if (__isset.isFullyUsedBefore)
			{
				field.Name = "isFullyUsedBefore";
				field.Type = TType.Bool;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteBool(IsFullyUsedBefore);
				oprot.WriteFieldEnd();
			}
			// The Stop marker is what ends Read's loop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override bool Equals(object that)
		{
			var other = that as SkillPoints;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Isset bits must match field by field, and values are compared only where a field is
			// set; the manager reference is ignored.
			return ((__isset.value == other.__isset.value) && ((!__isset.value) || (System.Object.Equals(Value, other.Value))))
				&& ((__isset.timestamp == other.__isset.timestamp) && ((!__isset.timestamp) || (System.Object.Equals(Timestamp, other.Timestamp))))
				&& ((__isset.resetAttempts == other.__isset.resetAttempts) && ((!__isset.resetAttempts) || (System.Object.Equals(ResetAttempts, other.ResetAttempts))))
				&& ((__isset.isFullyUsedBefore == other.__isset.isFullyUsedBefore) && ((!__isset.isFullyUsedBefore) || (System.Object.Equals(IsFullyUsedBefore, other.IsFullyUsedBefore))));
		}

		public override int GetHashCode()
		{
			int hashcode = 0;
			unchecked
			{
				// Unset fields contribute 0, and unchecked lets the multiply wrap. E.g. with only
				// Value 5 set, the hash steps through 5, 1985, 788045 and 312853865.
				hashcode = (hashcode * 397) ^ ((!__isset.value) ? (0) : (Value.GetHashCode()));
				hashcode = (hashcode * 397) ^ ((!__isset.timestamp) ? (0) : (Timestamp.GetHashCode()));
				hashcode = (hashcode * 397) ^ ((!__isset.resetAttempts) ? (0) : (ResetAttempts.GetHashCode()));
				hashcode = (hashcode * 397) ^ ((!__isset.isFullyUsedBefore) ? (0) : (IsFullyUsedBefore.GetHashCode()));
			}
			return hashcode;
		}

		public override string ToString()
		{
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("SkillPoints(");
			// __first leaves out the separator before the first set field, giving e.g.
			// SkillPoints(Value: 5, Timestamp: 10), or SkillPoints() when no field is set.
			bool __first = true;
			if (__isset.value)
			{
				if (!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Value: ");
				__sb.Append(Value);
			}
			if (__isset.timestamp)
			{
				if (!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Timestamp: ");
				__sb.Append(Timestamp);
			}
			if (__isset.resetAttempts)
			{
				if (!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ResetAttempts: ");
				__sb.Append(ResetAttempts);
			}
			if (__isset.isFullyUsedBefore)
			{
				if (!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("IsFullyUsedBefore: ");
				__sb.Append(IsFullyUsedBefore);
			}
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
