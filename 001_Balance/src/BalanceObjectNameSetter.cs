/*
 * Serializer hook for every BalanceObject type that keeps each object's name and uniqueId in the
 * "!name" and "!id" keys. Entries containing "$ref" are reference placeholders, so they are
 * skipped in both directions.
 */
using System;
using Balance;
using FullSerializer;

public class BalanceObjectNameSetter : fsObjectProcessor {
    private const string kNameKey = "!name";
    private const string kIdKey = "!id";

    public override bool CanProcess(Type type) {
        return typeof(BalanceObject).IsAssignableFrom(type);
    }

    public override void OnAfterSerialize(Type storageType, object instance, ref fsData data) {
        if (instance == null || data == null || !data.IsDictionary) {
            return;
        }
        
        if (!data.AsDictionary.ContainsKey("$ref")) {
            data.AsDictionary.Add(kNameKey, new fsData(((BalanceObject)instance).name));
            data.AsDictionary.Add(kIdKey, new fsData(((BalanceObject)instance).uniqueId));
        }
    }

    public override void OnBeforeDeserializeAfterInstanceCreation(Type storageType, object instance, ref fsData data) {
        if (instance == null || data == null || !data.IsDictionary) {
            return;
        }
        
        // A missing "!name" or "!id" key throws from the indexer. The id is stored as a 64-bit
        // value and cast down to int.
        if (!data.AsDictionary.ContainsKey("$ref")) {
            ((BalanceObject)instance).name = data.AsDictionary[kNameKey].AsString;
            ((BalanceObject)instance).uniqueId = (int)data.AsDictionary[kIdKey].AsInt64;
        }
    }
}
