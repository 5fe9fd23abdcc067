/*
 * Defines a progress service as a synchronous interface, a call-object interface, two clients, a
 * server-side dispatcher, and an argument and a result struct per operation. LocalClient runs each
 * operation on an Iface and completes the returned call one frame later in a Unity coroutine.
 * TransactionClient runs each operation on its Iface first, then writes the arguments as a Call
 * message and starts a flush without reading any reply. Processor reads such a message, picks the
 * handler by method name, rebuilds the arguments, calls its Iface and writes a Reply from the
 * matching result struct. Names, field IDs and wire types must match on both sides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Unity;
using System.Collections;
using UnityEngine;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
  public partial class ProgressService {

    /// <summary>
    /// Contract shared by everything in this file: LocalClient and TransactionClient forward to an
    /// Iface, and Processor dispatches incoming messages to one. Of its 38 operations,
    /// GetCrusadeReward, GetSocialFriendsRewards and GetSpendHardCurrencyReward return item lists;
    /// every other one returns nothing, so its reply struct carries no fields.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// data reaches Processor as a nested struct at field 1 and arrives as null when the sender
      /// left that field out.
      /// </summary>
      void Login(LoginData data);
      /// <summary>
      /// offset travels as a 64-bit integer; name is dropped from the message when null and then
      /// arrives as null.
      /// </summary>
      void SetTimeZone(string name, long offset);
      void UpdatePlayerInfo(PlayerInfo playerInfo);
      /// <summary>
      /// The four operations taking battleHashCode share one layout, a single I32 at field 1; only
      /// the message name tells them apart on the wire.
      /// </summary>
      void ApplyCampaignBattle(int battleHashCode);
      void ApplyCampaignAutoBattle(int battleHashCode);
      /// <summary>
      /// stage and level travel as fields 1 and 2 in that order, and Processor passes them back in
      /// the same order.
      /// </summary>
      void ResetEliteLevelAttempts(int stage, int level);
      void ApplyCrusadeBattle(int battleHashCode);
      void ResetCrusade(bool hardMode);
      void ReduceCrusadeDifficulty();
      /// <summary>
      /// SetCrusadeOpponent and SetCrusadeOpponents carry the same single I64 id and differ only in
      /// the message name Processor routes on.
      /// </summary>
      void SetCrusadeOpponent(long id);
      void SetCrusadeOpponents(long id);
      /// <summary>
      /// On the server this list becomes field 0 of GetCrusadeReward_result; TransactionClient
      /// instead returns the local value and sends only an empty argument struct.
      /// </summary>
      List<ItemInstance> GetCrusadeReward();
      void ApplyChallengeBattle(int battleHashCode);
      /// <summary>
      /// Sent as a list of I32 values; a null list is left out of the message entirely, while an
      /// empty one is sent with a count of 0.
      /// </summary>
      void SetArenaDefendersSquad(List<int> defendersSquad);
      void ResetArenaTimer();
      void RestoreArenaAttempts();
      void ConfirmMailMessage(long id);
      void ConfirmArenaRankMessage(long id);
      void ConfirmArenaDefendMessage(long id);
      /// <summary>
      /// Unlike the three confirm operations above it, this takes a timestamp rather than an id,
      /// still carried as an I64.
      /// </summary>
      void ConfirmArenaHigestRankMessage(long timestamp);
      /// <summary>
      /// type travels as an I32 and is cast back on reading, so integers with no named enum member
      /// also reach the implementation.
      /// </summary>
      void SetLocalNotification(LocalNotificationType type, bool enabled);
      void SetServerNotification(ServerNotificationType type, bool enabled);
      /// <summary>
      /// Takes no arguments; its message body is an empty struct.
      /// </summary>
      void SendChatMessage();
      void BuyChatMessages();
      /// <summary>
      /// info is nested as a struct in field 1; BlockChatPlayer and UnblockChatPlayer share that
      /// layout.
      /// </summary>
      void BlockChatPlayer(PublicPlayerInfo info);
      void UnblockChatPlayer(PublicPlayerInfo info);
      /// <summary>
      /// The map is written as I64 key and value pairs; when read back, a key that appears twice
      /// keeps its last value.
      /// </summary>
      void SetLastReadChatMessageIds(Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId);
      void SetLastSeenReplayMessageId(long lastSeenReplayMessageId);
      /// <summary>
      /// One of the three list-returning operations; id is an I64 in field 1 and name a string in
      /// field 2.
      /// </summary>
      List<ItemInstance> GetSocialFriendsRewards(long id, string name);
      void ApplyFriendsExperienceBuff();
      void UpdateInvitedFriendsInfo();
      void HideFriendsNotification();
      void HideFriendExperienceBuffNotitication();
      void ConfirmRewardForInstallFromInvite(long id);
      void UpdateSpendHardCurrencyProgress();
      /// <summary>
      /// id here is a 32-bit integer, unlike the 64-bit ids of the confirm operations.
      /// </summary>
      List<ItemInstance> GetSpendHardCurrencyReward(int id);
      /// <summary>
      /// Carries a single bool in field 1; false is still written because the setter marks the
      /// field present.
      /// </summary>
      void LoginToFacebook(bool logined);
      void InviteFriendFacebook();
    }

    /// <summary>
    /// The same 38 operations, but each returns a call object instead of a value; the three
    /// list-returning operations yield TCall&lt;List&lt;ItemInstance&gt;&gt;, so the list is read
    /// from the call rather than returned directly. LocalClient implements this interface.
    /// </summary>
    public interface ClientIface {
      TCall Login(LoginData data);
      TCall SetTimeZone(string name, long offset);
      TCall UpdatePlayerInfo(PlayerInfo playerInfo);
      TCall ApplyCampaignBattle(int battleHashCode);
      TCall ApplyCampaignAutoBattle(int battleHashCode);
      TCall ResetEliteLevelAttempts(int stage, int level);
      TCall ApplyCrusadeBattle(int battleHashCode);
      TCall ResetCrusade(bool hardMode);
      TCall ReduceCrusadeDifficulty();
      TCall SetCrusadeOpponent(long id);
      TCall SetCrusadeOpponents(long id);
      /// <summary>
      /// The call's type argument matches the Iface return type, so an implementation can store the
      /// list from Iface directly as the call's result.
      /// </summary>
      TCall<List<ItemInstance>> GetCrusadeReward();
      TCall ApplyChallengeBattle(int battleHashCode);
      TCall SetArenaDefendersSquad(List<int> defendersSquad);
      TCall ResetArenaTimer();
      TCall RestoreArenaAttempts();
      TCall ConfirmMailMessage(long id);
      TCall ConfirmArenaRankMessage(long id);
      TCall ConfirmArenaDefendMessage(long id);
      TCall ConfirmArenaHigestRankMessage(long timestamp);
      TCall SetLocalNotification(LocalNotificationType type, bool enabled);
      TCall SetServerNotification(ServerNotificationType type, bool enabled);
      TCall SendChatMessage();
      TCall BuyChatMessages();
      TCall BlockChatPlayer(PublicPlayerInfo info);
      TCall UnblockChatPlayer(PublicPlayerInfo info);
      TCall SetLastReadChatMessageIds(Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId);
      TCall SetLastSeenReplayMessageId(long lastSeenReplayMessageId);
      TCall<List<ItemInstance>> GetSocialFriendsRewards(long id, string name);
      TCall ApplyFriendsExperienceBuff();
      TCall UpdateInvitedFriendsInfo();
      TCall HideFriendsNotification();
      TCall HideFriendExperienceBuffNotitication();
      TCall ConfirmRewardForInstallFromInvite(long id);
      TCall UpdateSpendHardCurrencyProgress();
      TCall<List<ItemInstance>> GetSpendHardCurrencyReward(int id);
      TCall LoginToFacebook(bool logined);
      TCall InviteFriendFacebook();
    }

    public partial class LocalClient : IDisposable, ClientIface {

      /// <summary>
      /// Every method of this client runs the operation immediately on iface_ inside a try, so a
      /// thrown exception is stored on the call instead of escaping, then schedules completion
      /// through a coroutine on monoBehaviour_. The work is already done when the TCall is
      /// returned, but Complete runs on a later frame, so anything the caller attaches to the
      /// returned call straight away is in place before completion.
      /// </summary>
      public TCall ApplyFriendsExperienceBuff()
      {
        // A fresh TCallImpl per invocation, so two calls made in the same frame each keep their
        // own state and their own coroutine.
        TCallImpl call = new TCallImpl();
        // Attached before the operation runs, so the handler is on the call whether or not an
        // exception is recorded below.
        call.ServiceExceptionHandler = ExceptionHandler;
        // Every exception type is caught and kept on call.Exception; completion still happens, so
        // a failure is reported through the call rather than thrown to the caller.
        try { iface_.ApplyFriendsExperienceBuff(); }
        catch (Exception e) { call.Exception = e; }
        // StartCoroutine needs monoBehaviour_'s GameObject to be active, and the coroutine stops
        // if that object is deactivated or destroyed, in which case Complete never runs.
        monoBehaviour_.StartCoroutine(ApplyFriendsExperienceBuff_coroutine(call));
        return call;
      }

      /// <summary>
      /// yield return null resumes on the next frame, so Complete is delayed by one frame after
      /// StartCoroutine.
      /// </summary>
      private IEnumerator ApplyFriendsExperienceBuff_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// No arguments; the operation runs and its outcome is recorded before StartCoroutine, so the
      /// coroutine only signals completion.
      /// </summary>
      public TCall UpdateInvitedFriendsInfo()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.UpdateInvitedFriendsInfo(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(UpdateInvitedFriendsInfo_coroutine(call));
        return call;
      }

      private IEnumerator UpdateInvitedFriendsInfo_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Same shape as the other void operations here: run now, catch into the call, complete one
      /// frame later.
      /// </summary>
      public TCall HideFriendsNotification()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.HideFriendsNotification(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(HideFriendsNotification_coroutine(call));
        return call;
      }

      /// <summary>
      /// Each operation has its own coroutine method although the bodies match; each one waits a
      /// frame and completes only the call it was given.
      /// </summary>
      private IEnumerator HideFriendsNotification_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Forwards to the same-named Iface member; the call reports success or the caught exception,
      /// never a value.
      /// </summary>
      public TCall HideFriendExperienceBuffNotitication()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.HideFriendExperienceBuffNotitication(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(HideFriendExperienceBuffNotitication_coroutine(call));
        return call;
      }

      private IEnumerator HideFriendExperienceBuffNotitication_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// id is handed to iface_ unchanged; this client neither copies nor checks arguments before
      /// the operation runs.
      /// </summary>
      public TCall ConfirmRewardForInstallFromInvite(long id)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.ConfirmRewardForInstallFromInvite(id); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(ConfirmRewardForInstallFromInvite_coroutine(call));
        return call;
      }

      private IEnumerator ConfirmRewardForInstallFromInvite_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Completion here only means the local operation has finished; this client writes nothing to
      /// any protocol.
      /// </summary>
      public TCall UpdateSpendHardCurrencyProgress()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.UpdateSpendHardCurrencyProgress(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(UpdateSpendHardCurrencyProgress_coroutine(call));
        return call;
      }

      private IEnumerator UpdateSpendHardCurrencyProgress_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Result is assigned only if the operation returns normally; on an exception the assignment
      /// is skipped and only call.Exception is set, so callers must check for an exception before
      /// using the list.
      /// </summary>
      public TCall<List<ItemInstance>> GetSpendHardCurrencyReward(int id)
      {
        // The generic call type is needed because the operation returns a list; void operations
        // use the plain TCallImpl.
        TCallImpl<List<ItemInstance>> call = new TCallImpl<List<ItemInstance>>();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { call.Result = iface_.GetSpendHardCurrencyReward(id); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(GetSpendHardCurrencyReward_coroutine(call));
        return call;
      }

      /// <summary>
      /// Generic form of the deferred completion; the result was stored before this coroutine
      /// started, so nothing is computed here.
      /// </summary>
      private IEnumerator GetSpendHardCurrencyReward_coroutine(TCallImpl<List<ItemInstance>> call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// The bool is forwarded unchanged; an exception from the implementation surfaces through
      /// call.Exception, not as a throw from this method.
      /// </summary>
      public TCall LoginToFacebook(bool logined)
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.LoginToFacebook(logined); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(LoginToFacebook_coroutine(call));
        return call;
      }

      private IEnumerator LoginToFacebook_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

      /// <summary>
      /// Like the other operations of this client, an operation failure is not thrown to the
      /// caller, because the exception is caught into the call.
      /// </summary>
      public TCall InviteFriendFacebook()
      {
        TCallImpl call = new TCallImpl();
        call.ServiceExceptionHandler = ExceptionHandler;
        try { iface_.InviteFriendFacebook(); }
        catch (Exception e) { call.Exception = e; }
        monoBehaviour_.StartCoroutine(InviteFriendFacebook_coroutine(call));
        return call;
      }

      /// <summary>
      /// Completion is deferred one frame, as in every other coroutine of this client.
      /// </summary>
      private IEnumerator InviteFriendFacebook_coroutine(TCallImpl call)
      {
        yield return null;
        call.Complete();
      }

    }

    public partial class TransactionClient : IDisposable, Iface {
      /// <summary>
      /// Output protocol every transaction is written to; it is also disposed along with this
      /// client, so it must not be shared with anything that outlives the client.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped on every outgoing message header; the transact methods only read it.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// The local implementation that performs each operation before its transaction is written.
      /// </summary>
      private Iface iface_;

      /// <summary>
      /// Each call runs on iface first; only when it returns is the call, with the arguments as
      /// they were before it ran, written to oprot as a transaction.
      /// </summary>
      public TransactionClient(TProtocol oprot, Iface iface)
      {
        // Neither argument is null-checked: a null iface fails at the first operation, and a null
        // oprot fails at the first transaction write.
        oprot_ = oprot;
        iface_ = iface;
      }

      /// <summary>
      /// Exposes the same protocol object the client writes to and disposes, not a copy.
      /// </summary>
      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region IDisposable Support
      /// <summary>
      /// Guards Dispose so the protocol is disposed at most once.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Calls the virtual overload with disposing true, so an override in a subclass can release
      /// its own resources as well.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Disposes oprot_ only when called with disposing true and not yet disposed; the flag is
      /// raised in every case, so any later call, with either argument, does nothing. The cast
      /// throws if the protocol object does not implement IDisposable.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // A null protocol is tolerated here, so disposing a client built with null does not
            // throw.
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion


        /// <summary>
        /// Builds the argument struct, takes the serializer copy, runs the operation locally and
        /// then writes the copy. An exception from iface_.Login propagates to the caller unchanged;
        /// at that point no message header has been started, so oprot_ is left at a message
        /// boundary.
        /// </summary>
        public void Login (LoginData data)
        {
          Login_args args;
          // args1 is filled through the property setters so its isset flags are raised; Write
          // would omit any field whose flag stayed false.
          Login_args args1 = new Login_args();
          args1.Data = data;
          // The copy is taken before iface_.Login runs, and args1 is not used after this line.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<Login_args>(args1);
          iface_.Login(data);
          transact_Login (null, null, args);
        }
        /// <summary>
        /// Writes one complete Call message: a header with name, type Call and seqid_, then the
        /// argument struct, then the end marker. The name string must equal the key Processor
        /// registers for this operation, or the receiver answers UnknownMethod. BeginFlush starts
        /// sending with no callback or state, and the caller does not keep the IAsyncResult.
        /// </summary>
        private IAsyncResult transact_Login (AsyncCallback callback, object state, Login_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("Login", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          // The flush is only begun, so this method can return before the bytes have left.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Both parameters go through setters, marking both fields present; a null name is still
        /// dropped at write time because SetTimeZone_args.Write also checks for null.
        /// </summary>
        public void SetTimeZone (string name, long offset)
        {
          SetTimeZone_args args;
          SetTimeZone_args args1 = new SetTimeZone_args();
          args1.Name = name;
          args1.Offset = offset;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetTimeZone_args>(args1);
          iface_.SetTimeZone(name, offset);
          transact_SetTimeZone (null, null, args);
        }
        /// <summary>
        /// Writes the header, the two-field argument struct and the end marker, then begins a
        /// flush; offset is always in this message, name only when non-null.
        /// </summary>
        private IAsyncResult transact_SetTimeZone (AsyncCallback callback, object state, SetTimeZone_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetTimeZone", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// playerInfo is stored by reference in args1, and the serializer copy is taken before
        /// iface_.UpdatePlayerInfo runs; what gets written is that copy, not args1.
        /// </summary>
        public void UpdatePlayerInfo (PlayerInfo playerInfo)
        {
          UpdatePlayerInfo_args args;
          UpdatePlayerInfo_args args1 = new UpdatePlayerInfo_args();
          args1.PlayerInfo = playerInfo;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<UpdatePlayerInfo_args>(args1);
          iface_.UpdatePlayerInfo(playerInfo);
          transact_UpdatePlayerInfo (null, null, args);
        }
        /// <summary>
        /// A null playerInfo produces an argument struct with no fields, which Processor reads back
        /// as a null PlayerInfo.
        /// </summary>
        private IAsyncResult transact_UpdatePlayerInfo (AsyncCallback callback, object state, UpdatePlayerInfo_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UpdatePlayerInfo", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// battleHashCode is an int, so the message always contains field 1, including when the
        /// value is 0.
        /// </summary>
        public void ApplyCampaignBattle (int battleHashCode)
        {
          ApplyCampaignBattle_args args;
          ApplyCampaignBattle_args args1 = new ApplyCampaignBattle_args();
          args1.BattleHashCode = battleHashCode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyCampaignBattle_args>(args1);
          iface_.ApplyCampaignBattle(battleHashCode);
          transact_ApplyCampaignBattle (null, null, args);
        }
        /// <summary>
        /// The name ApplyCampaignBattle selects ApplyCampaignBattle_Process on a receiving
        /// Processor.
        /// </summary>
        private IAsyncResult transact_ApplyCampaignBattle (AsyncCallback callback, object state, ApplyCampaignBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyCampaignBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Payload identical to ApplyCampaignBattle; only the message name written below differs,
        /// and that alone decides which Processor handler runs.
        /// </summary>
        public void ApplyCampaignAutoBattle (int battleHashCode)
        {
          ApplyCampaignAutoBattle_args args;
          ApplyCampaignAutoBattle_args args1 = new ApplyCampaignAutoBattle_args();
          args1.BattleHashCode = battleHashCode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyCampaignAutoBattle_args>(args1);
          iface_.ApplyCampaignAutoBattle(battleHashCode);
          transact_ApplyCampaignAutoBattle (null, null, args);
        }
        private IAsyncResult transact_ApplyCampaignAutoBattle (AsyncCallback callback, object state, ApplyCampaignAutoBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyCampaignAutoBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// stage goes to field 1 and level to field 2; the order of the two setter lines does not
        /// matter, since Write emits fields by ID.
        /// </summary>
        public void ResetEliteLevelAttempts (int stage, int level)
        {
          ResetEliteLevelAttempts_args args;
          ResetEliteLevelAttempts_args args1 = new ResetEliteLevelAttempts_args();
          args1.Stage = stage;
          args1.Level = level;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetEliteLevelAttempts_args>(args1);
          iface_.ResetEliteLevelAttempts(stage, level);
          transact_ResetEliteLevelAttempts (null, null, args);
        }
        /// <summary>
        /// Same Call-message framing as every transact method, with a two-field body.
        /// </summary>
        private IAsyncResult transact_ResetEliteLevelAttempts (AsyncCallback callback, object state, ResetEliteLevelAttempts_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetEliteLevelAttempts", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Follows the same copy, run, write order as the campaign battle call, under its own
        /// message name.
        /// </summary>
        public void ApplyCrusadeBattle (int battleHashCode)
        {
          ApplyCrusadeBattle_args args;
          ApplyCrusadeBattle_args args1 = new ApplyCrusadeBattle_args();
          args1.BattleHashCode = battleHashCode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyCrusadeBattle_args>(args1);
          iface_.ApplyCrusadeBattle(battleHashCode);
          transact_ApplyCrusadeBattle (null, null, args);
        }
        private IAsyncResult transact_ApplyCrusadeBattle (AsyncCallback callback, object state, ApplyCrusadeBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyCrusadeBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// hardMode false is still sent as an explicit field, because the setter marks it present
        /// whatever its value.
        /// </summary>
        public void ResetCrusade (bool hardMode)
        {
          ResetCrusade_args args;
          ResetCrusade_args args1 = new ResetCrusade_args();
          args1.HardMode = hardMode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetCrusade_args>(args1);
          iface_.ResetCrusade(hardMode);
          transact_ResetCrusade (null, null, args);
        }
        private IAsyncResult transact_ResetCrusade (AsyncCallback callback, object state, ResetCrusade_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetCrusade", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// No arguments: the copy is of an empty struct and the message body is only a Stop marker.
        /// The copy is still made, keeping the same copy, run, write order as the calls that carry
        /// arguments.
        /// </summary>
        public void ReduceCrusadeDifficulty ()
        {
          ReduceCrusadeDifficulty_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ReduceCrusadeDifficulty_args>(new ReduceCrusadeDifficulty_args());
          iface_.ReduceCrusadeDifficulty();
          transact_ReduceCrusadeDifficulty (null, null, args);
        }
        private IAsyncResult transact_ReduceCrusadeDifficulty (AsyncCallback callback, object state, ReduceCrusadeDifficulty_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ReduceCrusadeDifficulty", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// id is a long written as I64; Processor keeps it only if the wire type is I64, otherwise
        /// it stays 0 and unset.
        /// </summary>
        public void SetCrusadeOpponent (long id)
        {
          SetCrusadeOpponent_args args;
          SetCrusadeOpponent_args args1 = new SetCrusadeOpponent_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetCrusadeOpponent_args>(args1);
          iface_.SetCrusadeOpponent(id);
          transact_SetCrusadeOpponent (null, null, args);
        }
        private IAsyncResult transact_SetCrusadeOpponent (AsyncCallback callback, object state, SetCrusadeOpponent_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetCrusadeOpponent", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same payload as SetCrusadeOpponent; the plural message name is what routes it to a
        /// different handler.
        /// </summary>
        public void SetCrusadeOpponents (long id)
        {
          SetCrusadeOpponents_args args;
          SetCrusadeOpponents_args args1 = new SetCrusadeOpponents_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetCrusadeOpponents_args>(args1);
          iface_.SetCrusadeOpponents(id);
          transact_SetCrusadeOpponents (null, null, args);
        }
        private IAsyncResult transact_SetCrusadeOpponents (AsyncCallback callback, object state, SetCrusadeOpponents_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetCrusadeOpponents", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Returns the list from the local implementation. The transaction carries only an empty
        /// argument struct and no reply is read, so whatever a receiver computes never comes back
        /// through this method.
        /// </summary>
        public List<ItemInstance> GetCrusadeReward ()
        {
          GetCrusadeReward_args args = global::Thrift.Unity.Transport.TSerializer.Copy<GetCrusadeReward_args>(new GetCrusadeReward_args());
          // The result is captured before the transaction is written and returned after it, so an
          // exception thrown by the write discards the result.
          var result = iface_.GetCrusadeReward();
          transact_GetCrusadeReward (null, null, args);
          return result;
        }
        private IAsyncResult transact_GetCrusadeReward (AsyncCallback callback, object state, GetCrusadeReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("GetCrusadeReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same single-I32 payload as the other battle calls, under the name ApplyChallengeBattle.
        /// </summary>
        public void ApplyChallengeBattle (int battleHashCode)
        {
          ApplyChallengeBattle_args args;
          ApplyChallengeBattle_args args1 = new ApplyChallengeBattle_args();
          args1.BattleHashCode = battleHashCode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyChallengeBattle_args>(args1);
          iface_.ApplyChallengeBattle(battleHashCode);
          transact_ApplyChallengeBattle (null, null, args);
        }
        private IAsyncResult transact_ApplyChallengeBattle (AsyncCallback callback, object state, ApplyChallengeBattle_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyChallengeBattle", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The list reference goes into args1 and the serializer copy is taken before iface_ runs;
        /// a null list is left out of the written message, an empty one is sent as a zero-length
        /// list.
        /// </summary>
        public void SetArenaDefendersSquad (List<int> defendersSquad)
        {
          SetArenaDefendersSquad_args args;
          SetArenaDefendersSquad_args args1 = new SetArenaDefendersSquad_args();
          args1.DefendersSquad = defendersSquad;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetArenaDefendersSquad_args>(args1);
          iface_.SetArenaDefendersSquad(defendersSquad);
          transact_SetArenaDefendersSquad (null, null, args);
        }
        /// <summary>
        /// The body is a list header declaring I32 elements and the count, followed by each value.
        /// </summary>
        private IAsyncResult transact_SetArenaDefendersSquad (AsyncCallback callback, object state, SetArenaDefendersSquad_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetArenaDefendersSquad", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call; only the message name distinguishes it on the wire.
        /// </summary>
        public void ResetArenaTimer ()
        {
          ResetArenaTimer_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetArenaTimer_args>(new ResetArenaTimer_args());
          iface_.ResetArenaTimer();
          transact_ResetArenaTimer (null, null, args);
        }
        private IAsyncResult transact_ResetArenaTimer (AsyncCallback callback, object state, ResetArenaTimer_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetArenaTimer", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Another empty-argument call; the receiver still reads and skips an argument struct
        /// before running the operation.
        /// </summary>
        public void RestoreArenaAttempts ()
        {
          RestoreArenaAttempts_args args = global::Thrift.Unity.Transport.TSerializer.Copy<RestoreArenaAttempts_args>(new RestoreArenaAttempts_args());
          iface_.RestoreArenaAttempts();
          transact_RestoreArenaAttempts (null, null, args);
        }
        private IAsyncResult transact_RestoreArenaAttempts (AsyncCallback callback, object state, RestoreArenaAttempts_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RestoreArenaAttempts", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// id travels as I64 in field 1; the three confirm calls taking an id share this layout.
        /// </summary>
        public void ConfirmMailMessage (long id)
        {
          ConfirmMailMessage_args args;
          ConfirmMailMessage_args args1 = new ConfirmMailMessage_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ConfirmMailMessage_args>(args1);
          iface_.ConfirmMailMessage(id);
          transact_ConfirmMailMessage (null, null, args);
        }
        private IAsyncResult transact_ConfirmMailMessage (AsyncCallback callback, object state, ConfirmMailMessage_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ConfirmMailMessage", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same I64 id layout as ConfirmMailMessage, under its own message name.
        /// </summary>
        public void ConfirmArenaRankMessage (long id)
        {
          ConfirmArenaRankMessage_args args;
          ConfirmArenaRankMessage_args args1 = new ConfirmArenaRankMessage_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ConfirmArenaRankMessage_args>(args1);
          iface_.ConfirmArenaRankMessage(id);
          transact_ConfirmArenaRankMessage (null, null, args);
        }
        private IAsyncResult transact_ConfirmArenaRankMessage (AsyncCallback callback, object state, ConfirmArenaRankMessage_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ConfirmArenaRankMessage", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same I64 id layout again; the message name alone selects the handler.
        /// </summary>
        public void ConfirmArenaDefendMessage (long id)
        {
          ConfirmArenaDefendMessage_args args;
          ConfirmArenaDefendMessage_args args1 = new ConfirmArenaDefendMessage_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ConfirmArenaDefendMessage_args>(args1);
          iface_.ConfirmArenaDefendMessage(id);
          transact_ConfirmArenaDefendMessage (null, null, args);
        }
        private IAsyncResult transact_ConfirmArenaDefendMessage (AsyncCallback callback, object state, ConfirmArenaDefendMessage_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ConfirmArenaDefendMessage", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The message name keeps exactly the spelling of the Iface member, which is also the key
        /// Processor registers; changing it on one side only would make the receiver reply
        /// UnknownMethod.
        /// </summary>
        public void ConfirmArenaHigestRankMessage (long timestamp)
        {
          ConfirmArenaHigestRankMessage_args args;
          ConfirmArenaHigestRankMessage_args args1 = new ConfirmArenaHigestRankMessage_args();
          args1.Timestamp = timestamp;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ConfirmArenaHigestRankMessage_args>(args1);
          iface_.ConfirmArenaHigestRankMessage(timestamp);
          transact_ConfirmArenaHigestRankMessage (null, null, args);
        }
        private IAsyncResult transact_ConfirmArenaHigestRankMessage (AsyncCallback callback, object state, ConfirmArenaHigestRankMessage_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ConfirmArenaHigestRankMessage", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The enum is stored in args1 and later written as its integer value, followed by the bool
        /// in field 2.
        /// </summary>
        public void SetLocalNotification (LocalNotificationType type, bool enabled)
        {
          SetLocalNotification_args args;
          SetLocalNotification_args args1 = new SetLocalNotification_args();
          args1.Type = type;
          args1.Enabled = enabled;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetLocalNotification_args>(args1);
          iface_.SetLocalNotification(type, enabled);
          transact_SetLocalNotification (null, null, args);
        }
        private IAsyncResult transact_SetLocalNotification (AsyncCallback callback, object state, SetLocalNotification_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetLocalNotification", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same two-field layout as SetLocalNotification with a different enum type; the receiver
        /// casts the integer back to ServerNotificationType.
        /// </summary>
        public void SetServerNotification (ServerNotificationType type, bool enabled)
        {
          SetServerNotification_args args;
          SetServerNotification_args args1 = new SetServerNotification_args();
          args1.Type = type;
          args1.Enabled = enabled;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetServerNotification_args>(args1);
          iface_.SetServerNotification(type, enabled);
          transact_SetServerNotification (null, null, args);
        }
        private IAsyncResult transact_SetServerNotification (AsyncCallback callback, object state, SetServerNotification_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetServerNotification", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Carries no arguments on the wire; the message is only the name and an empty struct.
        /// </summary>
        public void SendChatMessage ()
        {
          SendChatMessage_args args = global::Thrift.Unity.Transport.TSerializer.Copy<SendChatMessage_args>(new SendChatMessage_args());
          iface_.SendChatMessage();
          transact_SendChatMessage (null, null, args);
        }
        private IAsyncResult transact_SendChatMessage (AsyncCallback callback, object state, SendChatMessage_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SendChatMessage", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call, framed like every other transaction.
        /// </summary>
        public void BuyChatMessages ()
        {
          BuyChatMessages_args args = global::Thrift.Unity.Transport.TSerializer.Copy<BuyChatMessages_args>(new BuyChatMessages_args());
          iface_.BuyChatMessages();
          transact_BuyChatMessages (null, null, args);
        }
        private IAsyncResult transact_BuyChatMessages (AsyncCallback callback, object state, BuyChatMessages_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BuyChatMessages", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// info is nested in the message through its own Write; a null info yields an argument
        /// struct with no fields.
        /// </summary>
        public void BlockChatPlayer (PublicPlayerInfo info)
        {
          BlockChatPlayer_args args;
          BlockChatPlayer_args args1 = new BlockChatPlayer_args();
          args1.Info = info;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<BlockChatPlayer_args>(args1);
          iface_.BlockChatPlayer(info);
          transact_BlockChatPlayer (null, null, args);
        }
        private IAsyncResult transact_BlockChatPlayer (AsyncCallback callback, object state, BlockChatPlayer_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("BlockChatPlayer", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same nested-struct layout as BlockChatPlayer under the name UnblockChatPlayer.
        /// </summary>
        public void UnblockChatPlayer (PublicPlayerInfo info)
        {
          UnblockChatPlayer_args args;
          UnblockChatPlayer_args args1 = new UnblockChatPlayer_args();
          args1.Info = info;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<UnblockChatPlayer_args>(args1);
          iface_.UnblockChatPlayer(info);
          transact_UnblockChatPlayer (null, null, args);
        }
        private IAsyncResult transact_UnblockChatPlayer (AsyncCallback callback, object state, UnblockChatPlayer_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UnblockChatPlayer", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The dictionary reference goes into args1 and the copy is taken before iface_ runs. In
        /// the written map the pairs appear in the dictionary's key enumeration order, which the
        /// reading side does not depend on.
        /// </summary>
        public void SetLastReadChatMessageIds (Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId)
        {
          SetLastReadChatMessageIds_args args;
          SetLastReadChatMessageIds_args args1 = new SetLastReadChatMessageIds_args();
          args1.LastReadRoomMessageIds = lastReadRoomMessageIds;
          args1.LastReadPrivateMessageId = lastReadPrivateMessageId;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetLastReadChatMessageIds_args>(args1);
          iface_.SetLastReadChatMessageIds(lastReadRoomMessageIds, lastReadPrivateMessageId);
          transact_SetLastReadChatMessageIds (null, null, args);
        }
        /// <summary>
        /// The body holds the map at field 1 and the private id at field 2.
        /// </summary>
        private IAsyncResult transact_SetLastReadChatMessageIds (AsyncCallback callback, object state, SetLastReadChatMessageIds_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetLastReadChatMessageIds", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Single I64 at field 1, written even when 0.
        /// </summary>
        public void SetLastSeenReplayMessageId (long lastSeenReplayMessageId)
        {
          SetLastSeenReplayMessageId_args args;
          SetLastSeenReplayMessageId_args args1 = new SetLastSeenReplayMessageId_args();
          args1.LastSeenReplayMessageId = lastSeenReplayMessageId;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetLastSeenReplayMessageId_args>(args1);
          iface_.SetLastSeenReplayMessageId(lastSeenReplayMessageId);
          transact_SetLastSeenReplayMessageId (null, null, args);
        }
        private IAsyncResult transact_SetLastSeenReplayMessageId (AsyncCallback callback, object state, SetLastSeenReplayMessageId_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetLastSeenReplayMessageId", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// id and name are both set on args1, and a null name is left out of the message. The list
        /// returned comes from the local implementation only.
        /// </summary>
        public List<ItemInstance> GetSocialFriendsRewards (long id, string name)
        {
          GetSocialFriendsRewards_args args;
          GetSocialFriendsRewards_args args1 = new GetSocialFriendsRewards_args();
          args1.Id = id;
          args1.Name = name;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<GetSocialFriendsRewards_args>(args1);
          var result = iface_.GetSocialFriendsRewards(id, name);
          transact_GetSocialFriendsRewards (null, null, args);
          return result;
        }
        private IAsyncResult transact_GetSocialFriendsRewards (AsyncCallback callback, object state, GetSocialFriendsRewards_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("GetSocialFriendsRewards", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call; the local operation runs first, then the empty struct is sent.
        /// </summary>
        public void ApplyFriendsExperienceBuff ()
        {
          ApplyFriendsExperienceBuff_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ApplyFriendsExperienceBuff_args>(new ApplyFriendsExperienceBuff_args());
          iface_.ApplyFriendsExperienceBuff();
          transact_ApplyFriendsExperienceBuff (null, null, args);
        }
        private IAsyncResult transact_ApplyFriendsExperienceBuff (AsyncCallback callback, object state, ApplyFriendsExperienceBuff_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ApplyFriendsExperienceBuff", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call under the name UpdateInvitedFriendsInfo.
        /// </summary>
        public void UpdateInvitedFriendsInfo ()
        {
          UpdateInvitedFriendsInfo_args args = global::Thrift.Unity.Transport.TSerializer.Copy<UpdateInvitedFriendsInfo_args>(new UpdateInvitedFriendsInfo_args());
          iface_.UpdateInvitedFriendsInfo();
          transact_UpdateInvitedFriendsInfo (null, null, args);
        }
        private IAsyncResult transact_UpdateInvitedFriendsInfo (AsyncCallback callback, object state, UpdateInvitedFriendsInfo_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UpdateInvitedFriendsInfo", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call under the name HideFriendsNotification.
        /// </summary>
        public void HideFriendsNotification ()
        {
          HideFriendsNotification_args args = global::Thrift.Unity.Transport.TSerializer.Copy<HideFriendsNotification_args>(new HideFriendsNotification_args());
          iface_.HideFriendsNotification();
          transact_HideFriendsNotification (null, null, args);
        }
        private IAsyncResult transact_HideFriendsNotification (AsyncCallback callback, object state, HideFriendsNotification_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("HideFriendsNotification", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call; its message name matches the Iface member spelling exactly, as
        /// Processor's key requires.
        /// </summary>
        public void HideFriendExperienceBuffNotitication ()
        {
          HideFriendExperienceBuffNotitication_args args = global::Thrift.Unity.Transport.TSerializer.Copy<HideFriendExperienceBuffNotitication_args>(new HideFriendExperienceBuffNotitication_args());
          iface_.HideFriendExperienceBuffNotitication();
          transact_HideFriendExperienceBuffNotitication (null, null, args);
        }
        private IAsyncResult transact_HideFriendExperienceBuffNotitication (AsyncCallback callback, object state, HideFriendExperienceBuffNotitication_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("HideFriendExperienceBuffNotitication", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// id travels as I64 in field 1, written even when 0.
        /// </summary>
        public void ConfirmRewardForInstallFromInvite (long id)
        {
          ConfirmRewardForInstallFromInvite_args args;
          ConfirmRewardForInstallFromInvite_args args1 = new ConfirmRewardForInstallFromInvite_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ConfirmRewardForInstallFromInvite_args>(args1);
          iface_.ConfirmRewardForInstallFromInvite(id);
          transact_ConfirmRewardForInstallFromInvite (null, null, args);
        }
        private IAsyncResult transact_ConfirmRewardForInstallFromInvite (AsyncCallback callback, object state, ConfirmRewardForInstallFromInvite_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ConfirmRewardForInstallFromInvite", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call under the name UpdateSpendHardCurrencyProgress.
        /// </summary>
        public void UpdateSpendHardCurrencyProgress ()
        {
          UpdateSpendHardCurrencyProgress_args args = global::Thrift.Unity.Transport.TSerializer.Copy<UpdateSpendHardCurrencyProgress_args>(new UpdateSpendHardCurrencyProgress_args());
          iface_.UpdateSpendHardCurrencyProgress();
          transact_UpdateSpendHardCurrencyProgress (null, null, args);
        }
        private IAsyncResult transact_UpdateSpendHardCurrencyProgress (AsyncCallback callback, object state, UpdateSpendHardCurrencyProgress_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("UpdateSpendHardCurrencyProgress", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// id is an int written as I32, not I64 like most ids in this service; the returned list is
        /// the local one.
        /// </summary>
        public List<ItemInstance> GetSpendHardCurrencyReward (int id)
        {
          GetSpendHardCurrencyReward_args args;
          GetSpendHardCurrencyReward_args args1 = new GetSpendHardCurrencyReward_args();
          args1.Id = id;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<GetSpendHardCurrencyReward_args>(args1);
          var result = iface_.GetSpendHardCurrencyReward(id);
          transact_GetSpendHardCurrencyReward (null, null, args);
          return result;
        }
        private IAsyncResult transact_GetSpendHardCurrencyReward (AsyncCallback callback, object state, GetSpendHardCurrencyReward_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("GetSpendHardCurrencyReward", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// logined is a single Bool at field 1; false is written as an explicit field.
        /// </summary>
        public void LoginToFacebook (bool logined)
        {
          LoginToFacebook_args args;
          LoginToFacebook_args args1 = new LoginToFacebook_args();
          args1.Logined = logined;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<LoginToFacebook_args>(args1);
          iface_.LoginToFacebook(logined);
          transact_LoginToFacebook (null, null, args);
        }
        private IAsyncResult transact_LoginToFacebook (AsyncCallback callback, object state, LoginToFacebook_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("LoginToFacebook", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty-argument call under the name InviteFriendFacebook.
        /// </summary>
        public void InviteFriendFacebook ()
        {
          InviteFriendFacebook_args args = global::Thrift.Unity.Transport.TSerializer.Copy<InviteFriendFacebook_args>(new InviteFriendFacebook_args());
          iface_.InviteFriendFacebook();
          transact_InviteFriendFacebook (null, null, args);
        }
        /// <summary>
        /// Like every transact method, it writes a complete message before starting the flush, so
        /// this method never begins a flush on a half-written message.
        /// </summary>
        private IAsyncResult transact_InviteFriendFacebook (AsyncCallback callback, object state, InviteFriendFacebook_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("InviteFriendFacebook", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }
    }

    /// <summary>
    /// Server side of the service: maps incoming message names to handlers that decode the
    /// arguments, call the Iface and encode a reply.
    /// </summary>
    public class Processor : TProcessor {
      /// <summary>
      /// Registers one handler per operation under the exact message name the clients write; a name
      /// absent from this table is answered with UnknownMethod by Process. Indexer assignment means
      /// a repeated key would replace the earlier handler rather than throw.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["Login"] = Login_Process;
        processMap_["SetTimeZone"] = SetTimeZone_Process;
        processMap_["UpdatePlayerInfo"] = UpdatePlayerInfo_Process;
        processMap_["ApplyCampaignBattle"] = ApplyCampaignBattle_Process;
        processMap_["ApplyCampaignAutoBattle"] = ApplyCampaignAutoBattle_Process;
        processMap_["ResetEliteLevelAttempts"] = ResetEliteLevelAttempts_Process;
        processMap_["ApplyCrusadeBattle"] = ApplyCrusadeBattle_Process;
        processMap_["ResetCrusade"] = ResetCrusade_Process;
        processMap_["ReduceCrusadeDifficulty"] = ReduceCrusadeDifficulty_Process;
        processMap_["SetCrusadeOpponent"] = SetCrusadeOpponent_Process;
        processMap_["SetCrusadeOpponents"] = SetCrusadeOpponents_Process;
        processMap_["GetCrusadeReward"] = GetCrusadeReward_Process;
        processMap_["ApplyChallengeBattle"] = ApplyChallengeBattle_Process;
        processMap_["SetArenaDefendersSquad"] = SetArenaDefendersSquad_Process;
        processMap_["ResetArenaTimer"] = ResetArenaTimer_Process;
        processMap_["RestoreArenaAttempts"] = RestoreArenaAttempts_Process;
        processMap_["ConfirmMailMessage"] = ConfirmMailMessage_Process;
        processMap_["ConfirmArenaRankMessage"] = ConfirmArenaRankMessage_Process;
        processMap_["ConfirmArenaDefendMessage"] = ConfirmArenaDefendMessage_Process;
        processMap_["ConfirmArenaHigestRankMessage"] = ConfirmArenaHigestRankMessage_Process;
        processMap_["SetLocalNotification"] = SetLocalNotification_Process;
        processMap_["SetServerNotification"] = SetServerNotification_Process;
        processMap_["SendChatMessage"] = SendChatMessage_Process;
        processMap_["BuyChatMessages"] = BuyChatMessages_Process;
        processMap_["BlockChatPlayer"] = BlockChatPlayer_Process;
        processMap_["UnblockChatPlayer"] = UnblockChatPlayer_Process;
        processMap_["SetLastReadChatMessageIds"] = SetLastReadChatMessageIds_Process;
        processMap_["SetLastSeenReplayMessageId"] = SetLastSeenReplayMessageId_Process;
        processMap_["GetSocialFriendsRewards"] = GetSocialFriendsRewards_Process;
        processMap_["ApplyFriendsExperienceBuff"] = ApplyFriendsExperienceBuff_Process;
        processMap_["UpdateInvitedFriendsInfo"] = UpdateInvitedFriendsInfo_Process;
        processMap_["HideFriendsNotification"] = HideFriendsNotification_Process;
        processMap_["HideFriendExperienceBuffNotitication"] = HideFriendExperienceBuffNotitication_Process;
        processMap_["ConfirmRewardForInstallFromInvite"] = ConfirmRewardForInstallFromInvite_Process;
        processMap_["UpdateSpendHardCurrencyProgress"] = UpdateSpendHardCurrencyProgress_Process;
        processMap_["GetSpendHardCurrencyReward"] = GetSpendHardCurrencyReward_Process;
        processMap_["LoginToFacebook"] = LoginToFacebook_Process;
        processMap_["InviteFriendFacebook"] = InviteFriendFacebook_Process;
      }

      /// <summary>
      /// Handler shape: the seqid from the incoming header, the input protocol positioned just
      /// after that header, and the output protocol for the reply.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);
      /// <summary>
      /// Implementation every handler calls into; it is not null-checked, so a null one fails at
      /// the first handled message.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Protected, so a subclass can add or replace handlers after construction; lookups use the
      /// dictionary's default comparer, which is exact and case-sensitive for strings.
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
          // Only the name picks the handler; msg.Type is not examined, so a message of any type
          // with a known name is dispatched.
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, which the following check relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped and the message closed first, so the input
            // stream sits at the next message even though this one is rejected.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply reuses the incoming name and SeqID, so the caller can match it
            // to its request.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            // Flushed here because no handler runs for this message to flush it.
            oprot.Transport.Flush();
            return false;
          }
          // Exceptions other than IOException propagate out of Process; if iface_ throws, no reply
          // is written for this message.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An IOException from reading, from the handler or from writing is reported as false
          // instead of being thrown.
          return false;
        }
        // True only means a known handler ran to the end; it says nothing about what the operation
        // did.
        return true;
      }

      /// <summary>
      /// Decodes Login_args, ends the incoming message, runs iface_.Login and answers with an empty
      /// Login_result as a Reply under the caller's seqid. The input is fully consumed before the
      /// operation runs, so an exception from the implementation leaves the input at the next
      /// message but writes no reply.
      /// </summary>
      public void Login_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        Login_args args = new Login_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        Login_result result = new Login_result();
        // args.Data is null if the sender left field 1 out or sent it with another wire type.
        iface_.Login(args.Data);
        oprot.WriteMessageBegin(new TMessage("Login", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// args.Name may be null and args.Offset 0 when those fields were absent; both are passed to
      /// the implementation as they are.
      /// </summary>
      public void SetTimeZone_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetTimeZone_args args = new SetTimeZone_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetTimeZone_result result = new SetTimeZone_result();
        iface_.SetTimeZone(args.Name, args.Offset);
        oprot.WriteMessageBegin(new TMessage("SetTimeZone", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A missing playerInfo field reaches the implementation as null; the reply is empty either
      /// way.
      /// </summary>
      public void UpdatePlayerInfo_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UpdatePlayerInfo_args args = new UpdatePlayerInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UpdatePlayerInfo_result result = new UpdatePlayerInfo_result();
        iface_.UpdatePlayerInfo(args.PlayerInfo);
        oprot.WriteMessageBegin(new TMessage("UpdatePlayerInfo", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A missing or wrongly typed battleHashCode leaves it at 0, which looks the same here as a
      /// sent 0, because the handler reads the property and not __isset.
      /// </summary>
      public void ApplyCampaignBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyCampaignBattle_args args = new ApplyCampaignBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyCampaignBattle_result result = new ApplyCampaignBattle_result();
        iface_.ApplyCampaignBattle(args.BattleHashCode);
        oprot.WriteMessageBegin(new TMessage("ApplyCampaignBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same decoding as ApplyCampaignBattle_Process; reached only through the
      /// ApplyCampaignAutoBattle key in processMap_.
      /// </summary>
      public void ApplyCampaignAutoBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyCampaignAutoBattle_args args = new ApplyCampaignAutoBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyCampaignAutoBattle_result result = new ApplyCampaignAutoBattle_result();
        iface_.ApplyCampaignAutoBattle(args.BattleHashCode);
        oprot.WriteMessageBegin(new TMessage("ApplyCampaignAutoBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// stage and level are decoded independently, so either can be 0 from absence while the other
      /// carries a sent value.
      /// </summary>
      public void ResetEliteLevelAttempts_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetEliteLevelAttempts_args args = new ResetEliteLevelAttempts_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetEliteLevelAttempts_result result = new ResetEliteLevelAttempts_result();
        iface_.ResetEliteLevelAttempts(args.Stage, args.Level);
        oprot.WriteMessageBegin(new TMessage("ResetEliteLevelAttempts", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Decodes one I32 and replies with an empty result once the implementation returns.
      /// </summary>
      public void ApplyCrusadeBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyCrusadeBattle_args args = new ApplyCrusadeBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyCrusadeBattle_result result = new ApplyCrusadeBattle_result();
        iface_.ApplyCrusadeBattle(args.BattleHashCode);
        oprot.WriteMessageBegin(new TMessage("ApplyCrusadeBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// An absent hardMode arrives as false, the same as an explicit false.
      /// </summary>
      public void ResetCrusade_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetCrusade_args args = new ResetCrusade_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetCrusade_result result = new ResetCrusade_result();
        iface_.ResetCrusade(args.HardMode);
        oprot.WriteMessageBegin(new TMessage("ResetCrusade", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The argument struct has no fields, but it is still read so the input moves past it before
      /// ReadMessageEnd.
      /// </summary>
      public void ReduceCrusadeDifficulty_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ReduceCrusadeDifficulty_args args = new ReduceCrusadeDifficulty_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ReduceCrusadeDifficulty_result result = new ReduceCrusadeDifficulty_result();
        iface_.ReduceCrusadeDifficulty();
        oprot.WriteMessageBegin(new TMessage("ReduceCrusadeDifficulty", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// An absent id reaches the implementation as 0.
      /// </summary>
      public void SetCrusadeOpponent_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetCrusadeOpponent_args args = new SetCrusadeOpponent_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetCrusadeOpponent_result result = new SetCrusadeOpponent_result();
        iface_.SetCrusadeOpponent(args.Id);
        oprot.WriteMessageBegin(new TMessage("SetCrusadeOpponent", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Routed only by the plural name; the body matches SetCrusadeOpponent_Process.
      /// </summary>
      public void SetCrusadeOpponents_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetCrusadeOpponents_args args = new SetCrusadeOpponents_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetCrusadeOpponents_result result = new SetCrusadeOpponents_result();
        iface_.SetCrusadeOpponents(args.Id);
        oprot.WriteMessageBegin(new TMessage("SetCrusadeOpponents", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Unlike a void handler, the return value goes into result.Success, which becomes field 0 of
      /// the reply. Assigning it marks the field present even when the list is null, but Write
      /// still leaves a null list out, so the client then reads Success as null.
      /// </summary>
      public void GetCrusadeReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetCrusadeReward_args args = new GetCrusadeReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetCrusadeReward_result result = new GetCrusadeReward_result();
        result.Success = iface_.GetCrusadeReward();
        oprot.WriteMessageBegin(new TMessage("GetCrusadeReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Decodes a single I32 and replies with an empty result.
      /// </summary>
      public void ApplyChallengeBattle_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyChallengeBattle_args args = new ApplyChallengeBattle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyChallengeBattle_result result = new ApplyChallengeBattle_result();
        iface_.ApplyChallengeBattle(args.BattleHashCode);
        oprot.WriteMessageBegin(new TMessage("ApplyChallengeBattle", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// DefendersSquad is null when the field was absent and an empty list when it was sent with
      /// count 0; the implementation receives whichever was decoded.
      /// </summary>
      public void SetArenaDefendersSquad_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetArenaDefendersSquad_args args = new SetArenaDefendersSquad_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetArenaDefendersSquad_result result = new SetArenaDefendersSquad_result();
        iface_.SetArenaDefendersSquad(args.DefendersSquad);
        oprot.WriteMessageBegin(new TMessage("SetArenaDefendersSquad", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out; the reply only tells the caller the operation
      /// returned.
      /// </summary>
      public void ResetArenaTimer_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetArenaTimer_args args = new ResetArenaTimer_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetArenaTimer_result result = new ResetArenaTimer_result();
        iface_.ResetArenaTimer();
        oprot.WriteMessageBegin(new TMessage("ResetArenaTimer", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same empty-in, empty-out shape as ResetArenaTimer_Process.
      /// </summary>
      public void RestoreArenaAttempts_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        RestoreArenaAttempts_args args = new RestoreArenaAttempts_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        RestoreArenaAttempts_result result = new RestoreArenaAttempts_result();
        iface_.RestoreArenaAttempts();
        oprot.WriteMessageBegin(new TMessage("RestoreArenaAttempts", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Confirms by the decoded I64 id, which is 0 when the field was absent.
      /// </summary>
      public void ConfirmMailMessage_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ConfirmMailMessage_args args = new ConfirmMailMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ConfirmMailMessage_result result = new ConfirmMailMessage_result();
        iface_.ConfirmMailMessage(args.Id);
        oprot.WriteMessageBegin(new TMessage("ConfirmMailMessage", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same I64 id decoding as ConfirmMailMessage_Process.
      /// </summary>
      public void ConfirmArenaRankMessage_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ConfirmArenaRankMessage_args args = new ConfirmArenaRankMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ConfirmArenaRankMessage_result result = new ConfirmArenaRankMessage_result();
        iface_.ConfirmArenaRankMessage(args.Id);
        oprot.WriteMessageBegin(new TMessage("ConfirmArenaRankMessage", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same I64 id decoding, routed by the ConfirmArenaDefendMessage name.
      /// </summary>
      public void ConfirmArenaDefendMessage_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ConfirmArenaDefendMessage_args args = new ConfirmArenaDefendMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ConfirmArenaDefendMessage_result result = new ConfirmArenaDefendMessage_result();
        iface_.ConfirmArenaDefendMessage(args.Id);
        oprot.WriteMessageBegin(new TMessage("ConfirmArenaDefendMessage", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the decoded timestamp; the reply carries no data, so a client learns only that the
      /// call returned.
      /// </summary>
      public void ConfirmArenaHigestRankMessage_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ConfirmArenaHigestRankMessage_args args = new ConfirmArenaHigestRankMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ConfirmArenaHigestRankMessage_result result = new ConfirmArenaHigestRankMessage_result();
        iface_.ConfirmArenaHigestRankMessage(args.Timestamp);
        oprot.WriteMessageBegin(new TMessage("ConfirmArenaHigestRankMessage", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Type is cast from the wire integer without a range check, so an undefined value reaches
      /// the implementation unchanged.
      /// </summary>
      public void SetLocalNotification_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetLocalNotification_args args = new SetLocalNotification_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetLocalNotification_result result = new SetLocalNotification_result();
        iface_.SetLocalNotification(args.Type, args.Enabled);
        oprot.WriteMessageBegin(new TMessage("SetLocalNotification", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same two-field decoding as SetLocalNotification_Process, with the integer cast to
      /// ServerNotificationType.
      /// </summary>
      public void SetServerNotification_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetServerNotification_args args = new SetServerNotification_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetServerNotification_result result = new SetServerNotification_result();
        iface_.SetServerNotification(args.Type, args.Enabled);
        oprot.WriteMessageBegin(new TMessage("SetServerNotification", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// No arguments to pass; the struct is read only to consume it.
      /// </summary>
      public void SendChatMessage_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SendChatMessage_args args = new SendChatMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SendChatMessage_result result = new SendChatMessage_result();
        iface_.SendChatMessage();
        oprot.WriteMessageBegin(new TMessage("SendChatMessage", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// No arguments; replies with an empty struct once the implementation returns.
      /// </summary>
      public void BuyChatMessages_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BuyChatMessages_args args = new BuyChatMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BuyChatMessages_result result = new BuyChatMessages_result();
        iface_.BuyChatMessages();
        oprot.WriteMessageBegin(new TMessage("BuyChatMessages", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Info is a freshly decoded PublicPlayerInfo, a separate object from anything on the sending
      /// side.
      /// </summary>
      public void BlockChatPlayer_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        BlockChatPlayer_args args = new BlockChatPlayer_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        BlockChatPlayer_result result = new BlockChatPlayer_result();
        iface_.BlockChatPlayer(args.Info);
        oprot.WriteMessageBegin(new TMessage("BlockChatPlayer", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same nested-struct decoding as BlockChatPlayer_Process.
      /// </summary>
      public void UnblockChatPlayer_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UnblockChatPlayer_args args = new UnblockChatPlayer_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UnblockChatPlayer_result result = new UnblockChatPlayer_result();
        iface_.UnblockChatPlayer(args.Info);
        oprot.WriteMessageBegin(new TMessage("UnblockChatPlayer", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The decoded map is null when field 1 was absent; duplicate keys on the wire have already
      /// collapsed to their last value.
      /// </summary>
      public void SetLastReadChatMessageIds_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetLastReadChatMessageIds_args args = new SetLastReadChatMessageIds_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetLastReadChatMessageIds_result result = new SetLastReadChatMessageIds_result();
        iface_.SetLastReadChatMessageIds(args.LastReadRoomMessageIds, args.LastReadPrivateMessageId);
        oprot.WriteMessageBegin(new TMessage("SetLastReadChatMessageIds", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the decoded I64, 0 when absent.
      /// </summary>
      public void SetLastSeenReplayMessageId_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        SetLastSeenReplayMessageId_args args = new SetLastSeenReplayMessageId_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SetLastSeenReplayMessageId_result result = new SetLastSeenReplayMessageId_result();
        iface_.SetLastSeenReplayMessageId(args.LastSeenReplayMessageId);
        oprot.WriteMessageBegin(new TMessage("SetLastSeenReplayMessageId", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Second list-returning handler; the result struct writes the list as field 0, and a null
      /// list as no field at all.
      /// </summary>
      public void GetSocialFriendsRewards_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetSocialFriendsRewards_args args = new GetSocialFriendsRewards_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetSocialFriendsRewards_result result = new GetSocialFriendsRewards_result();
        result.Success = iface_.GetSocialFriendsRewards(args.Id, args.Name);
        oprot.WriteMessageBegin(new TMessage("GetSocialFriendsRewards", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out.
      /// </summary>
      public void ApplyFriendsExperienceBuff_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ApplyFriendsExperienceBuff_args args = new ApplyFriendsExperienceBuff_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ApplyFriendsExperienceBuff_result result = new ApplyFriendsExperienceBuff_result();
        iface_.ApplyFriendsExperienceBuff();
        oprot.WriteMessageBegin(new TMessage("ApplyFriendsExperienceBuff", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out.
      /// </summary>
      public void UpdateInvitedFriendsInfo_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UpdateInvitedFriendsInfo_args args = new UpdateInvitedFriendsInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UpdateInvitedFriendsInfo_result result = new UpdateInvitedFriendsInfo_result();
        iface_.UpdateInvitedFriendsInfo();
        oprot.WriteMessageBegin(new TMessage("UpdateInvitedFriendsInfo", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out.
      /// </summary>
      public void HideFriendsNotification_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        HideFriendsNotification_args args = new HideFriendsNotification_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        HideFriendsNotification_result result = new HideFriendsNotification_result();
        iface_.HideFriendsNotification();
        oprot.WriteMessageBegin(new TMessage("HideFriendsNotification", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out; the message name and key share the Iface member's
      /// spelling.
      /// </summary>
      public void HideFriendExperienceBuffNotitication_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        HideFriendExperienceBuffNotitication_args args = new HideFriendExperienceBuffNotitication_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        HideFriendExperienceBuffNotitication_result result = new HideFriendExperienceBuffNotitication_result();
        iface_.HideFriendExperienceBuffNotitication();
        oprot.WriteMessageBegin(new TMessage("HideFriendExperienceBuffNotitication", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the decoded I64 id, 0 when absent.
      /// </summary>
      public void ConfirmRewardForInstallFromInvite_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ConfirmRewardForInstallFromInvite_args args = new ConfirmRewardForInstallFromInvite_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ConfirmRewardForInstallFromInvite_result result = new ConfirmRewardForInstallFromInvite_result();
        iface_.ConfirmRewardForInstallFromInvite(args.Id);
        oprot.WriteMessageBegin(new TMessage("ConfirmRewardForInstallFromInvite", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Empty arguments in, empty result out.
      /// </summary>
      public void UpdateSpendHardCurrencyProgress_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UpdateSpendHardCurrencyProgress_args args = new UpdateSpendHardCurrencyProgress_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UpdateSpendHardCurrencyProgress_result result = new UpdateSpendHardCurrencyProgress_result();
        iface_.UpdateSpendHardCurrencyProgress();
        oprot.WriteMessageBegin(new TMessage("UpdateSpendHardCurrencyProgress", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Third list-returning handler; Id here is decoded as an I32.
      /// </summary>
      public void GetSpendHardCurrencyReward_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetSpendHardCurrencyReward_args args = new GetSpendHardCurrencyReward_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetSpendHardCurrencyReward_result result = new GetSpendHardCurrencyReward_result();
        result.Success = iface_.GetSpendHardCurrencyReward(args.Id);
        oprot.WriteMessageBegin(new TMessage("GetSpendHardCurrencyReward", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the decoded bool, false when absent.
      /// </summary>
      public void LoginToFacebook_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        LoginToFacebook_args args = new LoginToFacebook_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        LoginToFacebook_result result = new LoginToFacebook_result();
        iface_.LoginToFacebook(args.Logined);
        oprot.WriteMessageBegin(new TMessage("LoginToFacebook", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Last registered handler; like every handler it flushes its own reply instead of leaving
      /// that to Process.
      /// </summary>
      public void InviteFriendFacebook_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        InviteFriendFacebook_args args = new InviteFriendFacebook_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        InviteFriendFacebook_result result = new InviteFriendFacebook_result();
        iface_.InviteFriendFacebook();
        oprot.WriteMessageBegin(new TMessage("InviteFriendFacebook", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }

    [Serializable]
    public partial class Login_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Call arguments for Login; field 1 holds the nested LoginData struct.
      /// </summary>
      private LoginData _data;
      public LoginData Data { get { return _data; } set { __isset.data = true; _data = value; } }
      /// <summary>
      /// Presence flags, raised by the property setter both when Read decodes a field and when a
      /// caller assigns one; Write checks them together with a null test.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool data;
      }

      /// <summary>
      /// Reads until Stop; a struct-typed field 1 becomes a new LoginData decoded in place, and any
      /// other field is skipped. Flags are not cleared first, so reading into a used instance keeps
      /// values the stream does not contain.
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
                // The new instance is assigned before its Read, so the field is already marked
                // present if the nested read then throws.
                Data = new LoginData();
                Data.Read(iprot);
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
      /// Writes field 1 only when Data is flagged and non-null, then the Stop marker; a null Data
      /// produces an empty struct.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("Login_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Data != null && __isset.data) {
          field.Name = "data"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Data.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class Login_result : TAbstractBase, TBase
    {
      /// <summary>
      /// A void operation's reply has no fields, so reading just skips the whole struct, tolerating
      /// any fields a sender added.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty struct, which is the entire body of a void reply.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("Login_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetTimeZone_args : TAbstractBase, TBase
    {
      /// <summary>
      /// name is field 1 as a string, offset field 2 as an I64.
      /// </summary>
      private string _name;
      private long _offset;
      public string Name { get { return _name; } set { __isset.name = true; _name = value; } }
      public long Offset { get { return _offset; } set { __isset.offset = true; _offset = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool name;
        public bool offset;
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
              // Each case accepts only its expected wire type; a string sent as field 2 would be
              // skipped, leaving Offset at 0 and unflagged.
              if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I64) { Offset = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Fields are written in ID order; name needs both its flag and a non-null value, offset only
      /// its flag. Example: Name = null and Offset = 3600 writes only field 2.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SetTimeZone_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Name != null && __isset.name) {
          field.Name = "name"; field.Type = TType.String; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        if (__isset.offset) {
          field.Name = "offset"; field.Type = TType.I64; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Offset);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetTimeZone_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Nothing to decode; skipping consumes the empty reply struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetTimeZone_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpdatePlayerInfo_args : TAbstractBase, TBase
    {
      private PlayerInfo _playerInfo;
      public PlayerInfo PlayerInfo { get { return _playerInfo; } set { __isset.playerInfo = true; _playerInfo = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool playerInfo;
      }

      /// <summary>
      /// Like Login_args.Read, a struct-typed field 1 is decoded into a fresh PlayerInfo and other
      /// fields are skipped.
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
                PlayerInfo = new PlayerInfo();
                PlayerInfo.Read(iprot);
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
        TStruct struc = new TStruct("UpdatePlayerInfo_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null PlayerInfo is omitted even though its flag is set, so the receiver sees no field
        // and leaves its own PlayerInfo null.
        if (PlayerInfo != null && __isset.playerInfo) {
          field.Name = "playerInfo"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          PlayerInfo.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class UpdatePlayerInfo_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; skipping keeps the stream aligned whatever the struct holds.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpdatePlayerInfo_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyCampaignBattle_args : TAbstractBase, TBase
    {
      private int _battleHashCode;
      public int BattleHashCode { get { return _battleHashCode; } set { __isset.battleHashCode = true; _battleHashCode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool battleHashCode;
      }

      /// <summary>
      /// A field 1 of any type other than I32 is skipped, leaving BattleHashCode at 0 and its flag
      /// false.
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
              if (field.Type == TType.I32) { BattleHashCode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Value-type fields have no null check: the flag alone decides, so a set 0 is still written.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ApplyCampaignBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.battleHashCode) {
          field.Name = "battleHashCode"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BattleHashCode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyCampaignBattle_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply for a void battle call.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyCampaignBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyCampaignAutoBattle_args : TAbstractBase, TBase
    {
      private int _battleHashCode;
      public int BattleHashCode { get { return _battleHashCode; } set { __isset.battleHashCode = true; _battleHashCode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool battleHashCode;
      }

      /// <summary>
      /// Same decoding as ApplyCampaignBattle_args; only the struct name written by Write differs.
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
              if (field.Type == TType.I32) { BattleHashCode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Writes under the struct name ApplyCampaignAutoBattle_args with the same single-I32 layout
      /// as the campaign battle arguments.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ApplyCampaignAutoBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.battleHashCode) {
          field.Name = "battleHashCode"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BattleHashCode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyCampaignAutoBattle_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyCampaignAutoBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetEliteLevelAttempts_args : TAbstractBase, TBase
    {
      /// <summary>
      /// stage is field 1 and level field 2, both I32.
      /// </summary>
      private int _stage;
      private int _level;
      public int Stage { get { return _stage; } set { __isset.stage = true; _stage = value; } }
      public int Level { get { return _level; } set { __isset.level = true; _level = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool stage;
        public bool level;
      }

      /// <summary>
      /// Fields may arrive in any order; each is matched by ID, so level before stage decodes the
      /// same.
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
              if (field.Type == TType.I32) { Stage = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.I32) { Level = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Each field is written only if its own flag is set. Example: setting only Level = 5 writes
      /// field 2 alone, and the receiver sees Stage as 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ResetEliteLevelAttempts_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.stage) {
          field.Name = "stage"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Stage);
          oprot.WriteFieldEnd();
        }
        if (__isset.level) {
          field.Name = "level"; field.Type = TType.I32; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Level);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ResetEliteLevelAttempts_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetEliteLevelAttempts_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyCrusadeBattle_args : TAbstractBase, TBase
    {
      private int _battleHashCode;
      public int BattleHashCode { get { return _battleHashCode; } set { __isset.battleHashCode = true; _battleHashCode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool battleHashCode;
      }

      /// <summary>
      /// Reads one I32 by ID, like the other battle argument structs.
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
              if (field.Type == TType.I32) { BattleHashCode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ApplyCrusadeBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.battleHashCode) {
          field.Name = "battleHashCode"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BattleHashCode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyCrusadeBattle_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply for the crusade battle call.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyCrusadeBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetCrusade_args : TAbstractBase, TBase
    {
      /// <summary>
      /// hardMode travels as a Bool at field 1.
      /// </summary>
      private bool _hardMode;
      public bool HardMode { get { return _hardMode; } set { __isset.hardMode = true; _hardMode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool hardMode;
      }

      /// <summary>
      /// A missing field leaves HardMode false with its flag clear, which Processor does not tell
      /// apart from an explicit false.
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
              if (field.Type == TType.Bool) { HardMode = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ResetCrusade_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // An explicit false is written as a field because the flag, not the value, is tested.
        if (__isset.hardMode) {
          field.Name = "hardMode"; field.Type = TType.Bool; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(HardMode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ResetCrusade_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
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
    public partial class ReduceCrusadeDifficulty_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No argument fields; Skip reads and discards the whole struct, including any unexpected
      /// fields.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Struct begin, Stop, struct end: the smallest valid argument body.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ReduceCrusadeDifficulty_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ReduceCrusadeDifficulty_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ReduceCrusadeDifficulty_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetCrusadeOpponent_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id sits at field 1 as an I64.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Only an I64 at field 1 is kept; anything else is skipped.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever the flag is set, including id 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SetCrusadeOpponent_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetCrusadeOpponent_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetCrusadeOpponent_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetCrusadeOpponents_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same single-I64 layout as SetCrusadeOpponent_args under a different struct name.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Decodes field 1 as I64 and skips everything else.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("SetCrusadeOpponents_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetCrusadeOpponents_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetCrusadeOpponents_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class GetCrusadeReward_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("GetCrusadeReward_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class GetCrusadeReward_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Return value of GetCrusadeReward, carried as a list of ItemInstance structs in field 0,
      /// the ID every list-carrying result struct here uses.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      /// <summary>
      /// Reads field 0 as a list; any other ID or wire type is skipped, so an absent return value
      /// leaves Success null.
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // A new list replaces any earlier one and marks the field present before
                  // elements are read, so a count of 0 yields an empty list, not null.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  // The element count comes from the list header; each element is decoded into a
                  // fresh ItemInstance, in order.
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
      /// Writes field 0 only for a flagged, non-null list: a header with element type Struct and
      /// the count, then each item's own Write. Example: two items write a header with count 2
      /// followed by two nested structs; an empty list writes a header with count 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("GetCrusadeReward_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyChallengeBattle_args : TAbstractBase, TBase
    {
      private int _battleHashCode;
      public int BattleHashCode { get { return _battleHashCode; } set { __isset.battleHashCode = true; _battleHashCode = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool battleHashCode;
      }

      /// <summary>
      /// Reads one I32 by ID like the other battle argument structs.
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
              if (field.Type == TType.I32) { BattleHashCode = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Writes field 1 whenever flagged, including 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ApplyChallengeBattle_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.battleHashCode) {
          field.Name = "battleHashCode"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(BattleHashCode);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyChallengeBattle_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyChallengeBattle_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetArenaDefendersSquad_args : TAbstractBase, TBase
    {
      /// <summary>
      /// List of I32 values at field 1.
      /// </summary>
      private List<int> _defendersSquad;
      public List<int> DefendersSquad { get { return _defendersSquad; } set { __isset.defendersSquad = true; _defendersSquad = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool defendersSquad;
      }

      /// <summary>
      /// Only a List-typed field 1 is decoded; its elements are read as I32 values, with the count
      /// taken from the header.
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
                  // A fresh list per read, so a count of 0 gives an empty list rather than null.
                  DefendersSquad = new List<int>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    int _elem6;
                    _elem6 = iprot.ReadI32();
                    DefendersSquad.Add(_elem6);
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
      /// A null list is left out; otherwise the header declares I32 elements and the current count.
      /// Example: [3, 7] writes count 2, then 3 and 7.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SetArenaDefendersSquad_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (DefendersSquad != null && __isset.defendersSquad) {
          field.Name = "defendersSquad"; field.Type = TType.List; field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.I32, DefendersSquad.Count));
            foreach (int _iter7 in DefendersSquad)
            {
              oprot.WriteI32(_iter7);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetArenaDefendersSquad_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetArenaDefendersSquad_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetArenaTimer_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Empty argument body under the name ResetArenaTimer_args.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetArenaTimer_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ResetArenaTimer_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ResetArenaTimer_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RestoreArenaAttempts_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Empty argument body under the name RestoreArenaAttempts_args.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RestoreArenaAttempts_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class RestoreArenaAttempts_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("RestoreArenaAttempts_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ConfirmMailMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I64.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Keeps field 1 only when it is an I64; a wrong type leaves Id 0 and unflagged.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever flagged, including id 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ConfirmMailMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ConfirmMailMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ConfirmMailMessage_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ConfirmArenaRankMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I64, the same layout as ConfirmMailMessage_args.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Decodes field 1 as I64 and skips everything else.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("ConfirmArenaRankMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ConfirmArenaRankMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ConfirmArenaRankMessage_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ConfirmArenaDefendMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I64.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Writes field 1 whenever flagged, including id 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ConfirmArenaDefendMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ConfirmArenaDefendMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ConfirmArenaDefendMessage_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ConfirmArenaHigestRankMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// timestamp at field 1 as an I64.
      /// </summary>
      private long _timestamp;
      public long Timestamp { get { return _timestamp; } set { __isset.timestamp = true; _timestamp = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool timestamp;
      }

      /// <summary>
      /// Keeps field 1 only when it is an I64; otherwise Timestamp stays 0.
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
              if (field.Type == TType.I64) { Timestamp = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever flagged, including 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ConfirmArenaHigestRankMessage_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.timestamp) {
          field.Name = "timestamp"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Timestamp);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ConfirmArenaHigestRankMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ConfirmArenaHigestRankMessage_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetLocalNotification_args : TAbstractBase, TBase
    {
      /// <summary>
      /// type at field 1 as I32, enabled at field 2 as Bool.
      /// </summary>
      private LocalNotificationType _type;
      private bool _enabled;
      public LocalNotificationType Type { get { return _type; } set { __isset.type = true; _type = value; } }
      public bool Enabled { get { return _enabled; } set { __isset.enabled = true; _enabled = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool type;
        public bool enabled;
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
              // The cast accepts any I32, so a value without a named LocalNotificationType member
              // is stored as is.
              if (field.Type == TType.I32) { Type = (LocalNotificationType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Bool) { Enabled = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("SetLocalNotification_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.type) {
          field.Name = "type"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Written as the enum's integer value, the counterpart of the cast in Read.
          oprot.WriteI32((int)Type);
          oprot.WriteFieldEnd();
        }
        if (__isset.enabled) {
          field.Name = "enabled"; field.Type = TType.Bool; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Enabled);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetLocalNotification_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetLocalNotification_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetServerNotification_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same layout as SetLocalNotification_args with ServerNotificationType in field 1.
      /// </summary>
      private ServerNotificationType _type;
      private bool _enabled;
      public ServerNotificationType Type { get { return _type; } set { __isset.type = true; _type = value; } }
      public bool Enabled { get { return _enabled; } set { __isset.enabled = true; _enabled = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool type;
        public bool enabled;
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
              // The cast accepts any I32, named member or not.
              if (field.Type == TType.I32) { Type = (ServerNotificationType)iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.Bool) { Enabled = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
        TStruct struc = new TStruct("SetServerNotification_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.type) {
          field.Name = "type"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          // Written as the enum's integer value.
          oprot.WriteI32((int)Type);
          oprot.WriteFieldEnd();
        }
        if (__isset.enabled) {
          field.Name = "enabled"; field.Type = TType.Bool; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Enabled);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetServerNotification_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetServerNotification_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SendChatMessage_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Empty argument body under the name SendChatMessage_args.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SendChatMessage_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SendChatMessage_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SendChatMessage_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyChatMessages_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyChatMessages_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BuyChatMessages_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BuyChatMessages_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class BlockChatPlayer_args : TAbstractBase, TBase
    {
      /// <summary>
      /// info at field 1 as a nested PublicPlayerInfo struct.
      /// </summary>
      private PublicPlayerInfo _info;
      public PublicPlayerInfo Info { get { return _info; } set { __isset.info = true; _info = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool info;
      }

      /// <summary>
      /// A struct-typed field 1 is decoded into a fresh PublicPlayerInfo; other fields are skipped.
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
                Info = new PublicPlayerInfo();
                Info.Read(iprot);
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
        TStruct struc = new TStruct("BlockChatPlayer_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null Info is omitted even when flagged, so the receiver reads Info as null.
        if (Info != null && __isset.info) {
          field.Name = "info"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Info.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class BlockChatPlayer_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("BlockChatPlayer_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UnblockChatPlayer_args : TAbstractBase, TBase
    {
      /// <summary>
      /// Same nested-struct layout as BlockChatPlayer_args.
      /// </summary>
      private PublicPlayerInfo _info;
      public PublicPlayerInfo Info { get { return _info; } set { __isset.info = true; _info = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool info;
      }

      /// <summary>
      /// Decodes field 1 into a fresh PublicPlayerInfo when it is a struct.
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
                Info = new PublicPlayerInfo();
                Info.Read(iprot);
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
        TStruct struc = new TStruct("UnblockChatPlayer_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Needs both the flag and a non-null Info to write field 1.
        if (Info != null && __isset.info) {
          field.Name = "info"; field.Type = TType.Struct; field.ID = 1;
          oprot.WriteFieldBegin(field);
          Info.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class UnblockChatPlayer_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UnblockChatPlayer_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetLastReadChatMessageIds_args : TAbstractBase, TBase
    {
      /// <summary>
      /// A map from I64 key to I64 value at field 1, plus an I64 at field 2.
      /// </summary>
      private Dictionary<long, long> _lastReadRoomMessageIds;
      private long _lastReadPrivateMessageId;
      public Dictionary<long, long> LastReadRoomMessageIds { get { return _lastReadRoomMessageIds; } set { __isset.lastReadRoomMessageIds = true; _lastReadRoomMessageIds = value; } }
      public long LastReadPrivateMessageId { get { return _lastReadPrivateMessageId; } set { __isset.lastReadPrivateMessageId = true; _lastReadPrivateMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool lastReadRoomMessageIds;
        public bool lastReadPrivateMessageId;
      }

      /// <summary>
      /// Field 1 is decoded only when it is a Map and field 2 only as I64; either can be absent
      /// independently.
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
              if (field.Type == TType.Map) {
                {
                  // A new dictionary per read, so a map with count 0 becomes an empty dictionary,
                  // not null.
                  LastReadRoomMessageIds = new Dictionary<long, long>();
                  TMap _map5 = iprot.ReadMapBegin();
                  for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                  {
                    long _key7;
                    long _val8;
                    _key7 = iprot.ReadI64();
                    _val8 = iprot.ReadI64();
                    // Indexer assignment rather than Add: a key repeated on the wire overwrites
                    // its earlier value instead of throwing. Example: pairs (5, 10) then (5, 12)
                    // leave one entry, 5 mapped to 12.
                    LastReadRoomMessageIds[_key7] = _val8;
                  }
                  iprot.ReadMapEnd();
                }
              } else { 
                TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == TType.I64) { LastReadPrivateMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Field 1 needs a flagged, non-null dictionary; field 2 only its flag.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SetLastReadChatMessageIds_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (LastReadRoomMessageIds != null && __isset.lastReadRoomMessageIds) {
          field.Name = "lastReadRoomMessageIds"; field.Type = TType.Map; field.ID = 1;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteMapBegin(new TMap(TType.I64, TType.I64, LastReadRoomMessageIds.Count));
            // Each key is written followed by its looked-up value, in the dictionary's key
            // enumeration order.
            foreach (long _iter9 in LastReadRoomMessageIds.Keys)
            {
              oprot.WriteI64(_iter9);
              oprot.WriteI64(LastReadRoomMessageIds[_iter9]);
            }
            oprot.WriteMapEnd();
          }
          oprot.WriteFieldEnd();
        }
        if (__isset.lastReadPrivateMessageId) {
          field.Name = "lastReadPrivateMessageId"; field.Type = TType.I64; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastReadPrivateMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetLastReadChatMessageIds_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetLastReadChatMessageIds_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class SetLastSeenReplayMessageId_args : TAbstractBase, TBase
    {
      /// <summary>
      /// lastSeenReplayMessageId at field 1 as an I64.
      /// </summary>
      private long _lastSeenReplayMessageId;
      public long LastSeenReplayMessageId { get { return _lastSeenReplayMessageId; } set { __isset.lastSeenReplayMessageId = true; _lastSeenReplayMessageId = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool lastSeenReplayMessageId;
      }

      /// <summary>
      /// Keeps field 1 only when it is an I64.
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
              if (field.Type == TType.I64) { LastSeenReplayMessageId = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever flagged, including 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SetLastSeenReplayMessageId_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.lastSeenReplayMessageId) {
          field.Name = "lastSeenReplayMessageId"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(LastSeenReplayMessageId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class SetLastSeenReplayMessageId_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("SetLastSeenReplayMessageId_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class GetSocialFriendsRewards_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I64, name at field 2 as a string.
      /// </summary>
      private long _id;
      private string _name;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public string Name { get { return _name; } set { __isset.name = true; _name = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
        public bool name;
      }

      /// <summary>
      /// Matches each field by ID and expected type; mismatches are skipped, leaving Id 0 or Name
      /// null.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
              break;
            case 2:
              if (field.Type == TType.String) { Name = iprot.ReadString(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// id is written whenever flagged; name must also be non-null. Example: Id = 9 and Name =
      /// null writes field 1 only.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("GetSocialFriendsRewards_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        if (Name != null && __isset.name) {
          field.Name = "name"; field.Type = TType.String; field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Name);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class GetSocialFriendsRewards_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Same field 0 list layout as GetCrusadeReward_result.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      /// <summary>
      /// Decodes field 0 as a list of ItemInstance; an absent field leaves Success null.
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // Replaces Success with a fresh list before reading elements, so a count of 0
                  // yields an empty list.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
      /// A null list writes no field, and the receiver then reads Success as null.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("GetSocialFriendsRewards_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ApplyFriendsExperienceBuff_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Empty argument body under the name ApplyFriendsExperienceBuff_args.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyFriendsExperienceBuff_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ApplyFriendsExperienceBuff_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ApplyFriendsExperienceBuff_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpdateInvitedFriendsInfo_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpdateInvitedFriendsInfo_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpdateInvitedFriendsInfo_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty reply body.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpdateInvitedFriendsInfo_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class HideFriendsNotification_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("HideFriendsNotification_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class HideFriendsNotification_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("HideFriendsNotification_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class HideFriendExperienceBuffNotitication_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("HideFriendExperienceBuffNotitication_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class HideFriendExperienceBuffNotitication_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("HideFriendExperienceBuffNotitication_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class ConfirmRewardForInstallFromInvite_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I64.
      /// </summary>
      private long _id;
      public long Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Keeps field 1 only when it is an I64; otherwise Id stays 0.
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
              if (field.Type == TType.I64) { Id = iprot.ReadI64(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever flagged, including id 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ConfirmRewardForInstallFromInvite_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I64; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI64(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class ConfirmRewardForInstallFromInvite_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("ConfirmRewardForInstallFromInvite_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpdateSpendHardCurrencyProgress_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpdateSpendHardCurrencyProgress_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class UpdateSpendHardCurrencyProgress_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("UpdateSpendHardCurrencyProgress_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class GetSpendHardCurrencyReward_args : TAbstractBase, TBase
    {
      /// <summary>
      /// id at field 1 as an I32, unlike the I64 ids elsewhere in this service.
      /// </summary>
      private int _id;
      public int Id { get { return _id; } set { __isset.id = true; _id = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool id;
      }

      /// <summary>
      /// Keeps field 1 only when it is an I32; an I64 sent here would be skipped, leaving Id 0.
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
              if (field.Type == TType.I32) { Id = iprot.ReadI32(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written as I32 whenever flagged, including 0.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("GetSpendHardCurrencyReward_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.id) {
          field.Name = "id"; field.Type = TType.I32; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(Id);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class GetSpendHardCurrencyReward_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Same field 0 list layout as the other two list-carrying result structs.
      /// </summary>
      private List<ItemInstance> _success;
      public List<ItemInstance> Success { get { return _success; } set { __isset.success = true; _success = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      /// <summary>
      /// Decodes field 0 as a list of ItemInstance; an absent field leaves Success null.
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
            case 0:
              if (field.Type == TType.List) {
                {
                  // A fresh list per read, so a count of 0 gives an empty list rather than null.
                  Success = new List<ItemInstance>();
                  TList _list4 = iprot.ReadListBegin();
                  for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                  {
                    ItemInstance _elem6;
                    _elem6 = new ItemInstance();
                    _elem6.Read(iprot);
                    Success.Add(_elem6);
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
      /// Writes field 0 only for a flagged, non-null list, with element type Struct and the current
      /// count in the header.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("GetSpendHardCurrencyReward_result");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (Success != null && __isset.success) {
          field.Name = "success"; field.Type = TType.List; field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new TList(TType.Struct, Success.Count));
            foreach (ItemInstance _iter7 in Success)
            {
              _iter7.Write(oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class LoginToFacebook_args : TAbstractBase, TBase
    {
      /// <summary>
      /// logined at field 1 as a Bool.
      /// </summary>
      private bool _logined;
      public bool Logined { get { return _logined; } set { __isset.logined = true; _logined = value; } }
      public Isset __isset;

      [Serializable]
      public struct Isset {
        public bool logined;
      }

      /// <summary>
      /// Keeps field 1 only when it is a Bool; otherwise Logined stays false and unflagged.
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
              if (field.Type == TType.Bool) { Logined = iprot.ReadBool(); } else { TProtocolUtil.Skip(iprot, field.Type); }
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
      /// Written whenever flagged, so an explicit false is sent as a field.
      /// </summary>
      public void Write(TProtocol oprot) {
        TStruct struc = new TStruct("LoginToFacebook_args");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (__isset.logined) {
          field.Name = "logined"; field.Type = TType.Bool; field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Logined);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

    }

    [Serializable]
    public partial class LoginToFacebook_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("LoginToFacebook_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class InviteFriendFacebook_args : TAbstractBase, TBase
    {
      /// <summary>
      /// No fields; reading skips the whole struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Empty argument body under the name InviteFriendFacebook_args.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("InviteFriendFacebook_args"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }

    [Serializable]
    public partial class InviteFriendFacebook_result : TAbstractBase, TBase
    {
      /// <summary>
      /// Empty reply; reading skips the struct.
      /// </summary>
      public void Read (TProtocol iprot)
      {
        TProtocolUtil.Skip(iprot, TType.Struct);
      }

      /// <summary>
      /// Writes an empty reply body: struct begin, Stop, struct end.
      /// </summary>
      public void Write(TProtocol oprot) {
        oprot.WriteStructBegin(new TStruct("InviteFriendFacebook_result"));
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
    }
  }
}
