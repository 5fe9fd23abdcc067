/*
 * Runs each cheat-service command against a local implementation held in iface_, in two ways.
 * LocalClient calls iface_ at once and wraps the outcome in a TCallImpl. Any exception goes on the
 * call instead of being thrown. A coroutine on monoBehaviour_ then completes the call one frame
 * later, so the caller gets the call object back before it completes. TransactionClient also calls
 * iface_ directly, then writes the same command as a Thrift Call message to its output protocol
 * and starts a flush, so each command runs locally and is also streamed out. The protocol is
 * shared by all messages and released by Dispose.
 */
#pragma warning disable 1591
#pragma warning disable 1573

using System;

using UnityEngine;

using Thrift.Unity;
using System.Collections.Generic;
using Thrift.Protocol;

namespace NetworkProtocol {
  public partial class CheatService {
        public partial class LocalClient : global::System.IDisposable, CheatService.ClientIface {

            /// <summary>
            /// Every public method of LocalClient has the same three steps as this one. It runs the
            /// command on iface_ synchronously, keeps a thrown exception on the returned call
            /// instead of letting it escape, and schedules completion for a later frame. For
            /// AddVipPoints(500), iface_.AddVipPoints(500) has already run when the TCall is
            /// returned; only Complete is deferred.
            /// </summary>
            public TCall AddVipPoints (int amount)
            {
              // A fresh call object for each invocation, so two commands issued in the same frame
              // complete separately and never share an exception slot.
              var call = new TCallImpl ();
                      // The handler is set before the command runs, so it is already on the call
                      // whether the command fails or succeeds and when Complete later runs.
                      call.ServiceExceptionHandler = ExceptionHandler;

                      // The catch takes every exception type, so this method does not throw
                      // because of the command; a failure is visible only through the returned
                      // call.
                      try {
              iface_.AddVipPoints(amount);
              } catch (global::System.Exception ex) {
                // The exception is stored, not rethrown, and execution goes on to the coroutine
                // step, so a failed command is still completed on the next frame.
                call.Exception = ex;
              }

              // The coroutine is hosted on monoBehaviour_, so completion relies on that component
              // running coroutines. StartCoroutine runs the iterator at once up to its first
              // yield, which here does nothing but yield.
              monoBehaviour_.StartCoroutine (AddVipPoints_coroutine (call));

              // The caller receives the call while it is still incomplete; anything it does with
              // the call during the current frame happens before Complete.
              return call;
            }

