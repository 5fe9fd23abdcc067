namespace FullInspector {
    /// <summary>
    /// Basic implementation that implements serialization callbacks exclusively.
    /// </summary>
    public interface ISerializationCallbacks {
        /// <summary>
        /// The callbacks come in before and after pairs around both serializing and deserializing.
        /// </summary>
        void OnBeforeSerialize( );
        void OnAfterSerialize( );
        void OnBeforeDeserialize( );
        void OnAfterDeserialize( );
    }
}
