/*
 * Client-side stubs for a group of chat and friend remote calls. Each request is written as a
 * Thrift message on the shared output protocol oprot_, and its reply is read from iprot_. A public
 * method creates a TCallImpl handle, serializes the request through its Begin_ and send_ pair,
 * starts a coroutine on the transport and returns the handle at once. The coroutine polls the
 * flush's IAsyncResult once per step, then calls End_, which finishes the flush and reads the
 * reply through recv_. It stores any result or exception on the handle and calls Complete. Every
 * message is stamped with the client's seqid_ field, and every handle reports service errors to
 * the client's ExceptionHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using NetworkProtocol.Inventory;

namespace NetworkProtocol
{
  public partial class ProgressService {

    public partial class Client : IDisposable, ClientIface {
      /// <summary>
      /// Writes a SendChatMessage request whose args struct has no fields set, then starts flushing
      /// the transport. The returned IAsyncResult must later go to EndFlush before
      /// recv_SendChatMessage reads the reply, because the reply cannot be read safely until the
      /// send has finished.
      /// </summary>
      private System.IAsyncResult send_SendChatMessage(AsyncCallback callback, object state){
        // The message name is what a Thrift server dispatches on, so it must match the remote
        // method name exactly. The sequence id is taken from the shared seqid_ field as it stands;
        // it is not changed here.
        oprot_.WriteMessageBegin(new TMessage("SendChatMessage", TMessageType.Call, seqid_));
        SendChatMessage_args args = new SendChatMessage_args();
        args.Write(oprot_);
        // The message is closed before the flush begins, so everything written for this request is
        // in place when the transport starts sending.
        oprot_.WriteMessageEnd();
        // When this is reached through the public wrappers, callback and state are null, so
        // nothing is notified on completion. The coroutine finds out only by polling IsCompleted
        // on the returned result.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads the SendChatMessage reply from iprot_. A message of type Exception is decoded into a
      /// TApplicationException and thrown. Any other message is read as the result struct and
      /// ended, so the input stream is left at a message boundary on both paths.
      /// </summary>
      private void recv_SendChatMessage(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the protocol is positioned after this
          // reply and the next read starts at a fresh message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        // The call returns nothing. The result struct is read only to consume the reply body, and
        // its contents are discarded.
        SendChatMessage_result result = new SendChatMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_BuyChatMessages(AsyncCallback callback, object state){
        // Only forwards to send_. By the time it returns, the request has been fully written and
        // the flush has been started.
        return send_BuyChatMessages(callback, state);
      }

      /// <summary>
      /// The order matters. EndFlush completes the send and surfaces any transport failure from it,
      /// and only then does recv_ read the reply from iprot_. Reading first would try to take a
      /// reply for a request that may not have gone out.
      /// </summary>
      private void End_BuyChatMessages(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_BuyChatMessages();
      }

      /// <summary>
      /// Returns a TCall handle straight away; the network work is finished later by the coroutine.
      /// If writing the request or starting the flush throws, the exception is stored on the handle
      /// rather than escaping. The coroutine is still started in that case, so the handle is always
      /// completed. The cast of the transport to ICoroutineController sits outside the try, so a
      /// transport without that interface makes this method itself throw InvalidCastException.
      /// </summary>
      public Thrift.Unity.TCall BuyChatMessages() {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        // Errors reported on the handle go to the client's ExceptionHandler, as read at the moment
        // this call starts.
        call.ServiceExceptionHandler = this.ExceptionHandler;

        // Stays null when Begin_ throws. The coroutine checks call.Exception before touching it,
        // so the null value is never dereferenced.
        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_BuyChatMessages(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(BuyChatMessages_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Drives one call to completion. It waits until the flush reports IsCompleted, runs End_ to
      /// finish the send and read the reply, and records any exception on the handle. Complete is
      /// reached on every path, including when the send had already failed before the coroutine
      /// started.
      /// </summary>
      private System.Collections.IEnumerator BuyChatMessages_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        // Records whether the coroutine has already paused once. This decides whether an extra
        // pause is needed before Complete.
        bool yieldedOnce = false;

        // When Begin_ failed, the wait and the reply read are skipped entirely, and the exception
        // stored by the public method is what the handle reports.
        if (call.Exception == null) {
          // The first pause is made separately so that yieldedOnce can record it. A flush that is
          // already complete on the first step leaves the flag false.
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          // Polls once per coroutine step. There is no timeout, so the call stays pending for as
          // long as the flush is not marked complete.
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            // End_ can throw from EndFlush or from recv_, for example a TApplicationException
            // decoded from the server's reply. Either way the exception is stored and Complete
            // still runs.
            End_BuyChatMessages(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        // Ensures at least one pause before Complete. Traced: if the flush is complete on the
        // first step, the coroutine runs End_ without pausing, yieldedOnce is false, and it pauses
        // here once. If the flush is not complete, it pauses at the first check, yieldedOnce is
        // true, and Complete follows End_ directly. When Begin_ failed, the flag is also false, so
        // it pauses here. Complete therefore never runs in the coroutine's first step.
        if (!yieldedOnce) {
          yield return null;
        }

        // At this point call.Exception is either null or holds the failure from Begin_ or End_,
        // and call is marked finished.
        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_BuyChatMessages(AsyncCallback callback, object state){
        // The BuyChatMessages args struct gets no fields, so the request is just the header and an
        // empty argument struct.
        oprot_.WriteMessageBegin(new TMessage("BuyChatMessages", TMessageType.Call, seqid_));
        BuyChatMessages_args args = new BuyChatMessages_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same reply handling as the other void calls. An Exception-type message becomes a thrown
      /// TApplicationException; otherwise the result struct is read only to consume it.
      /// </summary>
      private void recv_BuyChatMessages(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        BuyChatMessages_result result = new BuyChatMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_BlockChatPlayer(AsyncCallback callback, object state, PublicPlayerInfo info){
        // The info argument is passed through unchanged to send_, where it is serialized.
        return send_BlockChatPlayer(callback, state, info);
      }

      private void End_BlockChatPlayer(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_BlockChatPlayer();
      }

      /// <summary>
      /// Follows the same flow as BuyChatMessages. The info argument is written to oprot_ inside
      /// Begin_, so it is serialized before this method returns.
      /// </summary>
      public Thrift.Unity.TCall BlockChatPlayer(PublicPlayerInfo info) {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_BlockChatPlayer(null, null, info);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(BlockChatPlayer_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same waiting and yieldedOnce logic as the BuyChatMessages coroutine, but it finishes
      /// through End_BlockChatPlayer.
      /// </summary>
      private System.Collections.IEnumerator BlockChatPlayer_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_BlockChatPlayer(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_BlockChatPlayer(AsyncCallback callback, object state, PublicPlayerInfo info){
        oprot_.WriteMessageBegin(new TMessage("BlockChatPlayer", TMessageType.Call, seqid_));
        BlockChatPlayer_args args = new BlockChatPlayer_args();
        // args.Write on the next line reads info and serializes it while this method runs. Changes
        // made to info after the public call returns are not part of the request already written.
        args.Info = info;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Consumes the BlockChatPlayer reply. Only an Exception-type message makes this throw, and
      /// that exception ends up on the handle through the coroutine.
      /// </summary>
      private void recv_BlockChatPlayer(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        BlockChatPlayer_result result = new BlockChatPlayer_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_UnblockChatPlayer(AsyncCallback callback, object state, PublicPlayerInfo info){
        // Forwards info to send_ unchanged, as the block call does.
        return send_UnblockChatPlayer(callback, state, info);
      }

      private void End_UnblockChatPlayer(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_UnblockChatPlayer();
      }

      /// <summary>
      /// Same handle and coroutine flow as BlockChatPlayer, with info written into an
      /// UnblockChatPlayer request instead.
      /// </summary>
      public Thrift.Unity.TCall UnblockChatPlayer(PublicPlayerInfo info) {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_UnblockChatPlayer(null, null, info);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(UnblockChatPlayer_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Waits for the flush, runs End_UnblockChatPlayer and completes the handle, pausing at least
      /// once in the same way as the other coroutines.
      /// </summary>
      private System.Collections.IEnumerator UnblockChatPlayer_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_UnblockChatPlayer(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_UnblockChatPlayer(AsyncCallback callback, object state, PublicPlayerInfo info){
        oprot_.WriteMessageBegin(new TMessage("UnblockChatPlayer", TMessageType.Call, seqid_));
        UnblockChatPlayer_args args = new UnblockChatPlayer_args();
        // As with the block call, info is read during args.Write, so the request reflects its
        // state at this moment.
        args.Info = info;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads and discards the UnblockChatPlayer result. A server-side application exception is
      /// thrown to the coroutine, which stores it on the handle.
      /// </summary>
      private void recv_UnblockChatPlayer(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        UnblockChatPlayer_result result = new UnblockChatPlayer_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_SetLastReadChatMessageIds(AsyncCallback callback, object state, Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId){
        // Passes both values through to send_, where they are serialized together into one
        // request.
        return send_SetLastReadChatMessageIds(callback, state, lastReadRoomMessageIds, lastReadPrivateMessageId);
      }

      private void End_SetLastReadChatMessageIds(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetLastReadChatMessageIds();
      }

      /// <summary>
      /// Sends a room-id dictionary and a single private message id in one call. Both are
      /// serialized before this method returns, and the handle completes once the reply has been
      /// read.
      /// </summary>
      public Thrift.Unity.TCall SetLastReadChatMessageIds(Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId) {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_SetLastReadChatMessageIds(null, null, lastReadRoomMessageIds, lastReadPrivateMessageId);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(SetLastReadChatMessageIds_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same polling coroutine as the others, ending with End_SetLastReadChatMessageIds. The
      /// handle carries no result value, only completion and any exception.
      /// </summary>
      private System.Collections.IEnumerator SetLastReadChatMessageIds_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_SetLastReadChatMessageIds(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_SetLastReadChatMessageIds(AsyncCallback callback, object state, Dictionary<long, long> lastReadRoomMessageIds, long lastReadPrivateMessageId){
        oprot_.WriteMessageBegin(new TMessage("SetLastReadChatMessageIds", TMessageType.Call, seqid_));
        SetLastReadChatMessageIds_args args = new SetLastReadChatMessageIds_args();
        // The dictionary is assigned by reference here, and its entries are read while args.Write
        // serializes it. Its contents at this point are what the request carries.
        args.LastReadRoomMessageIds = lastReadRoomMessageIds;
        // The long is copied into args, so the value sent is the one passed to the public method.
        args.LastReadPrivateMessageId = lastReadPrivateMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Consumes the reply for SetLastReadChatMessageIds. Since there is no return value, success
      /// means only that no exception was thrown.
      /// </summary>
      private void recv_SetLastReadChatMessageIds(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SetLastReadChatMessageIds_result result = new SetLastReadChatMessageIds_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_SetLastSeenReplayMessageId(AsyncCallback callback, object state, long lastSeenReplayMessageId){
        // Forwards the id to send_ unchanged.
        return send_SetLastSeenReplayMessageId(callback, state, lastSeenReplayMessageId);
      }

      private void End_SetLastSeenReplayMessageId(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetLastSeenReplayMessageId();
      }

      /// <summary>
      /// Same fire-and-poll flow, carrying one long. The returned handle has no result; callers
      /// learn of success only from completion without an exception.
      /// </summary>
      public Thrift.Unity.TCall SetLastSeenReplayMessageId(long lastSeenReplayMessageId) {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_SetLastSeenReplayMessageId(null, null, lastSeenReplayMessageId);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(SetLastSeenReplayMessageId_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Runs End_SetLastSeenReplayMessageId once the flush reports IsCompleted, then completes the
      /// handle after at least one pause.
      /// </summary>
      private System.Collections.IEnumerator SetLastSeenReplayMessageId_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_SetLastSeenReplayMessageId(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_SetLastSeenReplayMessageId(AsyncCallback callback, object state, long lastSeenReplayMessageId){
        oprot_.WriteMessageBegin(new TMessage("SetLastSeenReplayMessageId", TMessageType.Call, seqid_));
        SetLastSeenReplayMessageId_args args = new SetLastSeenReplayMessageId_args();
        // The id is the only argument field set for this request.
        args.LastSeenReplayMessageId = lastSeenReplayMessageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads and discards the SetLastSeenReplayMessageId result. An Exception-type message is
      /// turned into a thrown TApplicationException.
      /// </summary>
      private void recv_SetLastSeenReplayMessageId(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SetLastSeenReplayMessageId_result result = new SetLastSeenReplayMessageId_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_GetSocialFriendsRewards(AsyncCallback callback, object state, long id, string name){
        // Forwards id and name to send_, which writes both into the request.
        return send_GetSocialFriendsRewards(callback, state, id, name);
      }

      /// <summary>
      /// Unlike the void calls, End_ returns the value decoded by recv_, and the coroutine stores
      /// it as the handle's Result.
      /// </summary>
      private List<ItemInstance> End_GetSocialFriendsRewards(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetSocialFriendsRewards();
      }

      /// <summary>
      /// The only call in this group whose handle is typed with a result, List&lt;ItemInstance&gt;.
      /// Result is assigned only when the reply carries a success value. On any failure the handle
      /// holds an exception, and Result is left at whatever TCallImpl starts it with.
      /// </summary>
      public Thrift.Unity.TCall<List<ItemInstance>> GetSocialFriendsRewards(long id, string name) {
        Thrift.Unity.TCallImpl<List<ItemInstance>> call = new Thrift.Unity.TCallImpl<List<ItemInstance>>();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_GetSocialFriendsRewards(null, null, id, name);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(GetSocialFriendsRewards_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same waiting logic as the other coroutines, but here a successful End_ also sets
      /// call.Result before Complete.
      /// </summary>
      private System.Collections.IEnumerator GetSocialFriendsRewards_coroutine(Thrift.Unity.TCallImpl<List<ItemInstance>> call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            // If End_ throws, the assignment never happens, so Result is set only on success.
            call.Result = End_GetSocialFriendsRewards(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_GetSocialFriendsRewards(AsyncCallback callback, object state, long id, string name){
        oprot_.WriteMessageBegin(new TMessage("GetSocialFriendsRewards", TMessageType.Call, seqid_));
        GetSocialFriendsRewards_args args = new GetSocialFriendsRewards_args();
        // Both id and name are copied into args and serialized by args.Write below.
        args.Id = id;
        args.Name = name;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the reply and returns the success list. An Exception-type message is thrown as a
      /// TApplicationException, as in the other recv_ methods.
      /// </summary>
      private List<ItemInstance> recv_GetSocialFriendsRewards(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetSocialFriendsRewards_result result = new GetSocialFriendsRewards_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The __isset flag tells apart a reply that carried a success value from one that did not.
        // Success is returned only when the flag is set, which can include a list with no items.
        if (result.__isset.success) {
          return result.Success;
        }
        // A reply read without error but lacking the success field is reported as a MissingResult
        // TApplicationException, which the coroutine then stores on the handle.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetSocialFriendsRewards failed: unknown result");
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_ApplyFriendsExperienceBuff(AsyncCallback callback, object state){
        // Forwards to send_; this request has no arguments.
        return send_ApplyFriendsExperienceBuff(callback, state);
      }

      private void End_ApplyFriendsExperienceBuff(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_ApplyFriendsExperienceBuff();
      }

      /// <summary>
      /// Argument-less call using the same handle and coroutine flow. Completion without an
      /// exception is the only signal of success.
      /// </summary>
      public Thrift.Unity.TCall ApplyFriendsExperienceBuff() {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_ApplyFriendsExperienceBuff(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(ApplyFriendsExperienceBuff_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Waits on the flush, runs End_ApplyFriendsExperienceBuff, stores any failure and completes
      /// the handle.
      /// </summary>
      private System.Collections.IEnumerator ApplyFriendsExperienceBuff_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_ApplyFriendsExperienceBuff(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_ApplyFriendsExperienceBuff(AsyncCallback callback, object state){
        // The request is just the header and an args struct with no fields set.
        oprot_.WriteMessageBegin(new TMessage("ApplyFriendsExperienceBuff", TMessageType.Call, seqid_));
        ApplyFriendsExperienceBuff_args args = new ApplyFriendsExperienceBuff_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Consumes the ApplyFriendsExperienceBuff reply; only an Exception-type message produces an
      /// error.
      /// </summary>
      private void recv_ApplyFriendsExperienceBuff(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        ApplyFriendsExperienceBuff_result result = new ApplyFriendsExperienceBuff_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_UpdateInvitedFriendsInfo(AsyncCallback callback, object state){
        // Forwards to send_ with no arguments.
        return send_UpdateInvitedFriendsInfo(callback, state);
      }

      private void End_UpdateInvitedFriendsInfo(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdateInvitedFriendsInfo();
      }

      /// <summary>
      /// Argument-less call. The handle reports only completion and any exception from sending or
      /// from the reply.
      /// </summary>
      public Thrift.Unity.TCall UpdateInvitedFriendsInfo() {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_UpdateInvitedFriendsInfo(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(UpdateInvitedFriendsInfo_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Polls the flush, then runs End_UpdateInvitedFriendsInfo; the yieldedOnce pause rule is the
      /// same as in the other coroutines.
      /// </summary>
      private System.Collections.IEnumerator UpdateInvitedFriendsInfo_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_UpdateInvitedFriendsInfo(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_UpdateInvitedFriendsInfo(AsyncCallback callback, object state){
        // The args struct has no fields, so only the method name and sequence id distinguish this
        // request.
        oprot_.WriteMessageBegin(new TMessage("UpdateInvitedFriendsInfo", TMessageType.Call, seqid_));
        UpdateInvitedFriendsInfo_args args = new UpdateInvitedFriendsInfo_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads the UpdateInvitedFriendsInfo reply and discards its result struct.
      /// </summary>
      private void recv_UpdateInvitedFriendsInfo(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        UpdateInvitedFriendsInfo_result result = new UpdateInvitedFriendsInfo_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_HideFriendsNotification(AsyncCallback callback, object state){
        // Forwards to send_ with no arguments.
        return send_HideFriendsNotification(callback, state);
      }

      private void End_HideFriendsNotification(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_HideFriendsNotification();
      }

      /// <summary>
      /// Argument-less call following the same pattern. Any failure, including one from starting
      /// the flush, is reported through the handle.
      /// </summary>
      public Thrift.Unity.TCall HideFriendsNotification() {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_HideFriendsNotification(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(HideFriendsNotification_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Waits for the flush, finishes through End_HideFriendsNotification and completes the handle
      /// after at least one pause.
      /// </summary>
      private System.Collections.IEnumerator HideFriendsNotification_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_HideFriendsNotification(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_HideFriendsNotification(AsyncCallback callback, object state){
        // Writes a HideFriendsNotification request with an empty args struct.
        oprot_.WriteMessageBegin(new TMessage("HideFriendsNotification", TMessageType.Call, seqid_));
        HideFriendsNotification_args args = new HideFriendsNotification_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Consumes the HideFriendsNotification reply; an Exception-type message is thrown for the
      /// coroutine to record.
      /// </summary>
      private void recv_HideFriendsNotification(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        HideFriendsNotification_result result = new HideFriendsNotification_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_HideFriendExperienceBuffNotitication(AsyncCallback callback, object state){
        // Forwards to send_ with no arguments; the spelling of the method name is carried through
        // to the message name.
        return send_HideFriendExperienceBuffNotitication(callback, state);
      }

      private void End_HideFriendExperienceBuffNotitication(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_HideFriendExperienceBuffNotitication();
      }

      /// <summary>
      /// The message name written by send_ is spelled the same as this method, and the server
      /// dispatches on that exact string.
      /// </summary>
      public Thrift.Unity.TCall HideFriendExperienceBuffNotitication() {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_HideFriendExperienceBuffNotitication(null, null);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(HideFriendExperienceBuffNotitication_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Same polling and completion logic as the other coroutines, using
      /// End_HideFriendExperienceBuffNotitication.
      /// </summary>
      private System.Collections.IEnumerator HideFriendExperienceBuffNotitication_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            End_HideFriendExperienceBuffNotitication(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_HideFriendExperienceBuffNotitication(AsyncCallback callback, object state){
        // The name string here must stay identical to the remote method name, because a Thrift
        // server dispatches by this text.
        oprot_.WriteMessageBegin(new TMessage("HideFriendExperienceBuffNotitication", TMessageType.Call, seqid_));
        HideFriendExperienceBuffNotitication_args args = new HideFriendExperienceBuffNotitication_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads and discards the result for this notification call, throwing only for an
      /// Exception-type message.
      /// </summary>
      private void recv_HideFriendExperienceBuffNotitication(){
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        HideFriendExperienceBuffNotitication_result result = new HideFriendExperienceBuffNotitication_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        return;
      }

      #region Thrift.Unity methods
      // -------------------------- BEGIN Thrift.Unity methods --------------------------

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult Begin_ConfirmRewardForInstallFromInvite(AsyncCallback callback, object state, long id){
        // Forwards the id to send_ unchanged.
        return send_ConfirmRewardForInstallFromInvite(callback, state, id);
      }

      private void End_ConfirmRewardForInstallFromInvite(IAsyncResult asyncResult){
        oprot_.Transport.EndFlush(asyncResult);
        recv_ConfirmRewardForInstallFromInvite();
      }

      /// <summary>
      /// Sends one long id and returns a handle with no result value. Completion without an
      /// exception is the only success signal.
      /// </summary>
      public Thrift.Unity.TCall ConfirmRewardForInstallFromInvite(long id) {
        Thrift.Unity.TCallImpl call = new Thrift.Unity.TCallImpl();
        call.ServiceExceptionHandler = this.ExceptionHandler;

        IAsyncResult asyncResult = null;
        try {
          asyncResult = Begin_ConfirmRewardForInstallFromInvite(null, null, id);
        } catch (Exception e) {
          call.Exception = e;
        }

        ((Thrift.Unity.ICoroutineController)(oprot_.Transport)).StartCoroutine(ConfirmRewardForInstallFromInvite_coroutine(call, asyncResult));

        return call;
      }

      /// <summary>
      /// Waits until the flush reports IsCompleted, then runs End_ConfirmRewardForInstallFromInvite
      /// and completes the handle.
      /// </summary>
      private System.Collections.IEnumerator ConfirmRewardForInstallFromInvite_coroutine(Thrift.Unity.TCallImpl call, IAsyncResult asyncResult) {
        bool yieldedOnce = false;

        if (call.Exception == null) {
          if (asyncResult.IsCompleted == false) {
            yieldedOnce = true;
            yield return null;
          }
          while (asyncResult.IsCompleted == false) {
            yield return null;
          }
          try {
            // End_ first finishes the flush and then reads the reply. A failure in either step is
            // stored on the handle here.
            End_ConfirmRewardForInstallFromInvite(asyncResult);
          } catch (Exception exception) {
            call.Exception = exception;
          }
        }

        if (!yieldedOnce) {
          yield return null;
        }

        call.Complete();
      }

      // -------------------------- END Thrift.Unity methods --------------------------
      #endregion Thrift.Unity methods

      // This method is an implementation detail, that's why it's private
      private System.IAsyncResult send_ConfirmRewardForInstallFromInvite(AsyncCallback callback, object state, long id){
        // Builds the ConfirmRewardForInstallFromInvite request from the header and a single id
        // field.
        oprot_.WriteMessageBegin(new TMessage("ConfirmRewardForInstallFromInvite", TMessageType.Call, seqid_));
        ConfirmRewardForInstallFromInvite_args args = new ConfirmRewardForInstallFromInvite_args();
        // The id is the only field set on the args struct, so it is the whole payload written by
        // args.Write.
        args.Id = id;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The request is fully written before the flush starts. The public method's coroutine then
        // polls this result until the send is done.
        return oprot_.Transport.BeginFlush(callback, state);
      }
    }
  }
}
