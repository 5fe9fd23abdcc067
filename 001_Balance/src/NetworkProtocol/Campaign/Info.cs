/*
 * Holds a player's campaign progress (reached levels, current stage, last battle squad, a changed
 * flag) and moves it through a Thrift protocol. Each property setter also raises a matching flag
 * in __isset. Write emits only flagged fields, and list fields only when non-null. Read assigns
 * through the same setters, so every field it decodes becomes flagged for the next Write. Field
 * IDs 1 to 4 must stay the same in Read and Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Campaign
{
  [Serializable]
  public partial class Info : TAbstractBase, TBase
  {
    private List<StageLevel> _levels;
    private int _currentStage;
    private List<int> _lastBattleSquad;
    private bool _changed;

    [UnityEngine.SerializeField]
    public List<StageLevel> Levels
    {
      get { return _levels; }
      set { __isset.levels = true; _levels = value; }
    }

    [UnityEngine.SerializeField]
    public int CurrentStage
    {
      get { return _currentStage; }
      set { __isset.currentStage = true; _currentStage = value; }
    }

    [UnityEngine.SerializeField]
    public List<int> LastBattleSquad
    {
      get { return _lastBattleSquad; }
      set { __isset.lastBattleSquad = true; _lastBattleSquad = value; }
    }

    [UnityEngine.SerializeField]
    public bool Changed
    {
      get { return _changed; }
      set { __isset.changed = true; _changed = value; }
    }


    /// <summary>
    /// Records which fields were assigned, so a never-set field is left out of Write, ToString and
    /// the hash. The NonSerialized attribute keeps it out of serialization of the object itself.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool levels;
      public bool currentStage;
      public bool lastBattleSquad;
      public bool changed;
    }

    public Info() {
    }

    public Info Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<Info>(this);
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker. An unknown ID, or a known ID with an unexpected wire
      // type, is skipped rather than failing, so a sender with extra or changed fields can still
      // be read.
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
                // A fresh list replaces any levels already held, so the decoded list is not merged
                // with earlier content.
                Levels = new List<StageLevel>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list21.Count; ++_i21)
                {
                  StageLevel _elem21;
                  _elem21 = new StageLevel();
                  _elem21.Read(iprot);
                  Levels.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentStage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                LastBattleSquad = new List<int>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list22.Count; ++_i22)
                {
                  int _elem22;
                  _elem22 = iprot.ReadI32();
                  LastBattleSquad.Add(_elem22);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Changed = iprot.ReadBool();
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
      TStruct struc = new TStruct("Info");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; name, type and ID are overwritten before
      // each WriteFieldBegin.
      TField field = new TField();
      if (Levels != null && __isset.levels) {
        field.Name = "levels";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Levels.Count));
          foreach (StageLevel _iter23 in Levels)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Value fields have no null case, so the flag alone decides; a flagged CurrentStage of 0 is
      // still written.
      if (__isset.currentStage) {
        field.Name = "currentStage";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentStage);
        oprot.WriteFieldEnd();
      }
      if (LastBattleSquad != null && __isset.lastBattleSquad) {
        field.Name = "lastBattleSquad";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, LastBattleSquad.Count));
          foreach (int _iter24 in LastBattleSquad)
          {
            oprot.WriteI32(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.changed) {
        field.Name = "changed";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Changed);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct; Read's loop depends on it to exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Info;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the four values only, without looking at the __isset flags.
      return TCollections.Equals(Levels, other.Levels)
        && System.Object.Equals(CurrentStage, other.CurrentStage)
        && TCollections.Equals(LastBattleSquad, other.LastBattleSquad)
        && System.Object.Equals(Changed, other.Changed);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Each step multiplies the running value by 397 and XORs in the next field's hash, or 0 when
      // that field is unset; unchecked lets the product wrap instead of throwing. With only
      // CurrentStage set to 3: 0, then 0 ^ 3 = 3, then 3 * 397 = 1191, then 1191 * 397 = 472827.
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.levels && Levels != null) ? TCollections.GetHashCode(Levels) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentStage) ? CurrentStage.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.lastBattleSquad && LastBattleSquad != null) ? TCollections.GetHashCode(LastBattleSquad) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.changed) ? Changed.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Info(");
      // Suppresses the ", " separator before the first field printed, since any field may be
      // missing.
      bool __first = true;
      if (Levels != null && __isset.levels) { __sb.Append(__first ? "" : ", ").Append("Levels: "); TCollections.ToStringAppend(Levels, __sb); __first = false; }
      if (__isset.currentStage) { __sb.Append(__first ? "" : ", ").Append("CurrentStage: "); __sb.Append(CurrentStage); __first = false; }
      if (LastBattleSquad != null && __isset.lastBattleSquad) { __sb.Append(__first ? "" : ", ").Append("LastBattleSquad: "); TCollections.ToStringAppend(LastBattleSquad, __sb); __first = false; }
      if (__isset.changed) { __sb.Append(__first ? "" : ", ").Append("Changed: "); __sb.Append(Changed); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
