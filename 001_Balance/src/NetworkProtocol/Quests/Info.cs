/*
 * Holds a player's quest, achievement, tutorial and event-timestamp lists as a Thrift struct, and
 * answers completion questions by forwarding them to a QuestManager. Read and Write move the four
 * lists through a TProtocol under field IDs 1 to 4. Each property setter marks its field in
 * __isset, and Write, GetHashCode and ToString consult those flags. SetQuestManager must be called
 * before the event, the completion checks or the tutorial properties are used, because each of
 * them dereferences the manager. The two HasCompleted properties instead scan the local Quests
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using U = UnityEngine;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Quests
{
	[Serializable]
	public class Info : TBase
	{
		/// <summary>
		/// Not one of the Thrift fields; it is only assigned by SetQuestManager and stays null
		/// until then.
		/// </summary>
		private QuestManager QuestManager;
		/// <summary>
		/// Handlers are stored on the current manager, not here. Adding one while the manager is
		/// null throws, and handlers added before a later SetQuestManager call stay on the old
		/// manager.
		/// </summary>
		public event Action onQuestsChanged
		{
			add { this.QuestManager.onQuestsChanged += value; }
			remove { this.QuestManager.onQuestsChanged -= value; }
		}

		/// <summary>
		/// Replaces the manager used by every forwarding member; it does not move existing
		/// onQuestsChanged handlers to the new one.
		/// </summary>
		public void SetQuestManager(QuestManager questManager)
		{
			this.QuestManager = questManager;
		}

		public bool IsQuestCompleted(Balance.Quest quest)
		{
			return this.QuestManager.IsQuestCompleted(quest);
		}

		public bool IsAchievementCompleted(Balance.Achievement achievement)
		{
			return this.QuestManager.IsAchievementCompleted(achievement);
		}

		public bool IsTutorialCompleted(Balance.Tutorial tutorial)
		{
			return this.QuestManager.IsTutorialCompleted(tutorial);
		}

		public bool HasAvailableTutorial
		{
			get
			{
				return this.QuestManager.HasAvailableTutorial;
			}
		}

		public IEnumerable<TutorialInstance> AvailableTutorials
		{
			get
			{
				return this.QuestManager.AvailableTutorials;
			}
		}

		public IEnumerable<TutorialInstance> NotCompletedTutorials
		{
			get
			{
				return this.QuestManager.NotCompletedTutorials;
			}
		}

		/// <summary>
		/// True when at least one quest with repeat type Infinite is in the Completed state; Quests
		/// must be non-null, since Find is called on it directly.
		/// </summary>
		public bool HasCompletedDailyQuests
		{
			get
			{
				return this.Quests.Find(x => x.quest.repeatType == Balance.Quest.RepeatType.Infinite && x.State == QuestState.Completed) != null;
			}
		}

		/// <summary>
		/// Same scan as above, but for quests whose repeat type is Once.
		/// </summary>
		public bool HasCompletedOneTimeQuests
		{
			get
			{
				return this.Quests.Find(x => x.quest.repeatType == Balance.Quest.RepeatType.Once && x.State == QuestState.Completed) != null;
			}
		}

		/// <summary>
		/// Backing fields for the Thrift fields quests (ID 1), achievements (2), tutorials (3) and
		/// events (4).
		/// </summary>
		[U.SerializeField]
		private List<QuestInstance> _quests;
		[U.SerializeField]
		private List<AchievementInstance> _achievements;
		[U.SerializeField]
		private List<TutorialInstance> _tutorials;
		[U.SerializeField]
		private List<EventTimestampInstance> _events;

		/// <summary>
		/// Records which fields were assigned through their setters. A null or unset field is left
		/// out of Write and ToString, and an unset one adds 0 to GetHashCode.
		/// </summary>
		[NonSerialized]
		public Isset __isset;

		[Serializable]
		public struct Isset {
			public bool quests;
			public bool achievements;
			public bool tutorials;
			public bool events;
		}

		public Info() {
		}

		public List<QuestInstance> Quests
		{
			get
			{
				return _quests;
			}
			set
			{
				__isset.quests = true;
				this._quests = value;
			}
		}

		public List<AchievementInstance> Achievements
		{
			get
			{
				return _achievements;
			}
			set
			{
				__isset.achievements = true;
				this._achievements = value;
			}
		}

		public List<TutorialInstance> Tutorials
		{
			get
			{
				return _tutorials;
			}
			set
			{
				__isset.tutorials = true;
				this._tutorials = value;
			}
		}

		public List<EventTimestampInstance> Events
		{
			get
			{
				return _events;
			}
			set
			{
				__isset.events = true;
				this._events = value;
			}
		}

		public Info Copy() {
			return Thrift.Unity.Transport.TSerializer.Copy<Info>(this);
		}

		/// <summary>
		/// Reads fields until the Stop marker that Write emits. A known ID with the wrong wire
		/// type, or an unknown ID, is skipped with TProtocolUtil.Skip, so unexpected fields do not
		/// break the read. A field that is absent keeps whatever list this instance already held.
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
						if (field.Type == TType.List) {
							{
								// Assigning through the property rather than _quests sets
								// __isset.quests, so a list read here, even an empty one, is
								// written back out by Write.
								Quests = new List<QuestInstance>();
								TList _list40 = iprot.ReadListBegin();
								// The element count comes from the list header, and each element
								// reads itself as a nested struct.
								for( int _i41 = 0; _i41 < _list40.Count; ++_i41)
								{
									QuestInstance _elem42;
									_elem42 = new QuestInstance();
									_elem42.Read(iprot);
									Quests.Add(_elem42);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.List) {
							{
								Achievements = new List<AchievementInstance>();
								TList _list43 = iprot.ReadListBegin();
								for( int _i44 = 0; _i44 < _list43.Count; ++_i44)
								{
									AchievementInstance _elem45;
									_elem45 = new AchievementInstance();
									_elem45.Read(iprot);
									Achievements.Add(_elem45);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
						case 3:
							if (field.Type == TType.List) {
							{
								Tutorials = new List<TutorialInstance>();
								TList _list123 = iprot.ReadListBegin();
								for( int _i124 = 0; _i124 < _list123.Count; ++_i124)
								{
									TutorialInstance _elem125;
									_elem125 = new TutorialInstance();
									_elem125.Read(iprot);
									Tutorials.Add(_elem125);
								}
								iprot.ReadListEnd();
							}
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
						case 4:
							if (field.Type == TType.List) {
							{
								Events = new List<EventTimestampInstance>();
								TList _list123 = iprot.ReadListBegin();
								for( int _i124 = 0; _i124 < _list123.Count; ++_i124)
								{
									EventTimestampInstance _elem125;
									_elem125 = new EventTimestampInstance();
									_elem125.Read(iprot);
									Events.Add(_elem125);
								}
								iprot.ReadListEnd();
							}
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
		/// Writes only fields that are both set and non-null, in ID order 1 to 4, reusing one
		/// TField descriptor. The closing WriteFieldStop is what ends the loop in Read.
		/// </summary>
		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("Info");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (Quests != null && __isset.quests) {
				field.Name = "quests";
				field.Type = TType.List;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				{
					// The header carries the element type Struct and the count, which Read uses to
					// know how many elements follow.
					oprot.WriteListBegin(new TList(TType.Struct, Quests.Count));
					foreach (QuestInstance _iter46 in Quests)
					{
						_iter46.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Achievements != null && __isset.achievements) {
				field.Name = "achievements";
				field.Type = TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, Achievements.Count));
					foreach (AchievementInstance _iter47 in Achievements)
					{
						_iter47.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Tutorials != null && __isset.tutorials) {
				field.Name = "tutorials";
				field.Type = TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, Tutorials.Count));
					foreach (TutorialInstance _iter147 in Tutorials)
					{
						_iter147.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			if (Events != null && __isset.events) {
				field.Name = "events";
				field.Type = TType.List;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				{
					oprot.WriteListBegin(new TList(TType.Struct, Events.Count));
					foreach (EventTimestampInstance _iter147 in Events)
					{
						_iter147.Write(oprot);
					}
					oprot.WriteListEnd();
				}
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Compares the four lists with TCollections.Equals and does not consult __isset, so two
		/// instances are compared only by their list contents.
		/// </summary>
		public override bool Equals(object that) {
			var other = that as Info;
			if (other == null) return false;
			if (ReferenceEquals(this, other)) return true;
			return TCollections.Equals(Quests, other.Quests)
				&& TCollections.Equals(Achievements, other.Achievements)
				&& TCollections.Equals(Tutorials, other.Tutorials)
				 && TCollections.Equals(Events, other.Events);
		}

		/// <summary>
		/// Combines the four fields in order by multiplying by 397 and XORing, wrapping on
		/// overflow, and an unset field contributes 0. For example, with only Quests set and list
		/// hash h, the result is h times 397 three times over. Each later unset field multiplies
		/// the running value by one more 397.
		/// </summary>
		public override int GetHashCode() {
			int hashcode = 0;
			unchecked {
				hashcode = (hashcode * 397) ^ (!__isset.quests ? 0 : TCollections.GetHashCode(Quests));
				hashcode = (hashcode * 397) ^ (!__isset.achievements ? 0 : TCollections.GetHashCode(Achievements));
				hashcode = (hashcode * 397) ^ (!__isset.tutorials ? 0 : TCollections.GetHashCode(Tutorials));
				hashcode = (hashcode * 397) ^ (!__isset.events ? 0 : TCollections.GetHashCode(Events));
			}
			return hashcode;
		}

		/// <summary>
		/// Produces text such as Info(Quests: ..., Events: ...), listing only set, non-null fields
		/// and putting a comma before every field after the first.
		/// </summary>
		public override string ToString() {
			var __sb = new StringBuilder("Info(");
			bool first = true;
			if (Quests != null && __isset.quests) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("Quests: ");
				TCollections.ToStringAppend(Quests, __sb);
			}
			if (Achievements != null && __isset.achievements) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("Achievements: ");
				TCollections.ToStringAppend(Achievements, __sb);
			}
			if (Tutorials != null && __isset.tutorials) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("Tutorials: ");
				TCollections.ToStringAppend(Tutorials, __sb);
			}
			if (Events != null && __isset.events) {
				if(!first) { __sb.Append(", "); }
				first = false;
				__sb.Append("Events: ");
				TCollections.ToStringAppend(Events, __sb);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}
}
