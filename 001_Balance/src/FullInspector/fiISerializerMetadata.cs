using System;

namespace FullInspector {
    /// <summary>
    /// Metadata for a serializer. Note that serializer instances may be shared, the metadata can
    /// be used to prevent multiple allocations of the serializer.
    /// </summary>
    public interface fiISerializerMetadata {
        /// <summary>The guid of the serializer.</summary>
        Guid SerializerGuid { get; }

        /// <summary>The type of the serializer, never null.</summary>
        Type SerializerType { get; }

        /// <summary>The annotations required to use this serializer.
        /// </summary>
        Type[] SerializationOptInAnnotationTypes { get; }
        /// <summary>The annotations that unconditionally exclude this type.
        /// </summary>
        Type[] SerializationOptOutAnnotationTypes { get; }
    }
}
