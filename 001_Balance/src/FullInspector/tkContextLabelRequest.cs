using UnityEngine;

namespace FullInspector {
    /// <summary>
    /// Allows a behavior to request a label
    /// </summary>
    public interface tkContextLabelRequest {
        /// <summary>
        /// Settable, so the behavior can supply the label it wants drawn.
        /// </summary>
        GUIContent Label { get; set; }
    }
}
