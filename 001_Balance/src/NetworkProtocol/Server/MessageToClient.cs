/*
 * Carries one server-to-client message as a Thrift struct: an id, a timestamp and several optional
 * payload fields, each of a type implementing IMessageToClient. The static constructor uses
 * reflection to index the payload properties by their property type. MessageType scans that index
 * on first access to find a non-null payload and caches both its type and the object.
 * GetMessage<T> checks the requested type against that cache and returns the cached payload, and
 * the generic MessageToClient<T> wrapper uses it to hold id, timestamp and typed payload together.
 * Setters raise presence flags in __isset, which gate writing, hashing and text output, while Read
 * and Write key fields by numeric ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Thrift.Protocol;
using UnityEngine;

namespace NetworkProtocol.Server
{
  /// <summary>
  /// Typed snapshot of a received message. The constructor calls GetMessage&lt;T&gt;, which throws
  /// when the payload's type is not exactly T, so the wrapper can only be built with the matching
  /// payload type.
  /// </summary>
  public class MessageToClient<T> where T : TBase, IMessageToClient
  {
    /// <summary>
    /// Plain copies taken once in the constructor; later changes to the source message are not
    /// reflected here.
    /// </summary>
    public long Id, Timestamp;
    public T m;

    public MessageToClient(MessageToClient messageToClient) {
      Id = messageToClient.Id;
      Timestamp = messageToClient.Timestamp;

      m = messageToClient.GetMessage<T>();
    }
  }

  [Serializable]
  public class MessageToClient : TAbstractBase, TBase
  {
    /// <summary>
    /// Maps each payload property's type to its PropertyInfo. Dictionary.Add throws on a duplicate
    /// key, so two public payload properties of the same type would make type initialization fail.
    /// </summary>
    static Dictionary<Type, PropertyInfo> propertiesByType;

    /// <summary>
    /// Lookup cache filled by MessageType; both fields stay null until the first successful scan.
    /// </summary>
    Type messageType;
    object message;

    /// <summary>
    /// Keeps only public instance properties whose type is assignable to IMessageToClient. That
    /// excludes Id, Timestamp (long) and MessageType (Type), leaving just the payload properties.
    /// </summary>
    static MessageToClient() {
      propertiesByType = new Dictionary<Type, PropertyInfo>();

      var properties = typeof(MessageToClient).GetProperties( BindingFlags.Public | BindingFlags.Instance );
      foreach ( var property in properties ) {
        if ( !typeof( IMessageToClient ).IsAssignableFrom( property.PropertyType ) )
          continue;

        propertiesByType.Add( property.PropertyType, property );
      }
    }

    /// <summary>
    /// On first access, walks the map and takes the first property whose current value is non-null.
    /// If more than one payload is set, the one chosen depends on the dictionary's enumeration
    /// order.
    /// </summary>
    public Type MessageType {
      get {
        if ( messageType == null ) {
          foreach ( var propertyKV in propertiesByType ) {
            // Passes an empty index array because payload properties are not indexers. message is
            // overwritten on every iteration, so it ends up null when no payload is found.
            message = propertyKV.Value.GetValue( this, new object[ 0 ] );
            if ( message != null ) {
              messageType = propertyKV.Key;
              break;
            }
          }

          // When no payload is set, logs an error and returns null. Because messageType stays
          // null, the next access scans again.
          if ( messageType == null ) {
            Log.e( "Client message type unknown" );
          }
        }

        // Once found, the cached type is never cleared, so assigning a different payload or
        // calling Read afterwards does not change what MessageType or GetMessage report.
        return messageType;
      }
    }

    /// <summary>
    /// Uses exact Type equality, so a base class or interface as T fails even when the payload
    /// would cast to it. It also throws when no payload is set, because MessageType is then null.
    /// </summary>
    public T GetMessage<T>() where T : TBase, IMessageToClient {
      var type = typeof(T);
      if ( !type.Equals(MessageType) ) {
        throw new Exception( string.Format("Trying to get incorrect message type: {0}, but contained: {1}", type, MessageType ) );
      }

      // The MessageType access in the check above is what fills message, so this cast always reads
      // the payload cached by that lookup.
      return ( T )message;
    }

    private long _id;
    private long _timestamp;
    private PurchaseClientMessage _purchase;
    private ArenaRivalsClientMessage _arenaRivals;
    private CrusadeRivalClientMessage _crusadeRival;
    private ArenaBattleLogClientMessage _arenaBattleLog;
    private MailClientMessage _mail;
    private ArenaRankClientMessage _arenaRank;
    private ArenaSuccessfulDefendClientMessage _arenaSuccessfulDefend;
    private CrusadeRivalsClientMessage _crusadeRivals;
    private UpdateFriendStateMessage _friendState;
    private SocialFriendsClientMessage _socialFriends;
    private SocialFriendsChangedMessage _updateSocialFriends;
    private InvitedPlayerClientMessage _invitedPlayer;

    /// <summary>
    /// Presence flags, one per field. Setters raise them even for null payloads or zero ids, and
    /// nothing here lowers them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool timestamp;
      public bool purchase;
      public bool arenaRivals;
      public bool crusadeRival;
      public bool arenaBattleLog;
      public bool mail;
      public bool arenaRank;
      public bool arenaSuccessfulDefend;
      public bool crusadeRivals;
      public bool friendState;
      public bool socialFriends;
      public bool updateSocialFriends;
      public bool invitedPlayer;
    }

    /// <summary>
    /// Gives this class a logger bound to the Services config; MessageType uses it to report an
    /// unknown payload type.
    /// </summary>
    private class Log : LogModule<LogModuleConfigs.Services>
    {
    }

    /// <summary>
    /// Write emits Id whenever its flag is set, even when the value is 0. The same holds for
    /// Timestamp below.
    /// </summary>
    [SerializeField]
    public long Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        _id = value;
      }
    }

    [SerializeField]
    public long Timestamp
    {
      get
      {
        return _timestamp;
      }
      set
      {
        __isset.timestamp = true;
        _timestamp = value;
      }
    }

    /// <summary>
    /// Payload setters only store the value and raise the flag; they do not touch the MessageType
    /// cache. A null payload keeps its flag raised but is skipped by Write and ToString.
    /// </summary>
    [SerializeField]
    public PurchaseClientMessage Purchase
    {
      get
      {
        return _purchase;
      }
      set
      {
        __isset.purchase = true;
        _purchase = value;
      }
    }

    [SerializeField]
    public ArenaRivalsClientMessage ArenaRivals
    {
      get
      {
        return _arenaRivals;
      }
      set
      {
        __isset.arenaRivals = true;
        _arenaRivals = value;
      }
    }

    [SerializeField]
    public CrusadeRivalClientMessage CrusadeRival
    {
      get
      {
        return _crusadeRival;
      }
      set
      {
        __isset.crusadeRival = true;
        _crusadeRival = value;
      }
    }

    [SerializeField]
    public ArenaBattleLogClientMessage ArenaBattleLog
    {
      get
      {
        return _arenaBattleLog;
      }
      set
      {
        __isset.arenaBattleLog = true;
        _arenaBattleLog = value;
      }
    }

    [SerializeField]
    public MailClientMessage Mail
    {
      get
      {
        return _mail;
      }
      set
      {
        __isset.mail = true;
        _mail = value;
      }
    }

    [SerializeField]
    public ArenaRankClientMessage ArenaRank
    {
      get
      {
        return _arenaRank;
      }
      set
      {
        __isset.arenaRank = true;
        _arenaRank = value;
      }
    }

    [SerializeField]
    public ArenaSuccessfulDefendClientMessage ArenaSuccessfulDefend
    {
      get
      {
        return _arenaSuccessfulDefend;
      }
      set
      {
        __isset.arenaSuccessfulDefend = true;
        _arenaSuccessfulDefend = value;
      }
    }

    [SerializeField]
    public CrusadeRivalsClientMessage CrusadeRivals
    {
      get
      {
        return _crusadeRivals;
      }
      set
      {
        __isset.crusadeRivals = true;
        _crusadeRivals = value;
      }
    }

    [SerializeField]
    public UpdateFriendStateMessage FriendState
    {
      get
      {
        return _friendState;
      }
      set
      {
        __isset.friendState = true;
        _friendState = value;
      }
    }

    [SerializeField]
    public SocialFriendsClientMessage SocialFriends
    {
      get
      {
        return _socialFriends;
      }
      set
      {
        __isset.socialFriends = true;
        _socialFriends = value;
      }
    }

    [SerializeField]
    public SocialFriendsChangedMessage UpdateSocialFriends
    {
      get
      {
        return _updateSocialFriends;
      }
      set
      {
        __isset.updateSocialFriends = true;
        _updateSocialFriends = value;
      }
    }

    [SerializeField]
    public InvitedPlayerClientMessage InvitedPlayer
    {
      get
      {
        return _invitedPlayer;
      }
      set
      {
        __isset.invitedPlayer = true;
        _invitedPlayer = value;
      }
    }

    public MessageToClient Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy( this );
    }

    /// <summary>
    /// Fields 1 and 2 are read as I64. Fields 3 to 14 each get a new payload object, which consumes
    /// its own nested struct up to that struct's Stop marker through its own Read. A mismatched
    /// type or an unknown ID is skipped rather than failing. A field that appears twice replaces
    /// the earlier value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Purchase = new PurchaseClientMessage();
              Purchase.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ArenaRivals = new ArenaRivalsClientMessage();
              ArenaRivals.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              CrusadeRival = new CrusadeRivalClientMessage();
              CrusadeRival.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ArenaBattleLog = new ArenaBattleLogClientMessage();
              ArenaBattleLog.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Mail = new MailClientMessage();
              Mail.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ArenaRank = new ArenaRankClientMessage();
              ArenaRank.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              ArenaSuccessfulDefend = new ArenaSuccessfulDefendClientMessage();
              ArenaSuccessfulDefend.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              CrusadeRivals = new CrusadeRivalsClientMessage();
              CrusadeRivals.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FriendState = new UpdateFriendStateMessage();
              FriendState.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              SocialFriends = new SocialFriendsClientMessage();
              SocialFriends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              UpdateSocialFriends = new SocialFriendsChangedMessage();
              UpdateSocialFriends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              InvitedPlayer = new InvitedPlayerClientMessage();
              InvitedPlayer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Matches each ReadFieldBegin, including skipped fields, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Id and Timestamp are written whenever their flags are set. Payloads also need to be
    /// non-null, and each writes its complete nested struct through its own Write. Fields go out in
    /// ID order using one reused TField.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MessageToClient");
      oprot.WriteStructBegin(struc);
      var field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (Purchase != null && __isset.purchase) {
        field.Name = "purchase";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Purchase.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaRivals != null && __isset.arenaRivals) {
        field.Name = "arenaRivals";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ArenaRivals.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CrusadeRival != null && __isset.crusadeRival) {
        field.Name = "crusadeRival";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        CrusadeRival.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaBattleLog != null && __isset.arenaBattleLog) {
        field.Name = "arenaBattleLog";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ArenaBattleLog.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Mail != null && __isset.mail) {
        field.Name = "mail";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Mail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaRank != null && __isset.arenaRank) {
        field.Name = "arenaRank";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ArenaRank.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ArenaSuccessfulDefend != null && __isset.arenaSuccessfulDefend) {
        field.Name = "arenaSuccessfulDefend";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ArenaSuccessfulDefend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CrusadeRivals != null && __isset.crusadeRivals) {
        field.Name = "crusadeRivals";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        CrusadeRivals.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FriendState != null && __isset.friendState) {
        field.Name = "friendState";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        FriendState.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SocialFriends != null && __isset.socialFriends) {
        field.Name = "socialFriends";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        SocialFriends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpdateSocialFriends != null && __isset.updateSocialFriends) {
        field.Name = "updateSocialFriends";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        UpdateSocialFriends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (InvitedPlayer != null && __isset.invitedPlayer) {
        field.Name = "invitedPlayer";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        InvitedPlayer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Closes the field list; the receiver's Read loop stops on this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares Id, Timestamp and every payload, with Object.Equals delegating to each payload's
    /// own Equals for non-null pairs. Presence flags and the cached message type are not compared.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MessageToClient;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Purchase, other.Purchase)
        && System.Object.Equals(ArenaRivals, other.ArenaRivals)
        && System.Object.Equals(CrusadeRival, other.CrusadeRival)
        && System.Object.Equals(ArenaBattleLog, other.ArenaBattleLog)
        && System.Object.Equals(Mail, other.Mail)
        && System.Object.Equals(ArenaRank, other.ArenaRank)
        && System.Object.Equals(ArenaSuccessfulDefend, other.ArenaSuccessfulDefend)
        && System.Object.Equals(CrusadeRivals, other.CrusadeRivals)
        && System.Object.Equals(FriendState, other.FriendState)
        && System.Object.Equals(SocialFriends, other.SocialFriends)
        && System.Object.Equals(UpdateSocialFriends, other.UpdateSocialFriends)
        && System.Object.Equals(InvitedPlayer, other.InvitedPlayer);
    }

    /// <summary>
    /// Folds each field in ID order as hash * 397 ^ fieldHash, with unchecked allowing wraparound,
    /// and counts unset or null fields as 0. With Id = 1 and Timestamp = 2 set, the first two steps
    /// give 1, then 1 * 397 ^ 2 = 399. The twelve payload steps that follow each multiply by 397
    /// again even when they add nothing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : (Id.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : (Timestamp.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.purchase ? 0 : ((Purchase == null) ? 0 : Purchase.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.arenaRivals ? 0 : ((ArenaRivals == null) ? 0 : ArenaRivals.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.crusadeRival ? 0 : ((CrusadeRival == null) ? 0 : CrusadeRival.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.arenaBattleLog ? 0 : ((ArenaBattleLog == null) ? 0 : ArenaBattleLog.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.mail ? 0 : ((Mail == null) ? 0 : Mail.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.arenaRank ? 0 : ((ArenaRank == null) ? 0 : ArenaRank.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.arenaSuccessfulDefend ? 0 : ((ArenaSuccessfulDefend == null) ? 0 : ArenaSuccessfulDefend.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.crusadeRivals ? 0 : ((CrusadeRivals == null) ? 0 : CrusadeRivals.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.friendState ? 0 : ((FriendState == null) ? 0 : FriendState.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.socialFriends ? 0 : ((SocialFriends == null) ? 0 : SocialFriends.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.updateSocialFriends ? 0 : ((UpdateSocialFriends == null) ? 0 : UpdateSocialFriends.GetHashCode()));
        hashcode = (hashcode * 397) ^ (!__isset.invitedPlayer ? 0 : ((InvitedPlayer == null) ? 0 : InvitedPlayer.GetHashCode()));
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only set fields, in ID order, separated by commas. Payloads are shown through their
    /// own ToString, and with nothing set the result is "MessageToClient()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MessageToClient(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (Purchase != null && __isset.purchase) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Purchase: ");
        __sb.Append(Purchase== null ? "<null>" : Purchase.ToString());
      }
      if (ArenaRivals != null && __isset.arenaRivals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaRivals: ");
        __sb.Append(ArenaRivals== null ? "<null>" : ArenaRivals.ToString());
      }
      if (CrusadeRival != null && __isset.crusadeRival) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrusadeRival: ");
        __sb.Append(CrusadeRival== null ? "<null>" : CrusadeRival.ToString());
      }
      if (ArenaBattleLog != null && __isset.arenaBattleLog) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaBattleLog: ");
        __sb.Append(ArenaBattleLog== null ? "<null>" : ArenaBattleLog.ToString());
      }
      if (Mail != null && __isset.mail) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mail: ");
        __sb.Append(Mail== null ? "<null>" : Mail.ToString());
      }
      if (ArenaRank != null && __isset.arenaRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaRank: ");
        __sb.Append(ArenaRank== null ? "<null>" : ArenaRank.ToString());
      }
      if (ArenaSuccessfulDefend != null && __isset.arenaSuccessfulDefend) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ArenaSuccessfulDefend: ");
        __sb.Append(ArenaSuccessfulDefend== null ? "<null>" : ArenaSuccessfulDefend.ToString());
      }
      if (CrusadeRivals != null && __isset.crusadeRivals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrusadeRivals: ");
        __sb.Append(CrusadeRivals== null ? "<null>" : CrusadeRivals.ToString());
      }
      if (FriendState != null && __isset.friendState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FriendState: ");
        __sb.Append(FriendState== null ? "<null>" : FriendState.ToString());
      }
      if (SocialFriends != null && __isset.socialFriends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialFriends: ");
        __sb.Append(SocialFriends== null ? "<null>" : SocialFriends.ToString());
      }
      if (UpdateSocialFriends != null && __isset.updateSocialFriends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpdateSocialFriends: ");
        __sb.Append(UpdateSocialFriends== null ? "<null>" : UpdateSocialFriends.ToString());
      }
      if (InvitedPlayer != null && __isset.invitedPlayer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InvitedPlayer: ");
        __sb.Append(InvitedPlayer== null ? "<null>" : InvitedPlayer.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
