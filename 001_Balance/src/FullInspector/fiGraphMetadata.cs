namespace FullInspector {
    /// <summary>
    /// A metadata item that is intended for persistent graph data (which must be versioned with ISerializationCallbackReceiver)
    /// </summary>
    public interface IGraphMetadataItemPersistent {
        /// <summary>
        /// Return false to keep this item out of persisted graph data.
        /// </summary>
        bool ShouldSerialize();
    }

    /// <summary>
    /// Container for children below the parent.
    /// </summary>
    public struct fiGraphMetadataChild {
        /// <summary>
        /// The metadata the child has.
        /// </summary>
        public fiGraphMetadata Metadata;
    }
}
