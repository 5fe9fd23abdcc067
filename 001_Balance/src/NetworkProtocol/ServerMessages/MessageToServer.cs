using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Unity;
using Thrift.Unity.Transport;
using Thrift.Transport;

namespace NetworkProtocol.ServerMessages
{
#if !SILVERLIGHT
  [Serializable]
#endif
  public class MessageToServer : TAbstractBase, TBase
  {
    private RemoveClientMessageServerMessage _removeClientMessage;
    private PerformedArenaBattleServerMessage _performedArenaBattle;
    private UpdateArenaDeckServerMessage _updateArenaDeck;
    private UpdateProfileDeckServerMessage _updateProfileDeck;
    private StatisticsServerMessage _statisticsEvent;
    private SocialInfoChangedServerMessage _socialInfoChanged;

    [NonSerialized]
    public Isset __isset;
#if !SILVERLIGHT
    [Serializable]
#endif
    public struct Isset {
      public bool removeClientMessage;
      public bool performedArenaBattle;
      public bool updateArenaDeck;
      public bool updateProfileDeck;
      public bool statisticsEvent;
      public bool socialInfoChanged;
    }

    public MessageToServer()
    {
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public RemoveClientMessageServerMessage RemoveClientMessage
    {
      get
      {
        return _removeClientMessage;
      }
      set
      {
        __isset.removeClientMessage = true;
        this._removeClientMessage = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public PerformedArenaBattleServerMessage PerformedArenaBattle
    {
      get
      {
        return _performedArenaBattle;
      }
      set
      {
        __isset.performedArenaBattle = true;
        this._performedArenaBattle = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public UpdateArenaDeckServerMessage UpdateArenaDeck
    {
      get
      {
        return _updateArenaDeck;
      }
      set
      {
        __isset.updateArenaDeck = true;
        this._updateArenaDeck = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public UpdateProfileDeckServerMessage UpdateProfileDeck
    {
      get
      {
        return _updateProfileDeck;
      }
      set
      {
        __isset.updateProfileDeck = true;
        this._updateProfileDeck = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public StatisticsServerMessage StatisticsEvent
    {
      get
      {
        return _statisticsEvent;
      }
      set
      {
        __isset.statisticsEvent = true;
        this._statisticsEvent = value;
      }
    }

    #if UNITY_5
    [UnityEngine.SerializeField]
    #endif
    public SocialInfoChangedServerMessage SocialInfoChanged
    {
      get
      {
        return _socialInfoChanged;
      }
      set
      {
        __isset.socialInfoChanged = true;
        this._socialInfoChanged = value;
      }
    }


    public MessageToServer Copy()
    {
      return TSerializer.Copy(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              RemoveClientMessage = new RemoveClientMessageServerMessage();
              RemoveClientMessage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              PerformedArenaBattle = new PerformedArenaBattleServerMessage();
              PerformedArenaBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              UpdateArenaDeck = new UpdateArenaDeckServerMessage();
              UpdateArenaDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              UpdateProfileDeck = new UpdateProfileDeckServerMessage();
              UpdateProfileDeck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              StatisticsEvent = new StatisticsServerMessage();
              StatisticsEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              SocialInfoChanged = new SocialInfoChangedServerMessage();
              SocialInfoChanged.Read(iprot);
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
      TStruct struc = new TStruct("MessageToServer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RemoveClientMessage != null && __isset.removeClientMessage) {
        field.Name = "removeClientMessage";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        RemoveClientMessage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PerformedArenaBattle != null && __isset.performedArenaBattle) {
        field.Name = "performedArenaBattle";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PerformedArenaBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpdateArenaDeck != null && __isset.updateArenaDeck) {
        field.Name = "updateArenaDeck";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        UpdateArenaDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpdateProfileDeck != null && __isset.updateProfileDeck) {
        field.Name = "updateProfileDeck";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        UpdateProfileDeck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StatisticsEvent != null && __isset.statisticsEvent) {
        field.Name = "statisticsEvent";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        StatisticsEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SocialInfoChanged != null && __isset.socialInfoChanged) {
        field.Name = "socialInfoChanged";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        SocialInfoChanged.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MessageToServer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(RemoveClientMessage, other.RemoveClientMessage)
        && System.Object.Equals(PerformedArenaBattle, other.PerformedArenaBattle)
        && System.Object.Equals(UpdateArenaDeck, other.UpdateArenaDeck)
        && System.Object.Equals(UpdateProfileDeck, other.UpdateProfileDeck)
        && System.Object.Equals(StatisticsEvent, other.StatisticsEvent)
        && System.Object.Equals(SocialInfoChanged, other.SocialInfoChanged);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.removeClientMessage ? 0 : ((RemoveClientMessage != null) ? RemoveClientMessage.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.performedArenaBattle ? 0 : ((PerformedArenaBattle != null) ? PerformedArenaBattle.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.updateArenaDeck ? 0 : ((UpdateArenaDeck != null) ? UpdateArenaDeck.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.updateProfileDeck ? 0 : ((UpdateProfileDeck != null) ? UpdateProfileDeck.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.statisticsEvent ? 0 : ((StatisticsEvent != null) ? StatisticsEvent.GetHashCode() : 0));
        hashcode = (hashcode * 397) ^ (!__isset.socialInfoChanged ? 0 : ((SocialInfoChanged != null) ? SocialInfoChanged.GetHashCode() : 0));
      }      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("MessageToServer(");
      bool __first = true;
      if (RemoveClientMessage != null && __isset.removeClientMessage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemoveClientMessage: ");
        __sb.Append(RemoveClientMessage== null ? "<null>" : RemoveClientMessage.ToString());
      }
      if (PerformedArenaBattle != null && __isset.performedArenaBattle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PerformedArenaBattle: ");
        __sb.Append(PerformedArenaBattle== null ? "<null>" : PerformedArenaBattle.ToString());
      }
      if (UpdateArenaDeck != null && __isset.updateArenaDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpdateArenaDeck: ");
        __sb.Append(UpdateArenaDeck== null ? "<null>" : UpdateArenaDeck.ToString());
      }
      if (UpdateProfileDeck != null && __isset.updateProfileDeck) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpdateProfileDeck: ");
        __sb.Append(UpdateProfileDeck== null ? "<null>" : UpdateProfileDeck.ToString());
      }
      if (StatisticsEvent != null && __isset.statisticsEvent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatisticsEvent: ");
        __sb.Append(StatisticsEvent== null ? "<null>" : StatisticsEvent.ToString());
      }
      if (SocialInfoChanged != null && __isset.socialInfoChanged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialInfoChanged: ");
        __sb.Append(SocialInfoChanged== null ? "<null>" : SocialInfoChanged.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    public static implicit operator MessageToServer(RemoveClientMessageServerMessage msg)
    {
      MessageToServer ret = new MessageToServer();
      ret.RemoveClientMessage = msg;
      return ret;
    }
    public static implicit operator MessageToServer(UpdateProfileDeckServerMessage msg)
    {
      MessageToServer ret = new MessageToServer();
      ret.UpdateProfileDeck = msg;
      return ret;
    }
    public static implicit operator MessageToServer( PerformedArenaBattleServerMessage msg )
    {
      MessageToServer ret = new MessageToServer();
      ret.PerformedArenaBattle = msg;
      return ret;
    }
    public static implicit operator MessageToServer( UpdateArenaDeckServerMessage msg )
    {
      MessageToServer ret = new MessageToServer();
      ret.UpdateArenaDeck = msg;
      return ret;
    }
      
    public static implicit operator MessageToServer( StatisticsServerMessage msg )
    {
      MessageToServer ret = new MessageToServer();
      ret.StatisticsEvent = msg;
      return ret;
    }

    public static implicit operator MessageToServer( SocialInfoChangedServerMessage msg )
    {
      MessageToServer ret = new MessageToServer();
      ret.SocialInfoChanged = msg;
      return ret;
    }
  }
}
