/*
 * Defines the card service's six operations for both ends of a Thrift connection.
 * TransactionClient runs each operation on a wrapped Iface first. Then it writes the call, with
 * its argument struct, as a Call message and starts a flush without reading any reply. Processor
 * reads a message header and picks a handler by method name. The handler reads the argument
 * struct, runs the operation on its own Iface and answers with an empty Reply that carries the
 * same sequence id. Each _args struct carries parameters under numbered fields, and the _result
 * structs carry none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;

namespace NetworkProtocol
{
  public partial class CardsService {

    /// <summary>
    /// The operations return nothing, so a reply carries no value back. On the Processor side, an
    /// exception thrown here stops the reply from being written.
    /// </summary>
    public interface Iface {
      void CreateCard(string cardName);
      void ApplyEquipment(int networkId, int index);
      void EvolveCard(int networkId);
      void ImproveCard(int networkId);
      void UpgradeSkill(int networkId, string skillName);
      void ResetSkillPoints();
    }

    /// <summary>
    /// The same six operations, each giving a TCall instead of running at once. TransactionClient
    /// implements Iface, not this interface.
    /// </summary>
    public interface ClientIface {
      TCall CreateCard(string cardName);
      TCall ApplyEquipment(int networkId, int index);
      TCall EvolveCard(int networkId);
      TCall ImproveCard(int networkId);
      TCall UpgradeSkill(int networkId, string skillName);
      TCall ResetSkillPoints();
    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// The protocol every call is written to. Dispose also disposes it.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sent as the sequence id in every Call message header that this client writes.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Runs each operation locally before it is written out.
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
      /// Disposes the output protocol only when called with disposing true, and only the first
      /// time; the protocol is cast to IDisposable for this.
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
        // Set even when nothing was disposed, so any later call does nothing.
        _IsDisposed = true;
      }
      #endregion


        /// <summary>
        /// Copies the arguments, runs the operation locally, then sends it. If the local call
        /// throws, the exception propagates before anything is written, so a failed operation is
        /// never sent.
        /// </summary>
        public void CreateCard (string cardName)
        {
          CreateCard_args args;
          CreateCard_args args1 = new CreateCard_args();
          args1.CardName = cardName;
          // Takes the copy before the local call, so the message carries the arguments as they
          // were at entry.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<CreateCard_args>(args1);
          iface_.CreateCard(cardName);
          transact_CreateCard (null, null, args);
        }
        /// <summary>
        /// Writes one Call message and starts an asynchronous flush. The callback and state are
        /// null here, and the caller discards the returned IAsyncResult, so nothing waits for the
        /// flush or for a reply.
        /// </summary>
        private IAsyncResult transact_CreateCard (AsyncCallback callback, object state, CreateCard_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("CreateCard", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same order as CreateCard: copy the arguments, run locally, then write the message.
        /// </summary>
        public void ApplyEquipment (int networkId, int index)
        {
          ApplyEquipment_args args;
          ApplyEquipment_args args1 = new ApplyEquipment_args();
          args1.NetworkId = networkId;
          args1.Index = index;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyEquipment_args>(args1);
          // Runs locally before sending, so no message is written if this throws.
          iface_.ApplyEquipment(networkId, index);
          transact_ApplyEquipment (null, null, args);
        }
        private IAsyncResult transact_ApplyEquipment (AsyncCallback callback, object state, ApplyEquipment_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyEquipment", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Follows the same copy, run, then send order with a single id argument.
        /// </summary>
        public void EvolveCard (int networkId)
        {
          EvolveCard_args args;
          EvolveCard_args args1 = new EvolveCard_args();
          args1.NetworkId = networkId;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<EvolveCard_args>(args1);
          iface_.EvolveCard(networkId);
          transact_EvolveCard (null, null, args);
        }
        private IAsyncResult transact_EvolveCard (AsyncCallback callback, object state, EvolveCard_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("EvolveCard", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Follows the same copy, run, then send order with a single id argument.
        /// </summary>
        public void ImproveCard (int networkId)
        {
          ImproveCard_args args;
          ImproveCard_args args1 = new ImproveCard_args();
          args1.NetworkId = networkId;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ImproveCard_args>(args1);
          iface_.ImproveCard(networkId);
          transact_ImproveCard (null, null, args);
        }
        private IAsyncResult transact_ImproveCard (AsyncCallback callback, object state, ImproveCard_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ImproveCard", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// A null skillName still runs locally, but UpgradeSkill_args.Write leaves the null string
        /// out, so the receiver reads it as absent.
        /// </summary>
        public void UpgradeSkill (int networkId, string skillName)
        {
          UpgradeSkill_args args;
          UpgradeSkill_args args1 = new UpgradeSkill_args();
          args1.NetworkId = networkId;
          args1.SkillName = skillName;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<UpgradeSkill_args>(args1);
          iface_.UpgradeSkill(networkId, skillName);
          transact_UpgradeSkill (null, null, args);
        }
        private IAsyncResult transact_UpgradeSkill (AsyncCallback callback, object state, UpgradeSkill_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UpgradeSkill", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        public void ResetSkillPoints ()
        {
          // The argument struct has no fields, so the message body is just an empty struct.
          ResetSkillPoints_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetSkillPoints_args>(new ResetSkillPoints_args());
          iface_.ResetSkillPoints();
          transact_ResetSkillPoints (null, null, args);
        }
        private IAsyncResult transact_ResetSkillPoints (AsyncCallback callback, object state, ResetSkillPoints_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetSkillPoints", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Dispatches incoming calls by method name to per-operation handlers that all share one Iface.
    /// </summary>
    public class Processor : TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // The keys must equal the names that clients write in message headers, because Process
        // looks handlers up by exact name.
        processMap_["CreateCard"] = CreateCard_Process;
        processMap_["ApplyEquipment"] = ApplyEquipment_Process;
        processMap_["EvolveCard"] = EvolveCard_Process;
        processMap_["ImproveCard"] = ImproveCard_Process;
        processMap_["UpgradeSkill"] = UpgradeSkill_Process;
        processMap_["ResetSkillPoints"] = ResetSkillPoints_Process;
      }

      /// <summary>
      /// Gets the sequence id read from the header, plus the input and output protocols.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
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
          // TryGetValue leaves fn null when the name is not a key.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skips the argument struct and ends the message, so the input stays lined up for the
            // next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception message reuses the incoming name and sequence id so the caller can
            // match it.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // Exceptions other than IOException that come from the handler or the Iface are not
          // caught here and leave Process.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An I/O failure anywhere in reading, running or replying gives false instead of
          // throwing.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and ends the incoming message before running the operation. The reply
      /// is written only after the Iface returns.
      /// </summary>
      public void CreateCard_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CreateCard_args args = new CreateCard_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        // The result struct has no fields, so the reply only confirms that the call completed.
        CreateCard_result result = new CreateCard_result();
        iface_.CreateCard(args.CardName);
        // Echoes the caller's sequence id so the reply can be matched to its call.
        oprot.WriteMessageBegin(new TMessage("CreateCard", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushes synchronously, unlike the client side, which only starts a flush.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// If a field was missing from the input, its property keeps the int default 0 and the Iface
      /// receives that 0.
      /// </summary>
      public void ApplyEquipment_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyEquipment_args args = new ApplyEquipment_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyEquipment_result result = new ApplyEquipment_result();
        iface_.ApplyEquipment(args.NetworkId, args.Index);
        oprot.WriteMessageBegin(new TMessage("ApplyEquipment", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void EvolveCard_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        EvolveCard_args args = new EvolveCard_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        EvolveCard_result result = new EvolveCard_result();
        // If networkId was missing the Iface gets 0, because a fresh args object starts at the
        // default.
        iface_.EvolveCard(args.NetworkId);
        oprot.WriteMessageBegin(new TMessage("EvolveCard", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ImproveCard_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ImproveCard_args args = new ImproveCard_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ImproveCard_result result = new ImproveCard_result();
        // If networkId was missing the Iface gets 0, because a fresh args object starts at the
        // default.
        iface_.ImproveCard(args.NetworkId);
        oprot.WriteMessageBegin(new TMessage("ImproveCard", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void UpgradeSkill_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UpgradeSkill_args args = new UpgradeSkill_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UpgradeSkill_result result = new UpgradeSkill_result();
        // SkillName is null here if the input had no field 2 or had it with a wrong type.
        iface_.UpgradeSkill(args.NetworkId, args.SkillName);
        oprot.WriteMessageBegin(new TMessage("UpgradeSkill", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ResetSkillPoints_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetSkillPoints_args args = new ResetSkillPoints_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetSkillPoints_result result = new ResetSkillPoints_result();
        // The argument struct is only skipped, so the call runs with no input values.
        iface_.ResetSkillPoints();
        oprot.WriteMessageBegin(new TMessage("ResetSkillPoints", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class CreateCard_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Card name passed to CreateCard as field 1; its setter marks the flag even for null.
      /// </summary>
      private string _cardName;
      public string CardName { get { return _cardName; } set { __isset.cardName = true; _cardName = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool cardName;
      }

      /// <summary>
      /// Reads field 1 as a string and skips anything else, including field 1 with a different
      /// type.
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
              if (field.Type == TType.String) { CardName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("CreateCard_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null name is left out even when its flag is set.
        if (CardName != null && __isset.cardName) {
          field.Name = "cardName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CardName);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CreateCard_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields to read, so the whole struct is skipped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct, just the Stop marker between begin and end.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("CreateCard_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyEquipment_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Card network id as field 1 and index as field 2, both int32.
      /// </summary>
      private int _networkId;
      private int _index;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public int Index { get { return _index; } set { __isset.index = true; _index = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool index;
      }

      /// <summary>
      /// Matches fields by id. An absent or mistyped field leaves its property at its current
      /// value.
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
              if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Index = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ApplyEquipment_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Both ints are written whenever their flags are set, including zero values.
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.index) {
          field.Name = "index"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Index);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyEquipment_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields, so the incoming struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyEquipment_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class EvolveCard_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Carries the card network id as field 1.
      /// </summary>
      private int _networkId;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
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
              if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("EvolveCard_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Written only when the flag is set; an unset id is left out and the receiver sees 0.
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class EvolveCard_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields, so the incoming struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("EvolveCard_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ImproveCard_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Carries the card network id as field 1.
      /// </summary>
      private int _networkId;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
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
              if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ImproveCard_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Written only when the flag is set; an unset id is left out and the receiver sees 0.
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ImproveCard_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields, so the incoming struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ImproveCard_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpgradeSkill_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Card network id as field 1 (int32) and skill name as field 2 (string).
      /// </summary>
      private int _networkId;
      private string _skillName;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public string SkillName { get { return _skillName; } set { __isset.skillName = true; _skillName = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool skillName;
      }

      /// <summary>
      /// Matches fields by id; unknown ids and mismatched types are skipped.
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
              if (field.Type == TType.I32) { NetworkId = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { SkillName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("UpgradeSkill_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        // A null skill name is left out even when its flag is set.
        if (SkillName != null && __isset.skillName) {
          field.Name = "skillName"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SkillName);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class UpgradeSkill_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields, so the incoming struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpgradeSkill_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetSkillPoints_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Skips the whole struct, so any fields a sender adds are dropped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct holding only the Stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetSkillPoints_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetSkillPoints_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields, so the incoming struct is skipped whole.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct holding only the Stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetSkillPoints_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
