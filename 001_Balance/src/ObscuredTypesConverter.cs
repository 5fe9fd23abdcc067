/*
 * Lets FullSerializer read and write the four obscured types as plain JSON values. CanProcess
 * matches exact types from the set. Each direction then branches on storageType and casts through
 * the obscured type's conversion to or from its primitive. Any other storageType fails with an
 * fsResult, giving a null value.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FullSerializer;

/// <summary>
/// Convets <see cref="CodeStage.AntiCheat.ObscuredTypes"/> to primitives and vice versa
/// </summary>
public class ObscuredTypesConverter : fsConverter {
    private static HashSet<Type> processedTypes = new HashSet<Type> {
        typeof(ObscuredBool), typeof(ObscuredFloat), typeof(ObscuredInt), typeof(ObscuredString)
    };

    public override bool CanProcess(Type type) {
        return processedTypes.Contains(type);
    }

    /// <summary>
    /// Writes the plain value, so a serialized balance holds ordinary bools, numbers and strings.
    /// </summary>
    public override fsResult TrySerialize(object instance, out fsData serialized, Type storageType) {
        if (storageType == typeof (ObscuredBool)) {
            serialized = new fsData((bool) (ObscuredBool) instance);
        } else if (storageType == typeof (ObscuredFloat)) {
            serialized = new fsData((float) (ObscuredFloat) instance);
        } else if (storageType == typeof (ObscuredInt)) {
            serialized = new fsData((int) (ObscuredInt) instance);
        } else if (storageType == typeof (ObscuredString)) {
            serialized = new fsData((string) (ObscuredString) instance);
        } else {
            serialized = fsData.Null;
            return fsResult.Fail("Can't serialize obscured type: " + storageType);
        }

        return fsResult.Success;
    }

    /// <summary>
    /// Numbers arrive as double or Int64 and are narrowed. A float loses precision beyond single
    /// precision, and an int above int.MaxValue wraps in the default unchecked context; 4294967297
    /// becomes 1.
    /// </summary>
    public override fsResult TryDeserialize(fsData data, ref object instance, Type storageType) {
        if (storageType == typeof (ObscuredBool)) {
            instance = (ObscuredBool) data.AsBool;
        } else if (storageType == typeof (ObscuredFloat)) {
            instance = (ObscuredFloat) (float) data.AsDouble;
        } else if (storageType == typeof (ObscuredInt)) {
            instance = (ObscuredInt) (int) data.AsInt64;
        } else if (storageType == typeof (ObscuredString)) {
            instance = (ObscuredString) data.AsString;
        } else {
            instance = null;
            return fsResult.Fail("Can't deserialize obscured type: " + storageType);
        }

        return fsResult.Success;
    }
}
