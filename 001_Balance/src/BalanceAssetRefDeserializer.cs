/*
 * FullSerializer calls CanProcess to route AssetRef and its subclasses here; TryDeserialize fills
 * an instance made by CreateInstance and records it in assetRefs, which GetAllAssetRefs copies
 * out. The list lives as long as the converter and nothing here clears it, so it gathers
 * references from every read done with this converter.
 */
using System;
using System.Collections.Generic;
using Balance;
using FullSerializer;

/// <summary>
/// Reads and writes asset references as {"assetBundleName", "assetPath", "subAsset"}; {} or
/// missing keys make a blank reference. Every reference read is kept, so a loader can list all
/// assets a balance names.
/// </summary>
public class BalanceAssetRefDeserializer : fsConverter {
    private readonly List<AssetRef> assetRefs = new List<AssetRef>();

    public override bool CanProcess(Type type) {
        return typeof(AssetRef).IsAssignableFrom(type);
    }

    public override bool RequestCycleSupport(Type storageType) {
        return false;
    }

    public override object CreateInstance(fsData data, Type storageType) {
        // Uses storageType, so a subclass of AssetRef is created as that subclass; it needs a
        // public parameterless constructor.
        return Activator.CreateInstance(storageType);
    }

    public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
        var assetRef = (AssetRef)instance;
        serialized = fsData.CreateDictionary();
        // Null or empty fields are left out, so a blank reference writes as {}, which reads back
        // with all three fields null.
        if (!string.IsNullOrEmpty(assetRef.assetBundleName)) {
            serialized.AsDictionary["assetBundleName"] = new fsData(assetRef.assetBundleName);
        }
        if (!string.IsNullOrEmpty(assetRef.assetPath)) {
            serialized.AsDictionary["assetPath"] = new fsData(assetRef.assetPath);
        }
        if (!string.IsNullOrEmpty(assetRef.subAsset)) {
            serialized.AsDictionary["subAsset"] = new fsData(assetRef.subAsset);
        }
        return fsResult.Success;
    }

    public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
        // Anything but a JSON object fails without touching the instance or the list.
        fsResult result = CheckType(data, fsDataType.Object);
        if (result.Failed) {
            return result;
        }
        var assetRef = (AssetRef)instance;
        assetRef.assetBundleName = GetString(data, "assetBundleName");
        assetRef.assetPath = GetString(data, "assetPath");
        assetRef.subAsset = GetString(data, "subAsset");
        assetRefs.Add(assetRef);
        return fsResult.Success;
    }

    private static string GetString(fsData data, string key) {
        fsData value;
        // A key present with a non-string value also gives null.
        return data.AsDictionary.TryGetValue(key, out value) && value.IsString ? value.AsString : null;
    }

    public List<AssetRef> GetAllAssetRefs() {
        return new List<AssetRef>(assetRefs);
    }
}
