/*
 * Holds a manually fought battle's outcome as a BattleResult struct (field 1) and its input events
 * as one string (field 2), and moves both across a Thrift protocol. The string is the compressed
 * JSON that the inputBattleEvents property of this partial class writes, and that the property
 * parses lazily when read. Setters flag fields in __isset. Write emits only flagged, non-null
 * fields, and Read rebuilds them through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol.Battle
{
  [Serializable]
  public partial class ManualBattle : TAbstractBase, TBase
  {
    private BattleResult _result;
    private string _inputEvents;

    [UnityEngine.SerializeField]
    public BattleResult Result
    {
      get { return _result; }
      set { __isset.result = true; _result = value; }
    }

    [UnityEngine.SerializeField]
    public string InputEvents
    {
      get { return _inputEvents; }
      set { __isset.inputEvents = true; _inputEvents = value; }
    }


    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool result;
      public bool inputEvents;
    }

    public ManualBattle() {
    }

    public ManualBattle Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<ManualBattle>(this);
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
              // A new BattleResult is created and filled from the nested struct, so a second field
              // 1 in the same message replaces the first.
              Result = new BattleResult();
              Result.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              InputEvents = iprot.ReadString();
            } else { 
              // If field 2 arrives with a wire type other than string, it is skipped and
              // InputEvents stays as it was.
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
      TStruct struc = new TStruct("ManualBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The nested struct is written in place between the field begin and end markers, and it
      // carries its own stop marker.
      if (Result != null && __isset.result) {
        field.Name = "result";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Result.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (InputEvents != null && __isset.inputEvents) {
        field.Name = "inputEvents";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InputEvents);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ManualBattle;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Result is compared with its own Equals and InputEvents as strings by value; the flags are
      // ignored.
      return System.Object.Equals(Result, other.Result)
        && System.Object.Equals(InputEvents, other.InputEvents);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // For example, with neither field flagged, both steps XOR in 0 and the hash is 0.
        hashcode = (hashcode * 397) ^ ((__isset.result && Result != null) ? Result.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.inputEvents && InputEvents != null) ? InputEvents.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ManualBattle(");
      bool __first = true;
      // Result is appended through its ToString, so its text nests inside these parentheses.
      if (Result != null && __isset.result) { __sb.Append(__first ? "" : ", ").Append("Result: "); __sb.Append(Result); __first = false; }
      if (InputEvents != null && __isset.inputEvents) { __sb.Append(__first ? "" : ", ").Append("InputEvents: "); __sb.Append(InputEvents); __first = false; }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
