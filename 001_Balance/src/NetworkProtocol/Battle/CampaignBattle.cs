using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Battle
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class CampaignBattle : TAbstractBase, TBase
  {
    private List<int> _playerSquad;
    private NetworkProtocol.Campaign.LevelBalanceRef _levelDetail;
    private bool _autoBattle;
    private bool _firstTime;

    [NonSerialized]
    public Isset __isset;

    public CampaignBattle() {
    }

    [UnityEngine.SerializeField]
    public List<int> PlayerSquad
    {
      get
      {
        return _playerSquad;
      }
      set
      {
        __isset.playerSquad = true;
        this._playerSquad = value;
      }
    }

    [UnityEngine.SerializeField]
    public NetworkProtocol.Campaign.LevelBalanceRef LevelDetail
    {
      get
      {
        return _levelDetail;
      }
      set
      {
        __isset.levelDetail = true;
        this._levelDetail = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool AutoBattle
    {
      get
      {
        return _autoBattle;
      }
      set
      {
        __isset.autoBattle = true;
        this._autoBattle = value;
      }
    }

    [UnityEngine.SerializeField]
    public bool FirstTime
    {
      get
      {
        return _firstTime;
      }
      set
      {
        __isset.firstTime = true;
        this._firstTime = value;
      }
    }

    public CampaignBattle Copy() {
      return Thrift.Unity.Transport.TSerializer.Copy<CampaignBattle>(this);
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
            if (field.Type == TType.List) {
              {
                PlayerSquad = new List<int>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  int _elem2;
                  _elem2 = iprot.ReadI32();
                  PlayerSquad.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              LevelDetail = new NetworkProtocol.Campaign.LevelBalanceRef();
              LevelDetail.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              AutoBattle = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              FirstTime = iprot.ReadBool();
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
      TStruct struc = new TStruct("CampaignBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerSquad != null && __isset.playerSquad) {
        field.Name = "playerSquad";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, PlayerSquad.Count));
          foreach (int _iter3 in PlayerSquad)
          {
            oprot.WriteI32(_iter3);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LevelDetail != null && __isset.levelDetail) {
        field.Name = "levelDetail";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        LevelDetail.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.autoBattle) {
        field.Name = "autoBattle";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AutoBattle);
        oprot.WriteFieldEnd();
      }
      if (__isset.firstTime) {
        field.Name = "firstTime";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(FirstTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals (object that) {
      CampaignBattle other = that as CampaignBattle;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return 
        TCollections.Equals(PlayerSquad, other.PlayerSquad) &&
        System.Object.Equals(LevelDetail, other.LevelDetail) &&
        System.Object.Equals(AutoBattle, other.AutoBattle) &&
        System.Object.Equals(FirstTime, other.FirstTime);
    }

    public override int GetHashCode() {
      int ret = 0;
      unchecked {
        ret = (ret * 397) ^ (__isset.playerSquad ? TCollections.GetHashCode(PlayerSquad) : 0);
        ret = (ret * 397) ^ (__isset.levelDetail ? (LevelDetail != null ? LevelDetail.GetHashCode() : 0) : 0);
        ret = (ret * 397) ^ (__isset.autoBattle ? AutoBattle.GetHashCode() : 0);
        ret = (ret * 397) ^ (__isset.firstTime ? FirstTime.GetHashCode() : 0);
      }
      return ret;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CampaignBattle(");
      bool __first = true;
      if (PlayerSquad != null && __isset.playerSquad) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerSquad: ");
        TCollections.ToStringAppend(PlayerSquad, __sb);
      }
      if (LevelDetail != null && __isset.levelDetail) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LevelDetail: ");
        __sb.Append(LevelDetail== null ? "<null>" : LevelDetail.ToString());
      }
      if (__isset.autoBattle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AutoBattle: ");
        __sb.Append(AutoBattle);
      }
      if (__isset.firstTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FirstTime: ");
        __sb.Append(FirstTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool playerSquad;
      public bool levelDetail;
      public bool autoBattle;
      public bool firstTime;
    }

  }

}
