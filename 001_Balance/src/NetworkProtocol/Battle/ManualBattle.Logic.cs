using System;
using FullSerializer;

namespace NetworkProtocol.Battle
{
  /// <summary>
  /// A battle the player fought by hand: its result and the player's inputs by tick, so the
  /// server can replay it and check the result. The inputs travel as FullSerializer JSON in
  /// InputEvents, each event with its type, since they are battle events of any kind.
  /// </summary>
  public partial class ManualBattle
  {
    [NonSerialized]
    private InputSimEvents<BattleEvent> _inputBattleEvents;

    public InputSimEvents<BattleEvent> inputBattleEvents
    {
      get
      {
        if (_inputBattleEvents == null && InputEvents != null)
        {
          fsData data;
          object events = null;
          var result = fsJsonParser.Parse(InputEvents, out data);
          if (result.Succeeded)
            result = Serializer.TryDeserialize(data, typeof(InputSimEvents<BattleEvent>), ref events);
          if (result.Failed)
            throw new Exception("Can't read battle input events: " + result.FormattedMessages);
          _inputBattleEvents = (InputSimEvents<BattleEvent>)events;
        }
        return _inputBattleEvents;
      }
      set
      {
        _inputBattleEvents = value;
        fsData data;
        var result = Serializer.TrySerialize(typeof(InputSimEvents<BattleEvent>), value, out data);
        if (result.Failed)
          throw new Exception("Can't write battle input events: " + result.FormattedMessages);
        InputEvents = fsJsonPrinter.CompressedJson(data);
      }
    }

    private static fsSerializer serializer;

    private static fsSerializer Serializer
    {
      get
      {
        if (serializer == null)
        {
          serializer = new fsSerializer();
          serializer.AddConverter(new IdConverter());
        }
        return serializer;
      }
    }

    /// <summary>
    /// Card and skill ids are written as their numbers.
    /// </summary>
    private class IdConverter : fsConverter
    {
      public override bool CanProcess(Type type) { return type == typeof(CardId) || type == typeof(SkillId); }
      public override bool RequestCycleSupport(Type storageType) { return false; }
      public override bool RequestInheritanceSupport(Type storageType) { return false; }

      public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType)
      {
        serialized = new fsData(instance is CardId ? (int)(CardId)instance : (int)(SkillId)instance);
        return fsResult.Success;
      }

      public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType)
      {
        var value = (int)data.AsInt64;
        instance = storageType == typeof(CardId) ? (object)(CardId)value : (SkillId)value;
        return fsResult.Success;
      }
    }
  }
}
