/*
 * Wires up eight battle calls over Thrift; each takes one battle struct and returns nothing. Iface
 * is the plain handler contract, and ClientIface declares the same calls returning TCall.
 * TransactionClient runs each call on a local Iface and then records it on an output protocol as a
 * Call message. Processor goes the other way: it reads a Call, dispatches it by method name to an
 * Iface, and writes an empty Reply carrying the caller's sequence id. Every call has an _args
 * struct holding its single argument as field 1 and an empty _result struct, and both sides
 * serialize through these.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using NetworkProtocol.Battle;

namespace NetworkProtocol
{
  public partial class BattleService {

    /// <summary>
    /// Both TransactionClient (as its wrapped local handler) and Processor (as its dispatch target)
    /// call into this contract. Every method returns void, so a handler can report failure only by
    /// throwing.
    /// </summary>
    public interface Iface {
      void StartTestBattle(Battle.TestBattle testBattle);
      void StartCampaignBattle(CampaignBattle campaignBattle);
      void PerformCampaignTicketBattle(CampaignBattle campaignBattle);
      void PerformArenaAutoBattle(ArenaBattle arenaBattle);
      void StartCrusadeBattle(CrusadeBattle crusadeBattle);
      void StartChallengeBattle(ChallengeBattle challengeBattle);
      void FinishManualBattle(ManualBattle manualBattle);
      void FinishAutoBattle(BattleResult battleResult);
    }

    /// <summary>
    /// Declares the same eight calls as Iface, each returning a TCall instead of void.
    /// </summary>
    public interface ClientIface {
      TCall StartTestBattle(Battle.TestBattle testBattle);
      TCall StartCampaignBattle(CampaignBattle campaignBattle);
      TCall PerformCampaignTicketBattle(CampaignBattle campaignBattle);
      TCall PerformArenaAutoBattle(ArenaBattle arenaBattle);
      TCall StartCrusadeBattle(CrusadeBattle crusadeBattle);
      TCall StartChallengeBattle(ChallengeBattle challengeBattle);
      TCall FinishManualBattle(ManualBattle manualBattle);
      TCall FinishAutoBattle(BattleResult battleResult);
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Every recorded call is written to this protocol, and Dispose disposes it.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Stamped on each outgoing Call message. No method of this class assigns it, so it keeps its
      /// default of 0 unless a subclass sets it.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// The handler that each public call runs on before the call is recorded.
      /// </summary>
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
      /// The flag is checked first and set last, so a second call does nothing. With disposing
      /// false, the protocol is left alone but the object still counts as disposed.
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


        public void StartTestBattle (Battle.TestBattle testBattle)
        {
          StartTestBattle_args args;
          StartTestBattle_args args1 = new StartTestBattle_args();
          args1.TestBattle = testBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<StartTestBattle_args>(args1);
          // If the handler throws, the transact step below is never reached and nothing is written
          // for this call.
          iface_.StartTestBattle(testBattle);
          // Callback and state are null and the returned IAsyncResult is dropped, so the method
          // returns without waiting for the flush to finish.
          transact_StartTestBattle (null, null, args);
        }
        private IAsyncResult transact_StartTestBattle (AsyncCallback callback, object state, StartTestBattle_args args)
        {
          // The header names the method and marks the message as a Call; the args struct follows
          // as its body.
          oprot_.WriteMessageBegin(new TMessage("StartTestBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // BeginFlush starts sending what the protocol has buffered and returns an IAsyncResult
          // for that send.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void StartCampaignBattle (CampaignBattle campaignBattle)
        {
          StartCampaignBattle_args args;
          StartCampaignBattle_args args1 = new StartCampaignBattle_args();
          args1.CampaignBattle = campaignBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<StartCampaignBattle_args>(args1);
          iface_.StartCampaignBattle(campaignBattle);
          transact_StartCampaignBattle (null, null, args);
        }
        private IAsyncResult transact_StartCampaignBattle (AsyncCallback callback, object state, StartCampaignBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("StartCampaignBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void PerformCampaignTicketBattle (CampaignBattle campaignBattle)
        {
          PerformCampaignTicketBattle_args args;
          PerformCampaignTicketBattle_args args1 = new PerformCampaignTicketBattle_args();
          args1.CampaignBattle = campaignBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<PerformCampaignTicketBattle_args>(args1);
          // The handler receives the caller's CampaignBattle object, while the copied args hold
          // their own serialized copy of it.
          iface_.PerformCampaignTicketBattle(campaignBattle);
          transact_PerformCampaignTicketBattle (null, null, args);
        }
        private IAsyncResult transact_PerformCampaignTicketBattle (AsyncCallback callback, object state, PerformCampaignTicketBattle_args args)
        {
          // The args struct here has the same layout as the one for StartCampaignBattle, so a
          // receiver can tell the two calls apart only by this method name.
          oprot_.WriteMessageBegin(new TMessage("PerformCampaignTicketBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void PerformArenaAutoBattle (ArenaBattle arenaBattle)
        {
          PerformArenaAutoBattle_args args;
          PerformArenaAutoBattle_args args1 = new PerformArenaAutoBattle_args();
          args1.ArenaBattle = arenaBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<PerformArenaAutoBattle_args>(args1);
          iface_.PerformArenaAutoBattle(arenaBattle);
          transact_PerformArenaAutoBattle (null, null, args);
        }
        private IAsyncResult transact_PerformArenaAutoBattle (AsyncCallback callback, object state, PerformArenaAutoBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("PerformArenaAutoBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void StartCrusadeBattle (CrusadeBattle crusadeBattle)
        {
          StartCrusadeBattle_args args;
          StartCrusadeBattle_args args1 = new StartCrusadeBattle_args();
          args1.CrusadeBattle = crusadeBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<StartCrusadeBattle_args>(args1);
          iface_.StartCrusadeBattle(crusadeBattle);
          transact_StartCrusadeBattle (null, null, args);
        }
        private IAsyncResult transact_StartCrusadeBattle (AsyncCallback callback, object state, StartCrusadeBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("StartCrusadeBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void StartChallengeBattle (ChallengeBattle challengeBattle)
        {
          StartChallengeBattle_args args;
          StartChallengeBattle_args args1 = new StartChallengeBattle_args();
          args1.ChallengeBattle = challengeBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<StartChallengeBattle_args>(args1);
          iface_.StartChallengeBattle(challengeBattle);
          transact_StartChallengeBattle (null, null, args);
        }
        private IAsyncResult transact_StartChallengeBattle (AsyncCallback callback, object state, StartChallengeBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("StartChallengeBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void FinishManualBattle (ManualBattle manualBattle)
        {
          FinishManualBattle_args args;
          FinishManualBattle_args args1 = new FinishManualBattle_args();
          args1.ManualBattle = manualBattle;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<FinishManualBattle_args>(args1);
          // If the ManualBattle has a null InputEvents, the recorded message leaves out field 2,
          // because ManualBattle.Write skips flagged fields that are null.
          iface_.FinishManualBattle(manualBattle);
          transact_FinishManualBattle (null, null, args);
        }
        private IAsyncResult transact_FinishManualBattle (AsyncCallback callback, object state, FinishManualBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("FinishManualBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void FinishAutoBattle (BattleResult battleResult)
        {
          FinishAutoBattle_args args;
          FinishAutoBattle_args args1 = new FinishAutoBattle_args();
          args1.BattleResult = battleResult;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<FinishAutoBattle_args>(args1);
          // The argument is wrapped as field 1 of FinishAutoBattle_args; a null battleResult
          // therefore records an args struct with no fields.
          iface_.FinishAutoBattle(battleResult);
          transact_FinishAutoBattle (null, null, args);
        }
        private IAsyncResult transact_FinishAutoBattle (AsyncCallback callback, object state, FinishAutoBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("FinishAutoBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    public class Processor : TProcessor {
      /// <summary>
      /// Process dispatches a name only if this constructor registered it; the keys are the same
      /// strings the client writes in its message headers.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["StartTestBattle"] = StartTestBattle_Process;
        processMap_["StartCampaignBattle"] = StartCampaignBattle_Process;
        processMap_["PerformCampaignTicketBattle"] = PerformCampaignTicketBattle_Process;
        processMap_["PerformArenaAutoBattle"] = PerformArenaAutoBattle_Process;
        processMap_["StartCrusadeBattle"] = StartCrusadeBattle_Process;
        processMap_["StartChallengeBattle"] = StartChallengeBattle_Process;
        processMap_["FinishManualBattle"] = FinishManualBattle_Process;
        processMap_["FinishAutoBattle"] = FinishAutoBattle_Process;
      }

      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Maps the method name in a message header to the function that reads its args, calls the
      /// handler and writes the reply. It is protected, so a subclass can add or replace entries.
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
          // For an unknown name, TryGetValue leaves fn null, and the next check treats that as an
          // unknown method.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped and the message closed, so the input stays
            // aligned for the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and sequence id, so the caller can
            // match it to its request.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // The only catch is for IOException. Any other exception from a handler's Iface call
          // leaves Process without a reply being written.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An IOException from reading, handling or writing ends this message's processing with
          // false instead of propagating.
          return false;
        }
        // Reached only after the handler has read its args, called the Iface and written and
        // flushed its reply.
        return true;
      }

      public void StartTestBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        StartTestBattle_args args = new StartTestBattle_args();
        args.Read(iprot);
        // The whole request, message end included, is read before the handler runs, so the handler
        // gets fully read arguments.
        iprot.ReadMessageEnd();
        StartTestBattle_result result = new StartTestBattle_result();
        // The handler returns nothing, so the reply has no value to carry; it is written only once
        // the handler returns.
        iface_.StartTestBattle(args.TestBattle);
        // The reply carries the seqid taken from the request, so the caller can pair the two.
        oprot.WriteMessageBegin(new TMessage("StartTestBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // The flush is synchronous here, unlike the BeginFlush the client side uses.
        oprot.Transport.Flush();
      }

      public void StartCampaignBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        StartCampaignBattle_args args = new StartCampaignBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        StartCampaignBattle_result result = new StartCampaignBattle_result();
        iface_.StartCampaignBattle(args.CampaignBattle);
        oprot.WriteMessageBegin(new TMessage("StartCampaignBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void PerformCampaignTicketBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        PerformCampaignTicketBattle_args args = new PerformCampaignTicketBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        PerformCampaignTicketBattle_result result = new PerformCampaignTicketBattle_result();
        // If the args lacked field 1, or sent it with a non-struct type, the handler receives a
        // null CampaignBattle, because Read assigns the property only when a struct field 1 is
        // present.
        iface_.PerformCampaignTicketBattle(args.CampaignBattle);
        oprot.WriteMessageBegin(new TMessage("PerformCampaignTicketBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void PerformArenaAutoBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        PerformArenaAutoBattle_args args = new PerformArenaAutoBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        PerformArenaAutoBattle_result result = new PerformArenaAutoBattle_result();
        // The ArenaBattle passed on is the object args.Read built, so the handler owns a fresh
        // instance that no earlier request shares.
        iface_.PerformArenaAutoBattle(args.ArenaBattle);
        oprot.WriteMessageBegin(new TMessage("PerformArenaAutoBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void StartCrusadeBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        StartCrusadeBattle_args args = new StartCrusadeBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        StartCrusadeBattle_result result = new StartCrusadeBattle_result();
        // The order is the same as every other handler: read, end the message, call the Iface,
        // then write and flush the reply.
        iface_.StartCrusadeBattle(args.CrusadeBattle);
        oprot.WriteMessageBegin(new TMessage("StartCrusadeBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void StartChallengeBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        StartChallengeBattle_args args = new StartChallengeBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        StartChallengeBattle_result result = new StartChallengeBattle_result();
        iface_.StartChallengeBattle(args.ChallengeBattle);
        oprot.WriteMessageBegin(new TMessage("StartChallengeBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void FinishManualBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        FinishManualBattle_args args = new FinishManualBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        FinishManualBattle_result result = new FinishManualBattle_result();
        // The ManualBattle arrives with InputEvents exactly as read. Its inputBattleEvents getter
        // parses that JSON only when first read.
        iface_.FinishManualBattle(args.ManualBattle);
        oprot.WriteMessageBegin(new TMessage("FinishManualBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void FinishAutoBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        FinishAutoBattle_args args = new FinishAutoBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        FinishAutoBattle_result result = new FinishAutoBattle_result();
        // As with the other calls, the result struct written afterwards is empty and holds only a
        // stop marker.
        iface_.FinishAutoBattle(args.BattleResult);
        oprot.WriteMessageBegin(new TMessage("FinishAutoBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class StartTestBattle_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The single argument of the call, carried as field 1.
      /// </summary>
      private Battle.TestBattle _testBattle;
      public Battle.TestBattle TestBattle { get { return _testBattle; } set { __isset.testBattle = true; _testBattle = value; } }
      /// <summary>
      /// Set by the TestBattle setter; Write checks it together with a null test.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool testBattle;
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
              // Field 1 must arrive as a struct. Any other wire type is skipped, and TestBattle
              // stays unassigned and unflagged.
              if (field.Type == TType.Struct) {
                TestBattle = new Battle.TestBattle();
                TestBattle.Read(iprot);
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
        TStruct struc = new TStruct("StartTestBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // If TestBattle is null or was never assigned, Write produces a struct that holds only the
        // stop marker.
        if (TestBattle != null && __isset.testBattle) {
          field.Name = "testBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          TestBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class StartTestBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // The reply struct has no fields, so Read skips it whole, whatever fields it may contain.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        // Writes a struct with no fields: begin, stop marker, end.
        oprot.WriteStructBegin(new TStruct("StartTestBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class StartCampaignBattle_args : TAbstractBase, TBase
    {
      private CampaignBattle _campaignBattle;
      /// <summary>
      /// The setter flags the field even for null, but Write still omits a null CampaignBattle.
      /// </summary>
      public CampaignBattle CampaignBattle { get { return _campaignBattle; } set { __isset.campaignBattle = true; _campaignBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool campaignBattle;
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
                CampaignBattle = new CampaignBattle();
                CampaignBattle.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // Extra fields sent by the peer are consumed here, so the struct's stop marker is
              // still found.
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("StartCampaignBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (CampaignBattle != null && __isset.campaignBattle) {
          field.Name = "campaignBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          CampaignBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class StartCampaignBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Skipping the whole struct also consumes any fields a peer may have put in the reply.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("StartCampaignBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class PerformCampaignTicketBattle_args : TAbstractBase, TBase
    {
      private CampaignBattle _campaignBattle;
      public CampaignBattle CampaignBattle { get { return _campaignBattle; } set { __isset.campaignBattle = true; _campaignBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool campaignBattle;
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
                CampaignBattle = new CampaignBattle();
                CampaignBattle.Read(iprot);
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
        // Field for field, the layout matches StartCampaignBattle_args; only this struct name,
        // passed to WriteStructBegin, differs.
        TStruct struc = new TStruct("PerformCampaignTicketBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (CampaignBattle != null && __isset.campaignBattle) {
          field.Name = "campaignBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          CampaignBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class PerformCampaignTicketBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("PerformCampaignTicketBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class PerformArenaAutoBattle_args : TAbstractBase, TBase
    {
      private ArenaBattle _arenaBattle;
      public ArenaBattle ArenaBattle { get { return _arenaBattle; } set { __isset.arenaBattle = true; _arenaBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool arenaBattle;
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
                // The ArenaBattle is built fresh and filled by its own Read, which consumes the
                // nested struct up to its stop marker.
                ArenaBattle = new ArenaBattle();
                ArenaBattle.Read(iprot);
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
        TStruct struc = new TStruct("PerformArenaAutoBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null or never-assigned ArenaBattle yields an args struct with no fields.
        if (ArenaBattle != null && __isset.arenaBattle) {
          field.Name = "arenaBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ArenaBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class PerformArenaAutoBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("PerformArenaAutoBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class StartCrusadeBattle_args : TAbstractBase, TBase
    {
      private CrusadeBattle _crusadeBattle;
      public CrusadeBattle CrusadeBattle { get { return _crusadeBattle; } set { __isset.crusadeBattle = true; _crusadeBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool crusadeBattle;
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
                CrusadeBattle = new CrusadeBattle();
                CrusadeBattle.Read(iprot);
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Each field is closed here, whether it was read or skipped, before the next header is
          // read.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("StartCrusadeBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (CrusadeBattle != null && __isset.crusadeBattle) {
          field.Name = "crusadeBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          CrusadeBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class StartCrusadeBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // As with the other reply structs, there is nothing to keep, so the struct is consumed and
        // dropped.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("StartCrusadeBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class StartChallengeBattle_args : TAbstractBase, TBase
    {
      private ChallengeBattle _challengeBattle;
      public ChallengeBattle ChallengeBattle { get { return _challengeBattle; } set { __isset.challengeBattle = true; _challengeBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool challengeBattle;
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
                // ChallengeBattle.Read assigns only the fields present, so a squad, name or level
                // missing on the wire stays unflagged in the rebuilt object.
                ChallengeBattle = new ChallengeBattle();
                ChallengeBattle.Read(iprot);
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
        TStruct struc = new TStruct("StartChallengeBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The nested ChallengeBattle writes only its own flagged, non-null fields inside this
        // field.
        if (ChallengeBattle != null && __isset.challengeBattle) {
          field.Name = "challengeBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ChallengeBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class StartChallengeBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("StartChallengeBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FinishManualBattle_args : TAbstractBase, TBase
    {
      private ManualBattle _manualBattle;
      public ManualBattle ManualBattle { get { return _manualBattle; } set { __isset.manualBattle = true; _manualBattle = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool manualBattle;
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
                ManualBattle = new ManualBattle();
                // ManualBattle.Read fills only Result and InputEvents; the parsed input events
                // come later from InputEvents, on demand.
                ManualBattle.Read(iprot);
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
        TStruct struc = new TStruct("FinishManualBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The ManualBattle is written in place as field 1, with its BattleResult nested one level
        // further inside it.
        if (ManualBattle != null && __isset.manualBattle) {
          field.Name = "manualBattle"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          ManualBattle.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class FinishManualBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // The struct is skipped without being read, since the call has no return value.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("FinishManualBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class FinishAutoBattle_args : TAbstractBase, TBase
    {
      private BattleResult _battleResult;
      public BattleResult BattleResult { get { return _battleResult; } set { __isset.battleResult = true; _battleResult = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool battleResult;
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
                // BattleResult is read as a nested struct, in the same way ManualBattle reads its
                // Result field.
                BattleResult = new BattleResult();
                BattleResult.Read(iprot);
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
        TStruct struc = new TStruct("FinishAutoBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // If BattleResult is null or was never assigned, the args struct has no fields, and the
        // receiver's handler gets null.
        if (BattleResult != null && __isset.battleResult) {
          field.Name = "battleResult"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          BattleResult.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class FinishAutoBattle_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Consumes and drops the reply body, as the other result structs do.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        // The last of the eight empty reply structs; Processor writes it after the
        // FinishAutoBattle handler returns.
        oprot.WriteStructBegin(new TStruct("FinishAutoBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
