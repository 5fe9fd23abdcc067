using System.Collections.Generic;

namespace FullInspector {
    /// <summary>
    /// Defines an object that contains serialized data.
    /// 
    /// Storing serialized data in Unity
    /// --
    /// In DLL versions of Unity, serialized data must be stored in a special way that respects Unity's serialization
    /// environment.
    /// 
    /// Storing serialized object references
    /// --
    /// Object references *must* be stored in the <see cref="SerializedObjectReferences"/> list. In-place serialization
    /// is not supported.
    /// 
    /// Unity Reloads
    /// --
    /// During deserialization, if no declaring behavior is implemented, then the behavior will be forcibly reloaded.
    /// Serialization data will be overwritten.
    /// </summary>
    public interface ISerializedObject {
        /// <summary>
        /// Restore the internal CLR state fromt the the serialized data in this instance.
        /// </summary>
        void RestoreState();

        /// <summary>
        /// Write the internal CLR state to the serialized data in this instance.
        /// </summary>
        void SaveState();

        /// <summary>
        /// This object has been deserialized at least once.
        /// </summary>
        bool IsRestored { get; set; }

        /// <summary>
        /// The serialized Unity object references.
        /// </summary>
        List<UnityEngine.Object> SerializedObjectReferences { get; set; }

        /// <summary>
        /// The set of keys for serialized state values.
        /// </summary>
        List<string> SerializedStateKeys { get; set; }

        /// <summary>
        /// The set of state values.
        /// </summary>
        List<string> SerializedStateValues { get; set; }
    }
}
