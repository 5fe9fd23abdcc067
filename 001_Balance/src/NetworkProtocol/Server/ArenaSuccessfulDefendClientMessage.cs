/*
 * Carries one PublicPlayerInfo to the client as Thrift field 1, a nested struct. The setter raises
 * __isset.playerInfo, but Write, ToString and GetHashCode also require a non-null value, so a null
 * assignment is flagged yet never sent. Read builds a new PublicPlayerInfo and lets it decode
 * itself from the same protocol.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
  [Serializable]
  public partial class ArenaSuccessfulDefendClientMessage : TAbstractBase, TBase, IMessageToClient
  {
    private PublicPlayerInfo _playerInfo;

    [UnityEngine.SerializeField]
    public PublicPlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      set { __isset.playerInfo = true; _playerInfo = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
    }

    public ArenaSuccessfulDefendClientMessage() {
    }

    public ArenaSuccessfulDefendClientMessage Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ArenaSuccessfulDefendClientMessage>(this);
    }

    /// <summary>
    /// Only field 1 of struct type is taken and everything else is skipped. Input that lacks it
    /// therefore leaves a fresh instance with PlayerInfo null and unflagged.
    /// </summary>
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
              PlayerInfo = new PublicPlayerInfo();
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
      TStruct struc = new TStruct("ArenaSuccessfulDefendClientMessage");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed: the flag says the field was assigned, and the null test keeps
      // PlayerInfo.Write from being called on a null reference.
      if (PlayerInfo != null && __isset.playerInfo) {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Delegates to Object.Equals, so two messages with null PlayerInfo are equal; otherwise
    /// PublicPlayerInfo's own Equals decides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ArenaSuccessfulDefendClientMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(PlayerInfo, other.PlayerInfo);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo && PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ArenaSuccessfulDefendClientMessage(");
      bool __first = true;
      if (PlayerInfo != null && __isset.playerInfo) { __sb.Append(__first ? "" : ", ").Append("PlayerInfo: "); __sb.Append(PlayerInfo); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
