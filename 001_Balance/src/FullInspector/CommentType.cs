namespace FullInspector {
    /// <summary>
    /// The kind of comment shown in the inspector.
    /// </summary>
    public enum CommentType {
        /// <summary>
        /// None is 0, the default value.
        /// </summary>
        None,
        Info,
        Warning,
        Error
    }
}
