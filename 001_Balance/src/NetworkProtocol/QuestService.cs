/*
 * Declares the quest, achievement and tutorial operations of a Thrift service and the code on both
 * ends of the wire. TransactionClient wraps a local Iface implementation: each call takes a
 * snapshot of its arguments, runs the local implementation, then writes the snapshot to the output
 * protocol as a Call message and starts a flush without waiting for it. Processor is the receiving
 * end. It reads a message name, looks up a handler in its map, and the handler decodes the
 * matching _args struct, invokes its own Iface, and writes an empty _result struct as the Reply.
 * The _args structs carry parameters by field ID with per-field isset flags, and every _result
 * struct is empty because all operations return void.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using NetworkProtocol.Quests;

namespace NetworkProtocol
{
  public partial class QuestService {

    /// <summary>
    /// All five operations return void, so every reply written by Processor carries an empty result
    /// struct.
    /// </summary>
    public interface Iface {
      void SyncQuestsInfo();
      void ClaimQuestReward(QuestInstance quest);
      void ClaimAchievementReward(AchievementInstance achievement);
      void CompleteNonRepeatableTutorialAction(TutorialInstance tutorialInstance, string actionId);
      void CompleteTutorial(TutorialInstance tutorial);
    }

    /// <summary>
    /// The same operations returning TCall. TransactionClient implements Iface, not this interface.
    /// </summary>
    public interface ClientIface {
      TCall SyncQuestsInfo();
      TCall ClaimQuestReward(QuestInstance quest);
      TCall ClaimAchievementReward(AchievementInstance achievement);
      TCall CompleteNonRepeatableTutorialAction(TutorialInstance tutorialInstance, string actionId);
      TCall CompleteTutorial(TutorialInstance tutorial);
    }

    public partial class TransactionClient : IDisposable, Iface {
      protected TProtocol oprot_;
      /// <summary>
      /// Nothing in this class changes seqid_, so every message it writes carries the same sequence
      /// number, 0 unless it is set elsewhere.
      /// </summary>
      protected int seqid_;
      private Iface iface_;

      /// <summary>
      /// Each call runs on iface first; only when it returns is the call, with the arguments as
      /// they were before it ran, written to oprot as a transaction.
      /// </summary>
      public TransactionClient(TProtocol oprot, Iface iface)
      {
        oprot_ = oprot;
        iface_ = iface;
      }

      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region IDisposable Support
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Disposes the output protocol through an IDisposable cast only when disposing is true. The
      /// flag is set on every path, so a second Dispose call does nothing.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion


        public void SyncQuestsInfo ()
        {
          // The snapshot is taken before the local call runs. SyncQuestsInfo_args has no fields,
          // so the message written below is always an empty struct.
          SyncQuestsInfo_args args = global::Thrift.Unity.Transport.TSerializer.Copy<SyncQuestsInfo_args>(new SyncQuestsInfo_args());
          // If the local implementation throws, the transact step below is never reached and
          // nothing is written to oprot_.
          iface_.SyncQuestsInfo();
          transact_SyncQuestsInfo (null, null, args);
        }
        private IAsyncResult transact_SyncQuestsInfo (AsyncCallback callback, object state, SyncQuestsInfo_args args)
        {
          // Written as a Call, not a one-way message, yet this class never reads a reply. Any
          // reply the receiver sends is not consumed here.
          oprot_.WriteMessageBegin(new TMessage("SyncQuestsInfo", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // The flush is only started: the callback and state are null and the IAsyncResult is
          // discarded by every caller, so completion and flush errors are not observed here.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void ClaimQuestReward (QuestInstance quest)
        {
          ClaimQuestReward_args args;
          ClaimQuestReward_args args1 = new ClaimQuestReward_args();
          args1.Quest = quest;
          // The snapshot, not quest itself, is what gets written. The local call on the next line
          // can therefore act on quest without changing the message sent after it.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ClaimQuestReward_args>(args1);
          // Runs locally with the caller's own quest object, the same reference the caller passed
          // in.
          iface_.ClaimQuestReward(quest);
          transact_ClaimQuestReward (null, null, args);
        }
        private IAsyncResult transact_ClaimQuestReward (AsyncCallback callback, object state, ClaimQuestReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ClaimQuestReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void ClaimAchievementReward (AchievementInstance achievement)
        {
          ClaimAchievementReward_args args;
          ClaimAchievementReward_args args1 = new ClaimAchievementReward_args();
          args1.Achievement = achievement;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ClaimAchievementReward_args>(args1);
          // Same order as the other calls: snapshot, then local call, then transmit. A throw from
          // the local call sends nothing.
          iface_.ClaimAchievementReward(achievement);
          transact_ClaimAchievementReward (null, null, args);
        }
        private IAsyncResult transact_ClaimAchievementReward (AsyncCallback callback, object state, ClaimAchievementReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ClaimAchievementReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void CompleteNonRepeatableTutorialAction (TutorialInstance tutorialInstance, string actionId)
        {
          CompleteNonRepeatableTutorialAction_args args;
          CompleteNonRepeatableTutorialAction_args args1 = new CompleteNonRepeatableTutorialAction_args();
          args1.TutorialInstance = tutorialInstance;
          args1.ActionId = actionId;
          // Both arguments go into one snapshot. A null tutorialInstance or actionId stays
          // unflagged-for-writing: Write drops null fields, so the receiver reads that field as
          // absent.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<CompleteNonRepeatableTutorialAction_args>(args1);
          iface_.CompleteNonRepeatableTutorialAction(tutorialInstance, actionId);
          transact_CompleteNonRepeatableTutorialAction (null, null, args);
        }
        private IAsyncResult transact_CompleteNonRepeatableTutorialAction (AsyncCallback callback, object state, CompleteNonRepeatableTutorialAction_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("CompleteNonRepeatableTutorialAction", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void CompleteTutorial (TutorialInstance tutorial)
        {
          CompleteTutorial_args args;
          CompleteTutorial_args args1 = new CompleteTutorial_args();
          args1.Tutorial = tutorial;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<CompleteTutorial_args>(args1);
          // Local call first. Only if it returns is the CompleteTutorial message written, carrying
          // the snapshot taken on the line above.
          iface_.CompleteTutorial(tutorial);
          transact_CompleteTutorial (null, null, args);
        }
        private IAsyncResult transact_CompleteTutorial (AsyncCallback callback, object state, CompleteTutorial_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("CompleteTutorial", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    public class Processor : TProcessor {
      /// <summary>
      /// The map keys must match the message names written by TransactionClient's transact methods
      /// exactly, or Process answers with UnknownMethod.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["SyncQuestsInfo"] = SyncQuestsInfo_Process;
        processMap_["ClaimQuestReward"] = ClaimQuestReward_Process;
        processMap_["ClaimAchievementReward"] = ClaimAchievementReward_Process;
        processMap_["CompleteNonRepeatableTutorialAction"] = CompleteNonRepeatableTutorialAction_Process;
        processMap_["CompleteTutorial"] = CompleteTutorial_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Protected, so derived processors can add or replace handlers by method name after
      /// construction.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Runs one call read from iprot and writes its reply to oprot. A call of a method this
      /// service does not have is answered with an exception and gives false.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try
        {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, and that null selects the error
          // branch.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct and the message end are consumed first, so the input is
            // positioned at the next message before the error reply is written.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply echoes the incoming name and sequence number so the caller can
            // match it to its request.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // Returns false after answering, so the caller learns that this message was not
            // dispatched even though a reply went out.
            return false;
          }
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          return false;
        }
        return true;
      }

      public void SyncQuestsInfo_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SyncQuestsInfo_args args = new SyncQuestsInfo_args();
        // For this call Read skips the whole argument struct, consuming whatever fields the sender
        // included.
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SyncQuestsInfo_result result = new SyncQuestsInfo_result();
        // If the implementation throws, no reply is written for this sequence number and the
        // exception leaves Process.
        iface_.SyncQuestsInfo();
        // The reply reuses the incoming seqid, and the result written is always the empty struct.
        oprot.WriteMessageBegin(new TMessage("SyncQuestsInfo", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ClaimQuestReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ClaimQuestReward_args args = new ClaimQuestReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ClaimQuestReward_result result = new ClaimQuestReward_result();
        // Quest is null when field 1 was absent or had another wire type, and is passed on to the
        // implementation as it is.
        iface_.ClaimQuestReward(args.Quest);
        oprot.WriteMessageBegin(new TMessage("ClaimQuestReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ClaimAchievementReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ClaimAchievementReward_args args = new ClaimAchievementReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ClaimAchievementReward_result result = new ClaimAchievementReward_result();
        iface_.ClaimAchievementReward(args.Achievement);
        oprot.WriteMessageBegin(new TMessage("ClaimAchievementReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void CompleteNonRepeatableTutorialAction_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CompleteNonRepeatableTutorialAction_args args = new CompleteNonRepeatableTutorialAction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CompleteNonRepeatableTutorialAction_result result = new CompleteNonRepeatableTutorialAction_result();
        // Either argument can be null if its field was missing or mistyped on the wire. The
        // implementation receives them unchecked.
        iface_.CompleteNonRepeatableTutorialAction(args.TutorialInstance, args.ActionId);
        oprot.WriteMessageBegin(new TMessage("CompleteNonRepeatableTutorialAction", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void CompleteTutorial_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CompleteTutorial_args args = new CompleteTutorial_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CompleteTutorial_result result = new CompleteTutorial_result();
        // Tutorial may be null here under the same rules as the other handlers' struct arguments.
        iface_.CompleteTutorial(args.Tutorial);
        oprot.WriteMessageBegin(new TMessage("CompleteTutorial", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class SyncQuestsInfo_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Reads nothing: the whole incoming struct, with any fields in it, is skipped and dropped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes a struct with no fields, just the Stop marker, which the matching Read skips over.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SyncQuestsInfo_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SyncQuestsInfo_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Result structs hold no fields, so reading one just consumes it.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SyncQuestsInfo_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ClaimQuestReward_args : TAbstractBase, TBase
    {
      private QuestInstance _quest;
      /// <summary>
      /// Assigning Quest, even to null, flags it. Write still drops a null value, so field 1 is
      /// then absent on the wire.
      /// </summary>
      public QuestInstance Quest { get { return _quest; } set { __isset.quest = true; _quest = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool quest;
      }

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
              // A field 1 of any type other than a struct is skipped, leaving Quest unset.
              if (field.Type == TType.Struct) {
                Quest = new QuestInstance();
                Quest.Read(iprot);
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
        TStruct struc = new TStruct("ClaimQuestReward_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The quest is written as field 1 only when it is both flagged and non-null. Processor
        // maps an absent field to a null argument.
        if (Quest != null && __isset.quest) {
          field.Name = "quest"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Quest.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ClaimQuestReward_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ClaimQuestReward_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ClaimAchievementReward_args : TAbstractBase, TBase
    {
      private AchievementInstance _achievement;
      /// <summary>
      /// Assigning Achievement flags it. Read assigns only when field 1 arrives as a struct.
      /// </summary>
      public AchievementInstance Achievement { get { return _achievement; } set { __isset.achievement = true; _achievement = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool achievement;
      }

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
                Achievement = new AchievementInstance();
                // The nested achievement reads its own struct from the shared protocol before the
                // field end is consumed.
                Achievement.Read(iprot);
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
        TStruct struc = new TStruct("ClaimAchievementReward_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A flagged but null achievement is omitted, and the struct is then just the Stop marker.
        if (Achievement != null && __isset.achievement) {
          field.Name = "achievement"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Achievement.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ClaimAchievementReward_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ClaimAchievementReward_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class CompleteNonRepeatableTutorialAction_args : TAbstractBase, TBase
    {
      private TutorialInstance _tutorialInstance;
      private string _actionId;
      /// <summary>
      /// The two fields are flagged independently, so one can be present on the wire without the
      /// other.
      /// </summary>
      public TutorialInstance TutorialInstance { get { return _tutorialInstance; } set { __isset.tutorialInstance = true; _tutorialInstance = value; } }
      public string ActionId { get { return _actionId; } set { __isset.actionId = true; _actionId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool tutorialInstance;
        public bool actionId;
      }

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
                TutorialInstance = new TutorialInstance();
                TutorialInstance.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // ActionId is field 2. Any non-string type under that ID is skipped and ActionId
              // stays unset.
              if (field.Type == TType.String) { ActionId = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("CompleteNonRepeatableTutorialAction_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The fields are written in ID order, each one only when both flagged and non-null. Read
        // accepts them in any order.
        if (TutorialInstance != null && __isset.tutorialInstance) {
          field.Name = "tutorialInstance"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          TutorialInstance.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (ActionId != null && __isset.actionId) {
          field.Name = "actionId"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ActionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CompleteNonRepeatableTutorialAction_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("CompleteNonRepeatableTutorialAction_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class CompleteTutorial_args : TAbstractBase, TBase
    {
      private TutorialInstance _tutorial;
      /// <summary>
      /// As in the other argument structs, the setter flags the field. Read sets it only for a
      /// struct-typed field 1.
      /// </summary>
      public TutorialInstance Tutorial { get { return _tutorial; } set { __isset.tutorial = true; _tutorial = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool tutorial;
      }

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
                Tutorial = new TutorialInstance();
                Tutorial.Read(iprot);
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
        TStruct struc = new TStruct("CompleteTutorial_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Field 1 is written only when it is both flagged and non-null, so a null tutorial arrives
        // at the receiver as an absent field.
        if (Tutorial != null && __isset.tutorial) {
          field.Name = "tutorial"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Tutorial.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CompleteTutorial_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Consumes the empty result struct, keeping nothing from it.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("CompleteTutorial_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
