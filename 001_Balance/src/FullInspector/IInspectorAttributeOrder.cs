using UnityEngine;

namespace FullInspector {
    /// <summary>
    /// Defines an attribute that affects the order in which a field is displayed
    /// </summary>
    public interface IInspectorAttributeOrder {
        /// <summary>
        /// The order of the attribute, lower numbers go towards the top
        /// </summary>
        double Order { get; }
    }
}