            /// <summary>
            /// Same shape as every completion coroutine in this class: one frame of delay, then
            /// Complete on the call built by the public method.
            /// </summary>
            private global::System.Collections.IEnumerator AddVipPoints_coroutine (TCallImpl call)
            {
              // yield return null resumes on the next frame, which gives the caller the gap
              // between getting the call and its completion.
              yield return null;
              
              // Runs on success and failure alike; whether the call failed is carried by the
              // Exception set earlier, not by whether Complete is reached.
              call.Complete ();
            }
            /// <summary>
            /// Both arguments go to iface_ in the same order. For AddCardExp(7, 250),
            /// iface_.AddCardExp(7, 250) has run before this method returns, and the call completes
            /// next frame.
            /// </summary>
            public TCall AddCardExp (int networkId, int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              // Whether networkId refers to anything is decided only by iface_; this wrapper
              // checks nothing, and whatever iface_ throws lands on call.Exception.
              iface_.AddCardExp(networkId, amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              // Each method starts its own coroutine, so N commands in one frame give N coroutines
              // that all complete on the following frame.
              monoBehaviour_.StartCoroutine (AddCardExp_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddCardExp_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// cardName is passed unchanged, null included; how a null or unknown name is handled
            /// is left to iface_, and any resulting exception is captured, not thrown.
            /// </summary>
            public TCall AddSoulGem (string cardName, int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddSoulGem(cardName, amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddSoulGem_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddSoulGem_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Single string argument, same wrapper: AddItem("potion") invokes
            /// iface_.AddItem("potion") immediately and the returned call completes on the next
            /// frame.
            /// </summary>
            public TCall AddItem (string itemName)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddItem(itemName);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddItem_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddItem_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// No range check here: AddCoins(0) and AddCoins(-10) reach iface_ as 0 and -10, and
            /// only iface_ decides whether they fail.
            /// </summary>
            public TCall AddCoins (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddCoins(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddCoins_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddCoins_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// mode is forwarded as given; any limit on its values is left to iface_, with a
            /// failure reported through the call.
            /// </summary>
            public TCall OpenNextCampaignLevel (int mode)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.OpenNextCampaignLevel(mode);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (OpenNextCampaignLevel_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator OpenNextCampaignLevel_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// The QuestInstance goes to iface_ exactly as received, with no null check in this
            /// wrapper.
            /// </summary>
            public TCall CompleteQuest (global::NetworkProtocol.Quests.QuestInstance instance)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.CompleteQuest(instance);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (CompleteQuest_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator CompleteQuest_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Same deferral as the other amount wrappers: the local effect is immediate and
            /// Complete is one frame later.
            /// </summary>
            public TCall AddCrystals (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddCrystals(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddCrystals_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddCrystals_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// The member name AddEnegry is kept as spelled because it has to match the interface
            /// member it implements and the iface_ member it calls.
            /// </summary>
            public TCall AddEnegry (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddEnegry(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddEnegry_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddEnegry_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Forwards the amount unchanged to iface_.SetSkillPoints; this layer treats it exactly
            /// like the Add wrappers.
            /// </summary>
            public TCall SetSkillPoints (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.SetSkillPoints(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (SetSkillPoints_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator SetSkillPoints_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// The int parameter is passed to iface_.AddFriend under the name amount, exactly as
            /// received.
            /// </summary>
            public TCall AddFriend (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddFriend(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddFriend_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddFriend_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// RemoveAccountLevel(3) calls iface_.RemoveAccountLevel(3) right away; the call only
            /// reports the outcome, it does not delay the effect.
            /// </summary>
            public TCall RemoveAccountLevel (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.RemoveAccountLevel(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (RemoveAccountLevel_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator RemoveAccountLevel_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// No arguments: the only outcomes are success or an exception captured from
            /// iface_.ResetVipLevel, and either is reported when Complete runs next frame.
            /// </summary>
            public TCall ResetVipLevel ()
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.ResetVipLevel();
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (ResetVipLevel_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator ResetVipLevel_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// networkId and amount are forwarded in that order; this wrapper does not check that
            /// the amount fits the card.
            /// </summary>
            public TCall RemoveCardLevel (int networkId, int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.RemoveCardLevel(networkId, amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (RemoveCardLevel_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator RemoveCardLevel_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// As with the other card commands, the two ints go through untouched and any rejection
            /// comes back only as call.Exception.
            /// </summary>
            public TCall ChangeCardRarity (int networkId, int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.ChangeCardRarity(networkId, amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (ChangeCardRarity_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator ChangeCardRarity_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// RemoveCardStars(7, 1) runs iface_.RemoveCardStars(7, 1) synchronously, before the
            /// caller gets the call back.
            /// </summary>
            public TCall RemoveCardStars (int networkId, int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.RemoveCardStars(networkId, amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (RemoveCardStars_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator RemoveCardStars_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// skillName may be any string, null included; the wrapper passes it on and leaves
            /// validation to iface_.
            /// </summary>
            public TCall RemoveCardSkills (int networkId, string skillName)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.RemoveCardSkills(networkId, skillName);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (RemoveCardSkills_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator RemoveCardSkills_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Argument-free reset, same deferred completion as ResetVipLevel.
            /// </summary>
            public TCall ResetCrusade ()
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.ResetCrusade();
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (ResetCrusade_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator ResetCrusade_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// The reset runs during this method; only the notification through the call waits a
            /// frame.
            /// </summary>
            public TCall ResetArena ()
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.ResetArena();
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (ResetArena_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator ResetArena_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Same argument-free pattern; any exception from iface_.ResetExperienceBuff is kept on
            /// the call.
            /// </summary>
            public TCall ResetExperienceBuff ()
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.ResetExperienceBuff();
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (ResetExperienceBuff_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator ResetExperienceBuff_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Amount forwarded as is to iface_.AddArenaCoins; completion is deferred one frame
            /// like every other wrapper here.
            /// </summary>
            public TCall AddArenaCoins (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddArenaCoins(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddArenaCoins_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddArenaCoins_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// Identical to AddArenaCoins except for the iface_ member it invokes.
            /// </summary>
            public TCall AddCrusadeCoins (int amount)
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.AddCrusadeCoins(amount);
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (AddCrusadeCoins_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator AddCrusadeCoins_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
            /// <summary>
            /// No arguments are forwarded; the outcome of iface_.OpenNextCrusadeLevel reaches the
            /// caller only through the call.
            /// </summary>
            public TCall OpenNextCrusadeLevel ()
            {
              var call = new TCallImpl ();
                      call.ServiceExceptionHandler = ExceptionHandler;

                      try {
              iface_.OpenNextCrusadeLevel();
              } catch (global::System.Exception ex) {
                call.Exception = ex;
              }

              monoBehaviour_.StartCoroutine (OpenNextCrusadeLevel_coroutine (call));

              return call;
            }

            private global::System.Collections.IEnumerator OpenNextCrusadeLevel_coroutine (TCallImpl call)
            {
              yield return null;
              
              call.Complete ();
            }
        }

    public partial class TransactionClient : global::System.IDisposable, Iface {
      /// <summary>
      /// Output protocol that every transact_ method writes to; Dispose disposes it, so the client
      /// owns it for its lifetime.
      /// </summary>
      protected TProtocol oprot_;
      /// <summary>
      /// Stamped as the sequence id into every message header written here; these methods read it
      /// but do not change it.
      /// </summary>
      protected int seqid_;
      /// <summary>
      /// Local implementation run before each message is written; if it throws, the method stops
      /// before anything reaches oprot_.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// No null checks. A null iface makes each command throw NullReferenceException before
      /// anything is written. A null oprot makes it throw after the local call has already run.
      /// </summary>
      public TransactionClient(TProtocol oprot, Iface iface)
      {
        oprot_ = oprot;
        iface_ = iface;
      }
      
      /// <summary>
      /// Returns the same instance as oprot_, so anything written through this property lands in
      /// the same stream as the command messages.
      /// </summary>
      public TProtocol OutputProtocol
      {
        get { return oprot_; }
      }
      
      #region IDisposable Support
      /// <summary>
      /// Becomes true on the first Dispose call and stops a second call from disposing the protocol
      /// again.
      /// </summary>
      private bool _IsDisposed;

      // This code added to correctly implement the disposable pattern.
      public void Dispose()
      {
        // Public entry point: always asks for managed cleanup, which is what releases oprot_.
        Dispose(true);
      }

      /// <summary>
      /// With disposing false, the client is only marked disposed and oprot_ is left alone.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        // Guards against disposing the protocol twice when Dispose is called more than once.
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // A client built with a null protocol can still be disposed without error.
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set even when disposing is false, so a later Dispose(true) will not dispose the
        // protocol.
        _IsDisposed = true;
      }
      #endregion

        

        /// <summary>
        /// Every public method here follows this order: build the args, copy them, run locally,
        /// then send. For AddExp(30), args1.Amount becomes 30 and the copy is taken. Then
        /// iface_.AddExp(30) runs, and only if it returns normally does transact_AddExp write an
        /// "AddExp" Call message carrying Amount 30.
        /// </summary>
        public void AddExp (int amount)
        {
          AddExp_args args;
          AddExp_args args1 = new AddExp_args();
          args1.Amount = amount;
          // The message is written from the result of TSerializer.Copy, taken before iface_ runs,
          // not from args1.
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddExp_args>(args1);
          // The local effect comes first; if it throws, the exception reaches the caller and no
          // message is sent.
          iface_.AddExp(amount);

          // Null callback and state, and the returned IAsyncResult is dropped, so the method
          // returns as soon as the flush has started, without waiting for it or seeing its result.
          transact_AddExp (null, null, args);
        }
        /// <summary>
        /// Writes one whole message to oprot_: header, argument struct, end marker, then starts
        /// flushing the transport.
        /// </summary>
        private IAsyncResult transact_AddExp (AsyncCallback callback, object state, AddExp_args args)
        {
          // In Thrift the receiving processor picks the handler by this name, so the string has to
          // match the command name exactly.
          oprot_.WriteMessageBegin(new TMessage("AddExp", TMessageType.Call, seqid_));
          // The args object serializes its own fields after the header.
          args.Write(oprot_);
          // The message is closed before flushing, so the flush covers the complete message.
          oprot_.WriteMessageEnd();
          // Starts an asynchronous flush of everything written so far; its result goes back to the
          // public method, which ignores it.
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same flow as AddExp: the local iface_.AddVipPoints call runs first, and only on success
        /// is an "AddVipPoints" message written.
        /// </summary>
        public void AddVipPoints (int amount)
        {
          AddVipPoints_args args;
          AddVipPoints_args args1 = new AddVipPoints_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddVipPoints_args>(args1);
          iface_.AddVipPoints(amount);

          transact_AddVipPoints (null, null, args);
        }
        private IAsyncResult transact_AddVipPoints (AsyncCallback callback, object state, AddVipPoints_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddVipPoints", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Both fields are set on args1 before the copy. For AddCardExp(7, 250), the message
        /// carries NetworkId 7 and Amount 250.
        /// </summary>
        public void AddCardExp (int networkId, int amount)
        {
          AddCardExp_args args;
          AddCardExp_args args1 = new AddCardExp_args();
          args1.NetworkId = networkId;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddCardExp_args>(args1);
          iface_.AddCardExp(networkId, amount);

          transact_AddCardExp (null, null, args);
        }
        private IAsyncResult transact_AddCardExp (AsyncCallback callback, object state, AddCardExp_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddCardExp", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// cardName goes into args1 as received; a null name is written by AddSoulGem_args itself,
        /// with no check here.
        /// </summary>
        public void AddSoulGem (string cardName, int amount)
        {
          AddSoulGem_args args;
          AddSoulGem_args args1 = new AddSoulGem_args();
          args1.CardName = cardName;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddSoulGem_args>(args1);
          iface_.AddSoulGem(cardName, amount);

          transact_AddSoulGem (null, null, args);
        }
        private IAsyncResult transact_AddSoulGem (AsyncCallback callback, object state, AddSoulGem_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddSoulGem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The single ItemName field is the whole argument struct for the "AddItem" message.
        /// </summary>
        public void AddItem (string itemName)
        {
          AddItem_args args;
          AddItem_args args1 = new AddItem_args();
          args1.ItemName = itemName;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddItem_args>(args1);
          iface_.AddItem(itemName);

          transact_AddItem (null, null, args);
        }
        private IAsyncResult transact_AddItem (AsyncCallback callback, object state, AddItem_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddItem", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// A failure in iface_.AddCoins stops the method, so a rejected amount is never sent on.
        /// </summary>
        public void AddCoins (int amount)
        {
          AddCoins_args args;
          AddCoins_args args1 = new AddCoins_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddCoins_args>(args1);
          iface_.AddCoins(amount);

          transact_AddCoins (null, null, args);
        }
        private IAsyncResult transact_AddCoins (AsyncCallback callback, object state, AddCoins_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddCoins", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Mode is both passed to iface_ and written in the message, so both see the same value.
        /// </summary>
        public void OpenNextCampaignLevel (int mode)
        {
          OpenNextCampaignLevel_args args;
          OpenNextCampaignLevel_args args1 = new OpenNextCampaignLevel_args();
          args1.Mode = mode;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<OpenNextCampaignLevel_args>(args1);
          iface_.OpenNextCampaignLevel(mode);

          transact_OpenNextCampaignLevel (null, null, args);
        }
        private IAsyncResult transact_OpenNextCampaignLevel (AsyncCallback callback, object state, OpenNextCampaignLevel_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("OpenNextCampaignLevel", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The message is written from the copy of args1 made before iface_.CompleteQuest runs.
        /// </summary>
        public void CompleteQuest (global::NetworkProtocol.Quests.QuestInstance instance)
        {
          CompleteQuest_args args;
          CompleteQuest_args args1 = new CompleteQuest_args();
          args1.Instance = instance;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<CompleteQuest_args>(args1);
          iface_.CompleteQuest(instance);

          transact_CompleteQuest (null, null, args);
        }
        private IAsyncResult transact_CompleteQuest (AsyncCallback callback, object state, CompleteQuest_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("CompleteQuest", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same order as the other amount commands: copy, local call, then the "AddCrystals"
        /// message.
        /// </summary>
        public void AddCrystals (int amount)
        {
          AddCrystals_args args;
          AddCrystals_args args1 = new AddCrystals_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddCrystals_args>(args1);
          iface_.AddCrystals(amount);

          transact_AddCrystals (null, null, args);
        }
        private IAsyncResult transact_AddCrystals (AsyncCallback callback, object state, AddCrystals_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddCrystals", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The message name string "AddEnegry" must keep this spelling so that it matches the
        /// member being called on the receiving side.
        /// </summary>
        public void AddEnegry (int amount)
        {
          AddEnegry_args args;
          AddEnegry_args args1 = new AddEnegry_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddEnegry_args>(args1);
          iface_.AddEnegry(amount);

          transact_AddEnegry (null, null, args);
        }
        private IAsyncResult transact_AddEnegry (AsyncCallback callback, object state, AddEnegry_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddEnegry", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Amount is written as given; this client does not check what range SetSkillPoints
        /// accepts.
        /// </summary>
        public void SetSkillPoints (int amount)
        {
          SetSkillPoints_args args;
          SetSkillPoints_args args1 = new SetSkillPoints_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<SetSkillPoints_args>(args1);
          iface_.SetSkillPoints(amount);

          transact_SetSkillPoints (null, null, args);
        }
        private IAsyncResult transact_SetSkillPoints (AsyncCallback callback, object state, SetSkillPoints_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("SetSkillPoints", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The int parameter becomes the Amount field of the "AddFriend" message.
        /// </summary>
        public void AddFriend (int amount)
        {
          AddFriend_args args;
          AddFriend_args args1 = new AddFriend_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<AddFriend_args>(args1);
          iface_.AddFriend(amount);

          transact_AddFriend (null, null, args);
        }
        private IAsyncResult transact_AddFriend (AsyncCallback callback, object state, AddFriend_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("AddFriend", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Runs RemoveAccountLevel locally before the message is written, so the local state has
        /// already changed by the time the bytes are flushed.
        /// </summary>
        public void RemoveAccountLevel (int amount)
        {
          RemoveAccountLevel_args args;
          RemoveAccountLevel_args args1 = new RemoveAccountLevel_args();
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<RemoveAccountLevel_args>(args1);
          iface_.RemoveAccountLevel(amount);

          transact_RemoveAccountLevel (null, null, args);
        }
        private IAsyncResult transact_RemoveAccountLevel (AsyncCallback callback, object state, RemoveAccountLevel_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RemoveAccountLevel", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// ResetVipLevel_args has no fields set, so the message body is an empty argument struct;
        /// the copy and write still happen.
        /// </summary>
        public void ResetVipLevel ()
        {
          ResetVipLevel_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetVipLevel_args>(new ResetVipLevel_args());
          iface_.ResetVipLevel();

          transact_ResetVipLevel (null, null, args);
        }
        private IAsyncResult transact_ResetVipLevel (AsyncCallback callback, object state, ResetVipLevel_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetVipLevel", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// NetworkId and Amount are set in the same order as the parameters and read back by the
        /// receiver from the message.
        /// </summary>
        public void RemoveCardLevel (int networkId, int amount)
        {
          RemoveCardLevel_args args;
          RemoveCardLevel_args args1 = new RemoveCardLevel_args();
          args1.NetworkId = networkId;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<RemoveCardLevel_args>(args1);
          iface_.RemoveCardLevel(networkId, amount);

          transact_RemoveCardLevel (null, null, args);
        }
        private IAsyncResult transact_RemoveCardLevel (AsyncCallback callback, object state, RemoveCardLevel_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RemoveCardLevel", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same two-field pattern as RemoveCardLevel, under the "ChangeCardRarity" name.
        /// </summary>
        public void ChangeCardRarity (int networkId, int amount)
        {
          ChangeCardRarity_args args;
          ChangeCardRarity_args args1 = new ChangeCardRarity_args();
          args1.NetworkId = networkId;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<ChangeCardRarity_args>(args1);
          iface_.ChangeCardRarity(networkId, amount);

          transact_ChangeCardRarity (null, null, args);
        }
        private IAsyncResult transact_ChangeCardRarity (AsyncCallback callback, object state, ChangeCardRarity_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ChangeCardRarity", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// RemoveCardStars(7, 1) changes local state through iface_ first, then writes NetworkId 7
        /// and Amount 1.
        /// </summary>
        public void RemoveCardStars (int networkId, int amount)
        {
          RemoveCardStars_args args;
          RemoveCardStars_args args1 = new RemoveCardStars_args();
          args1.NetworkId = networkId;
          args1.Amount = amount;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<RemoveCardStars_args>(args1);
          iface_.RemoveCardStars(networkId, amount);

          transact_RemoveCardStars (null, null, args);
        }
        private IAsyncResult transact_RemoveCardStars (AsyncCallback callback, object state, RemoveCardStars_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RemoveCardStars", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// The string field SkillName is written exactly as received, null included.
        /// </summary>
        public void RemoveCardSkills (int networkId, string skillName)
        {
          RemoveCardSkills_args args;
          RemoveCardSkills_args args1 = new RemoveCardSkills_args();
          args1.NetworkId = networkId;
          args1.SkillName = skillName;
          args = global::Thrift.Unity.Transport.TSerializer.Copy<RemoveCardSkills_args>(args1);
          iface_.RemoveCardSkills(networkId, skillName);

          transact_RemoveCardSkills (null, null, args);
        }
        private IAsyncResult transact_RemoveCardSkills (AsyncCallback callback, object state, RemoveCardSkills_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("RemoveCardSkills", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Empty argument struct, like ResetVipLevel; the message header alone identifies the
        /// command.
        /// </summary>
        public void ResetCrusade ()
        {
          ResetCrusade_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetCrusade_args>(new ResetCrusade_args());
          iface_.ResetCrusade();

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
        /// Local reset first; an exception from iface_.ResetArena stops the message from being
        /// written.
        /// </summary>
        public void ResetArena ()
        {
          ResetArena_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetArena_args>(new ResetArena_args());
          iface_.ResetArena();

          transact_ResetArena (null, null, args);
        }
        private IAsyncResult transact_ResetArena (AsyncCallback callback, object state, ResetArena_args args)
        {
          oprot_.WriteMessageBegin(new TMessage("ResetArena", TMessageType.Call, seqid_));
          args.Write(oprot_);
          oprot_.WriteMessageEnd();
          return oprot_.Transport.BeginFlush(callback, state);
        }

        /// <summary>
        /// Same empty-args pattern: copy, local reset, then the message is written and its flush
        /// started without waiting.
        /// </summary>
        public void ResetExperienceBuff ()
        {
          ResetExperienceBuff_args args = global::Thrift.Unity.Transport.TSerializer.Copy<ResetExperienceBuff_args>(new ResetExperienceBuff_args());
          iface_.ResetExperienceBuff();

          transact_ResetExperienceBuff (null, null, args);
        }
      }
    }
}
