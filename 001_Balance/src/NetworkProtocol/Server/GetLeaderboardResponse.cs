/*
 * Holds a leaderboard reply as a Thrift struct with two optional fields: a list of MessageToClient
 * as field 1 and a Leaderboards.Leaderboard as field 2. Each property setter raises the matching
 * flag in __isset. Write, GetHashCode and ToString use a field only when its flag is raised and
 * its value is non-null. Read fills the struct through those same setters, so every decoded field
 * ends up flagged. Fields with unknown ids or unexpected wire types are skipped, so they do not
 * fail the read.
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
  public partial class GetLeaderboardResponse : TAbstractBase, TBase
  {
    private List<MessageToClient> _newClientMessages;
    private Leaderboards.Leaderboard _leaderboard;

    [UnityEngine.SerializeField]
    public List<MessageToClient> NewClientMessages
    {
      get { return _newClientMessages; }
      set { __isset.newClientMessages = true; _newClientMessages = value; }
    }

    [UnityEngine.SerializeField]
    public Leaderboards.Leaderboard Leaderboard
    {
      get { return _leaderboard; }
      set { __isset.leaderboard = true; _leaderboard = value; }
    }


    /// <summary>
    /// These flags are kept out of .NET serialization. The shown code raises them only through the
    /// property setters and never clears them.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool newClientMessages;
      public bool leaderboard;
    }

    public GetLeaderboardResponse() {
    }

    public GetLeaderboardResponse Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<GetLeaderboardResponse>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // The loop ends only on a Stop field. Every other field is either decoded into a property or
      // consumed by TProtocolUtil.Skip, so the stream stays aligned for the next field.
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
                // A fresh list is assigned on each occurrence, so if field 1 arrives twice, the
                // second list replaces the first rather than extending it.
                NewClientMessages = new List<MessageToClient>();
                TList _list57 = iprot.ReadListBegin();
                for( int _i57 = 0; _i57 < _list57.Count; ++_i57)
                {
                  MessageToClient _elem57;
                  _elem57 = new MessageToClient();
                  _elem57.Read(iprot);
                  NewClientMessages.Add(_elem57);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Leaderboard = new Leaderboards.Leaderboard();
              Leaderboard.Read(iprot);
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
      TStruct struc = new TStruct("GetLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A field needs both a raised flag and a non-null value to be written. For example,
      // assigning NewClientMessages = null raises the flag, but nothing is sent for field 1.
      if (NewClientMessages != null && __isset.newClientMessages) {
        field.Name = "newClientMessages";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NewClientMessages.Count));
          foreach (MessageToClient _iter58 in NewClientMessages)
          {
            _iter58.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Leaderboard != null && __isset.leaderboard) {
        field.Name = "leaderboard";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Leaderboard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reading loop in Read on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared element-wise through TCollections.Equals and the leaderboard through
      // Object.Equals, so two null leaderboards count as equal.
      return TCollections.Equals(NewClientMessages, other.NewClientMessages)
        && System.Object.Equals(Leaderboard, other.Leaderboard);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Overflow wraps silently inside unchecked. With only the list set and hashing to h, the
        // first line gives h and the second gives h*397; with neither field set, the result stays
        // 0.
        hashcode = (hashcode * 397) ^ ((__isset.newClientMessages && NewClientMessages != null) ? TCollections.GetHashCode(NewClientMessages) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.leaderboard && Leaderboard != null) ? Leaderboard.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("GetLeaderboardResponse(");
      bool __first = true;
      // __first suppresses the separator before the first printed field, giving
      // "GetLeaderboardResponse(NewClientMessages: ..., Leaderboard: ...)" when both are set and
      // "GetLeaderboardResponse()" when neither is.
      if (NewClientMessages != null && __isset.newClientMessages) { __sb.Append(__first ? "" : ", ").Append("NewClientMessages: "); TCollections.ToStringAppend(NewClientMessages, __sb); __first = false; }
      if (Leaderboard != null && __isset.leaderboard) { __sb.Append(__first ? "" : ", ").Append("Leaderboard: "); __sb.Append(Leaderboard); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
