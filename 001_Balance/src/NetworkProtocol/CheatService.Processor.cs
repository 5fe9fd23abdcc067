/*
 * Carries a service of account-altering commands over Thrift: experience, currencies, card
 * changes, level unlocks and resets. Iface is the handler contract, and ClientIface declares the
 * same commands, each returning a TCall. TransactionClient applies a command to a local Iface and
 * then writes it out as a Call message, flushed asynchronously with no reply handling. Processor
 * is the receiving side. Process reads a message header and finds a handler by method name in
 * processMap_. The handler reads the _args struct, calls Iface, and answers with an empty _result
 * struct under the same sequence id.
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
  public partial class CheatService {

    /// <summary>
    /// Every Processor handler ends in exactly one of these void calls. Because the reply is
    /// written only after the call returns, a handler that throws sends no reply at all.
    /// </summary>
    public interface Iface {
      void AddExp(int amount);
      void AddVipPoints(int amount);
      void AddCardExp(int networkId, int amount);
      void AddSoulGem(string cardName, int amount);
      void AddItem(string itemName);
      void AddCoins(int amount);
      void OpenNextCampaignLevel(int mode);
      void CompleteQuest(QuestInstance instance);
      void AddCrystals(int amount);
      void AddEnegry(int amount);
      void SetSkillPoints(int amount);
      void AddFriend(int amount);
      void RemoveAccountLevel(int amount);
      void ResetVipLevel();
      void RemoveCardLevel(int networkId, int amount);
      void ChangeCardRarity(int networkId, int amount);
      void RemoveCardStars(int networkId, int amount);
      void RemoveCardSkills(int networkId, string skillName);
      void ResetCrusade();
      void ResetArena();
      void ResetExperienceBuff();
      void AddArenaCoins(int amount);
      void AddCrusadeCoins(int amount);
      void OpenNextCrusadeLevel();
    }

    /// <summary>
    /// Mirrors Iface command for command, but each call returns a TCall instead of void.
    /// </summary>
    public interface ClientIface {
      TCall AddExp(int amount);
      TCall AddVipPoints(int amount);
      TCall AddCardExp(int networkId, int amount);
      TCall AddSoulGem(string cardName, int amount);
      TCall AddItem(string itemName);
      TCall AddCoins(int amount);
      TCall OpenNextCampaignLevel(int mode);
      TCall CompleteQuest(QuestInstance instance);
      TCall AddCrystals(int amount);
      TCall AddEnegry(int amount);
      TCall SetSkillPoints(int amount);
      TCall AddFriend(int amount);
      TCall RemoveAccountLevel(int amount);
      TCall ResetVipLevel();
      TCall RemoveCardLevel(int networkId, int amount);
      TCall ChangeCardRarity(int networkId, int amount);
      TCall RemoveCardStars(int networkId, int amount);
      TCall RemoveCardSkills(int networkId, string skillName);
      TCall ResetCrusade();
      TCall ResetArena();
      TCall ResetExperienceBuff();
      TCall AddArenaCoins(int amount);
      TCall AddCrusadeCoins(int amount);
      TCall OpenNextCrusadeLevel();
    }

    public partial class TransactionClient {
        /// <summary>
        /// Writes a Call header with the method name and the current seqid_, then the arguments,
        /// then ends the message. BeginFlush starts sending asynchronously and receives the given
        /// callback and state.
        /// </summary>
        private IAsyncResult transact_ResetExperienceBuff (AsyncCallback callback, object state, ResetExperienceBuff_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetExperienceBuff", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Sets Amount, which raises its flag so that Write includes it even when it is 0. The
        /// arguments are copied through TSerializer.Copy, and the command is applied to iface_
        /// before it is sent. If iface_ throws, nothing is written.
        /// </summary>
        public void AddArenaCoins (int amount)
        {
          AddArenaCoins_args args;
          AddArenaCoins_args args1 = new AddArenaCoins_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddArenaCoins_args>(args1);
          iface_.AddArenaCoins(amount);
          // Passes no callback and no state and drops the returned IAsyncResult, so this method
          // does not wait for the flush to finish.
          transact_AddArenaCoins (null, null, args);
        }
        private IAsyncResult transact_AddArenaCoins (AsyncCallback callback, object state, AddArenaCoins_args args)
        {
          // Uses the same name string that Processor registers for this command, so the receiver's
          // lookup finds AddArenaCoins_Process.
          oprot_.WriteMessageBegin(new TMessage("AddArenaCoins", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Follows the same order as AddArenaCoins: the argument is built and copied, the command
        /// is applied locally, and then it is sent without a callback.
        /// </summary>
        public void AddCrusadeCoins (int amount)
        {
          AddCrusadeCoins_args args;
          AddCrusadeCoins_args args1 = new AddCrusadeCoins_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddCrusadeCoins_args>(args1);
          iface_.AddCrusadeCoins(amount);
          transact_AddCrusadeCoins (null, null, args);
        }
        private IAsyncResult transact_AddCrusadeCoins (AsyncCallback callback, object state, AddCrusadeCoins_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddCrusadeCoins", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Takes no parameters, so the copied argument struct is empty and goes out as a Stop
        /// marker alone.
        /// </summary>
        public void OpenNextCrusadeLevel ()
        {
          OpenNextCrusadeLevel_args args = global::Thrift.Unity.Transport.TSerializer.Copy<OpenNextCrusadeLevel_args>(new OpenNextCrusadeLevel_args());
          iface_.OpenNextCrusadeLevel();
          transact_OpenNextCrusadeLevel (null, null, args);
        }
        /// <summary>
        /// The header name must match the key in processMap_; any other spelling is answered as an
        /// unknown method.
        /// </summary>
        private IAsyncResult transact_OpenNextCrusadeLevel (AsyncCallback callback, object state, OpenNextCrusadeLevel_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("OpenNextCrusadeLevel", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    public class Processor : TProcessor {
      /// <summary>
      /// Registers one handler for each Iface member, under the exact name that senders put in the
      /// message header. A name missing from this map is answered with an UnknownMethod exception.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["AddExp"] = AddExp_Process;
        processMap_["AddVipPoints"] = AddVipPoints_Process;
        processMap_["AddCardExp"] = AddCardExp_Process;
        processMap_["AddSoulGem"] = AddSoulGem_Process;
        processMap_["AddItem"] = AddItem_Process;
        processMap_["AddCoins"] = AddCoins_Process;
        processMap_["OpenNextCampaignLevel"] = OpenNextCampaignLevel_Process;
        processMap_["CompleteQuest"] = CompleteQuest_Process;
        processMap_["AddCrystals"] = AddCrystals_Process;
        processMap_["AddEnegry"] = AddEnegry_Process;
        processMap_["SetSkillPoints"] = SetSkillPoints_Process;
        processMap_["AddFriend"] = AddFriend_Process;
        processMap_["RemoveAccountLevel"] = RemoveAccountLevel_Process;
        processMap_["ResetVipLevel"] = ResetVipLevel_Process;
        processMap_["RemoveCardLevel"] = RemoveCardLevel_Process;
        processMap_["ChangeCardRarity"] = ChangeCardRarity_Process;
        processMap_["RemoveCardStars"] = RemoveCardStars_Process;
        processMap_["RemoveCardSkills"] = RemoveCardSkills_Process;
        processMap_["ResetCrusade"] = ResetCrusade_Process;
        processMap_["ResetArena"] = ResetArena_Process;
        processMap_["ResetExperienceBuff"] = ResetExperienceBuff_Process;
        processMap_["AddArenaCoins"] = AddArenaCoins_Process;
        processMap_["AddCrusadeCoins"] = AddCrusadeCoins_Process;
        processMap_["OpenNextCrusadeLevel"] = OpenNextCrusadeLevel_Process;
      }

      /// <summary>
      /// Each handler gets the caller's sequence id so that its reply can echo it back, plus the
      /// input and output protocols for that one message.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      private Iface iface_;
      /// <summary>
      /// Protected, so a subclass can add or replace entries after the base constructor has filled
      /// the map.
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
          // Consumes the message header only; the argument struct that follows is left for the
          // handler or for the skip below.
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null on a miss, and that null is the unknown-method test.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // Skips the unread argument struct and ends the message, so iprot is positioned at the
            // next message even though this one is rejected.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the caller's method name and sequence id, so the sender
            // can match it to its call.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return false;
          }
          // Exceptions from the handler, including those from Iface, are not caught here unless
          // they are IOException.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An IOException from reading or writing gives false, so the caller can tell a broken
          // transport from a processed call.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the arguments and ends the input message before running the command, so the input
      /// stream is already positioned at the next message. If the amount field was absent, Amount
      /// keeps its default of 0 and is still passed on.
      /// </summary>
      public void AddExp_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddExp_args args = new AddExp_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddExp_result result = new AddExp_result();
        iface_.AddExp(args.Amount);
        // Sends the reply as type Reply with the incoming seqid, followed by the empty result
        // struct.
        oprot.WriteMessageBegin(new TMessage("AddExp", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushes after every reply, so each command is answered right away instead of being
        // buffered.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Works like AddExp_Process: the amount is passed to Iface unchanged, with no range check
      /// here, so negative values reach the handler as they are.
      /// </summary>
      public void AddVipPoints_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddVipPoints_args args = new AddVipPoints_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddVipPoints_result result = new AddVipPoints_result();
        iface_.AddVipPoints(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddVipPoints", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Two fields are read, with networkId as id 1 and amount as id 2. Either one defaults to 0
      /// if it is missing or arrives with the wrong type.
      /// </summary>
      public void AddCardExp_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddCardExp_args args = new AddCardExp_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddCardExp_result result = new AddCardExp_result();
        iface_.AddCardExp(args.NetworkId, args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddCardExp", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// CardName stays null if field 1 is absent or not a String, and that null is passed to Iface
      /// as it is.
      /// </summary>
      public void AddSoulGem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddSoulGem_args args = new AddSoulGem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddSoulGem_result result = new AddSoulGem_result();
        iface_.AddSoulGem(args.CardName, args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddSoulGem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// ItemName can be null for the same reason as CardName; Iface receives whatever Read
      /// produced.
      /// </summary>
      public void AddItem_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddItem_args args = new AddItem_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddItem_result result = new AddItem_result();
        iface_.AddItem(args.ItemName);
        oprot.WriteMessageBegin(new TMessage("AddItem", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void AddCoins_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddCoins_args args = new AddCoins_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddCoins_result result = new AddCoins_result();
        iface_.AddCoins(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddCoins", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Mode is forwarded unchanged, and no check is made here against any range of modes.
      /// </summary>
      public void OpenNextCampaignLevel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        OpenNextCampaignLevel_args args = new OpenNextCampaignLevel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        OpenNextCampaignLevel_result result = new OpenNextCampaignLevel_result();
        iface_.OpenNextCampaignLevel(args.Mode);
        oprot.WriteMessageBegin(new TMessage("OpenNextCampaignLevel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Instance is null when field 1 is absent or not a struct, and it is handed to CompleteQuest
      /// that way.
      /// </summary>
      public void CompleteQuest_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CompleteQuest_args args = new CompleteQuest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CompleteQuest_result result = new CompleteQuest_result();
        iface_.CompleteQuest(args.Instance);
        oprot.WriteMessageBegin(new TMessage("CompleteQuest", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void AddCrystals_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddCrystals_args args = new AddCrystals_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddCrystals_result result = new AddCrystals_result();
        iface_.AddCrystals(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddCrystals", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void AddEnegry_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddEnegry_args args = new AddEnegry_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddEnegry_result result = new AddEnegry_result();
        iface_.AddEnegry(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddEnegry", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes Amount to SetSkillPoints exactly as the other single-amount commands pass theirs.
      /// </summary>
      public void SetSkillPoints_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetSkillPoints_args args = new SetSkillPoints_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetSkillPoints_result result = new SetSkillPoints_result();
        iface_.SetSkillPoints(args.Amount);
        oprot.WriteMessageBegin(new TMessage("SetSkillPoints", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void AddFriend_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddFriend_args args = new AddFriend_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddFriend_result result = new AddFriend_result();
        iface_.AddFriend(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddFriend", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void RemoveAccountLevel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RemoveAccountLevel_args args = new RemoveAccountLevel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RemoveAccountLevel_result result = new RemoveAccountLevel_result();
        iface_.RemoveAccountLevel(args.Amount);
        oprot.WriteMessageBegin(new TMessage("RemoveAccountLevel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The argument struct has no fields, so its Read skips the whole struct. The command then
      /// runs with no input.
      /// </summary>
      public void ResetVipLevel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetVipLevel_args args = new ResetVipLevel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetVipLevel_result result = new ResetVipLevel_result();
        iface_.ResetVipLevel();
        oprot.WriteMessageBegin(new TMessage("ResetVipLevel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads and passes networkId and amount the same way as AddCardExp_Process.
      /// </summary>
      public void RemoveCardLevel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RemoveCardLevel_args args = new RemoveCardLevel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RemoveCardLevel_result result = new RemoveCardLevel_result();
        iface_.RemoveCardLevel(args.NetworkId, args.Amount);
        oprot.WriteMessageBegin(new TMessage("RemoveCardLevel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ChangeCardRarity_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ChangeCardRarity_args args = new ChangeCardRarity_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ChangeCardRarity_result result = new ChangeCardRarity_result();
        iface_.ChangeCardRarity(args.NetworkId, args.Amount);
        oprot.WriteMessageBegin(new TMessage("ChangeCardRarity", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void RemoveCardStars_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RemoveCardStars_args args = new RemoveCardStars_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RemoveCardStars_result result = new RemoveCardStars_result();
        iface_.RemoveCardStars(args.NetworkId, args.Amount);
        oprot.WriteMessageBegin(new TMessage("RemoveCardStars", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Here field 2 is a string: SkillName is null when it is missing, while NetworkId defaults
      /// to 0.
      /// </summary>
      public void RemoveCardSkills_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RemoveCardSkills_args args = new RemoveCardSkills_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RemoveCardSkills_result result = new RemoveCardSkills_result();
        iface_.RemoveCardSkills(args.NetworkId, args.SkillName);
        oprot.WriteMessageBegin(new TMessage("RemoveCardSkills", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Like ResetVipLevel_Process, it takes no arguments; only the empty struct is read before
      /// the reset runs.
      /// </summary>
      public void ResetCrusade_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetCrusade_args args = new ResetCrusade_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetCrusade_result result = new ResetCrusade_result();
        iface_.ResetCrusade();
        oprot.WriteMessageBegin(new TMessage("ResetCrusade", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ResetArena_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetArena_args args = new ResetArena_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetArena_result result = new ResetArena_result();
        iface_.ResetArena();
        oprot.WriteMessageBegin(new TMessage("ResetArena", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void ResetExperienceBuff_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetExperienceBuff_args args = new ResetExperienceBuff_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetExperienceBuff_result result = new ResetExperienceBuff_result();
        iface_.ResetExperienceBuff();
        oprot.WriteMessageBegin(new TMessage("ResetExperienceBuff", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles the message that TransactionClient.AddArenaCoins sends, under the same name.
      /// </summary>
      public void AddArenaCoins_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddArenaCoins_args args = new AddArenaCoins_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddArenaCoins_result result = new AddArenaCoins_result();
        iface_.AddArenaCoins(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddArenaCoins", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void AddCrusadeCoins_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        AddCrusadeCoins_args args = new AddCrusadeCoins_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        AddCrusadeCoins_result result = new AddCrusadeCoins_result();
        iface_.AddCrusadeCoins(args.Amount);
        oprot.WriteMessageBegin(new TMessage("AddCrusadeCoins", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles the message that TransactionClient.OpenNextCrusadeLevel sends; the argument struct
      /// it reads holds only a Stop marker.
      /// </summary>
      public void OpenNextCrusadeLevel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        OpenNextCrusadeLevel_args args = new OpenNextCrusadeLevel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        OpenNextCrusadeLevel_result result = new OpenNextCrusadeLevel_result();
        iface_.OpenNextCrusadeLevel();
        oprot.WriteMessageBegin(new TMessage("OpenNextCrusadeLevel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class AddCrystals_args : TAbstractBase, TBase
    {
      private int _amount;
      /// <summary>
      /// Setting Amount, even to 0, raises __isset.amount. Only that flag tells a sent 0 apart from
      /// a missing field.
      /// </summary>
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

    }

    public partial class ChangeCardRarity_args : TAbstractBase, TBase
    {

      /// <summary>
      /// Holds one presence flag per argument; each flag is raised by the matching property setter
      /// and checked by Write.
      /// </summary>
      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool amount;
      }

      /// <summary>
      /// Reads the fields by id: 1 is networkId and 2 is amount, both I32. Any other id or type is
      /// skipped, and the field keeps its earlier value.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ChangeCardRarity_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each argument is written only when its flag is set. Arguments never assigned are left
        // out, and the receiving side then sees 0.
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ChangeCardRarity_result : TAbstractBase, TBase
    {
      /// <summary>
      /// The result carries no fields, so reading it just skips the whole struct, whatever the
      /// struct contains.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct, made of the struct header and a Stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ChangeCardRarity_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddExp_args : TAbstractBase, TBase
    {
      private int _amount;
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Only field 1 as I32 sets Amount, and any other field is skipped. An empty struct leaves
      /// Amount at 0 with its flag false.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddExp_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Amount is omitted when its flag is false, which is the case for an instance built
        // without ever setting Amount.
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddExp_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        // Skipping the struct keeps the stream aligned even if the sender adds fields later.
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddExp_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddVipPoints_args : TAbstractBase, TBase
    {
      private int _amount;
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Uses the same field layout as AddExp_args, with amount as id 1 of type I32.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddVipPoints_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Written only if the flag is set; the value itself is never checked.
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddVipPoints_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddVipPoints_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddCardExp_args : TAbstractBase, TBase
    {
      private int _networkId;
      private int _amount;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool amount;
      }

      /// <summary>
      /// Field ids 1 and 2 must match the order used by Write below.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddCardExp_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Each int field depends only on its own flag, so one can be sent without the other.
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddCardExp_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddCardExp_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddSoulGem_args : TAbstractBase, TBase
    {
      private string _cardName;
      private int _amount;
      public string CardName { get { return _cardName; } set { __isset.cardName = true; _cardName = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool cardName;
        public bool amount;
      }

      /// <summary>
      /// The card name arrives as a String in field 1 and the amount as an I32 in field 2.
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
            case 2:
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddSoulGem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A string argument needs both a set flag and a non-null value; a null that was set
        // explicitly is not written.
        if (CardName != null && __isset.cardName) {
          field.Name = "cardName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(CardName);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddSoulGem_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddSoulGem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddItem_args : TAbstractBase, TBase
    {
      private string _itemName;
      public string ItemName { get { return _itemName; } set { __isset.itemName = true; _itemName = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool itemName;
      }

      /// <summary>
      /// Reads the item name from field 1 as a String and skips everything else.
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
              if (field.Type == TType.String) { ItemName = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddItem_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Writing is skipped when ItemName is null, even if its flag is set.
        if (ItemName != null && __isset.itemName) {
          field.Name = "itemName"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(ItemName);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddItem_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddItem_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddCoins_args : TAbstractBase, TBase
    {
      private int _amount;
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Reads only field 1 as an I32.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddCoins_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddCoins_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddCoins_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class OpenNextCampaignLevel_args : TAbstractBase, TBase
    {
      private int _mode;
      public int Mode { get { return _mode; } set { __isset.mode = true; _mode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool mode;
      }

      /// <summary>
      /// Mode is read from field 1 as an I32, the same way the amount fields are.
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
              if (field.Type == TType.I32) { Mode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("OpenNextCampaignLevel_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.mode) {
          field.Name = "mode"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Mode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class OpenNextCampaignLevel_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("OpenNextCampaignLevel_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class CompleteQuest_args : TAbstractBase, TBase
    {
      private QuestInstance _instance;
      public QuestInstance Instance { get { return _instance; } set { __isset.instance = true; _instance = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool instance;
      }

      /// <summary>
      /// The quest instance is nested: a new QuestInstance reads its own struct from the stream.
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
              // A field 1 that is not a struct is skipped, so Instance stays null and its flag
              // stays false.
              if (field.Type == TType.Struct) {
                Instance = new QuestInstance();
                Instance.Read(iprot);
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
        TStruct struc = new TStruct("CompleteQuest_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // The instance writes itself through QuestInstance.Write, which adds its own struct
        // markers inside this field.
        if (Instance != null && __isset.instance) {
          field.Name = "instance"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Instance.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class CompleteQuest_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("CompleteQuest_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RemoveCardStars_args : TAbstractBase, TBase
    {
      private int _networkId;
      private int _amount;
      public int NetworkId { get { return _networkId; } set { __isset.networkId = true; _networkId = value; } }
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool networkId;
        public bool amount;
      }

      /// <summary>
      /// Uses the same layout as ChangeCardRarity_args and AddCardExp_args: networkId is id 1 and
      /// amount is id 2.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("RemoveCardStars_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class RemoveCardStars_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RemoveCardStars_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RemoveCardSkills_args : TAbstractBase, TBase
    {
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
      /// Field 1 is the int networkId and field 2 is the string skillName.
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
        TStruct struc = new TStruct("RemoveCardSkills_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.networkId) {
          field.Name = "networkId"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(NetworkId);
          oprot.WriteFieldEnd();
        }
        // The skill name is written only when it is set and not null.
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
    public partial class RemoveCardSkills_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RemoveCardSkills_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetCrusade_args : TAbstractBase, TBase
    {
      /// <summary>
      /// The argument struct has no fields, so the whole incoming struct is skipped.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writing produces a struct header and a Stop marker and nothing else.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetCrusade_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetCrusade_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetCrusade_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetArena_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Takes no arguments and reads exactly like ResetCrusade_args.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetArena_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetArena_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetArena_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetExperienceBuff_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Takes no arguments; this is the struct that TransactionClient's
      /// transact_ResetExperienceBuff writes.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetExperienceBuff_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetExperienceBuff_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetExperienceBuff_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddArenaCoins_args : TAbstractBase, TBase
    {
      private int _amount;
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// This is the struct that TransactionClient.AddArenaCoins fills and sends; it reads amount
      /// from field 1.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddArenaCoins_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // When the client builds this struct, it always sets Amount, so the field is always
        // present in messages from that path.
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddArenaCoins_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddArenaCoins_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class AddCrusadeCoins_args : TAbstractBase, TBase
    {
      private int _amount;
      public int Amount { get { return _amount; } set { __isset.amount = true; _amount = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool amount;
      }

      /// <summary>
      /// Reads the amount the same way as AddArenaCoins_args.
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
              if (field.Type == TType.I32) { Amount = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("AddCrusadeCoins_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.amount) {
          field.Name = "amount"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Amount);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class AddCrusadeCoins_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("AddCrusadeCoins_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class OpenNextCrusadeLevel_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Has no fields; it pairs with OpenNextCrusadeLevel_result, which is also empty.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("OpenNextCrusadeLevel_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class OpenNextCrusadeLevel_result : TAbstractBase, TBase
    {
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// This is the reply body that OpenNextCrusadeLevel_Process sends back: only a Stop marker.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("OpenNextCrusadeLevel_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
