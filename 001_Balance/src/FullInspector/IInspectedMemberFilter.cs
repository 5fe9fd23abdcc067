namespace FullInspector {
    /// <summary>
    /// Applies a filter to inspected properties/methods
    /// </summary>
    public interface IInspectedMemberFilter {
        /// <summary>
        /// Returns true if the given property should be inspected
        /// </summary>
        bool IsInterested(InspectedProperty property);

        /// <summary>
        /// Returns true if the given method should be inspected
        /// </summary>
        bool IsInterested(InspectedMethod method);
    }
}
