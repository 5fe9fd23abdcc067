/*
 * Maps Unity objects to integer storage ids and back, so references can be stored as numbers.
 */
using System;
using UnityEngine;

namespace FullInspector {
    /// <summary>
    /// Ugly hack...
    /// </summary>
    public interface ISerializationOperator {
        int StoreObjectReference(UnityEngine.Object obj);
        UnityEngine.Object RetrieveObjectReference(int storageId);
    }
}
