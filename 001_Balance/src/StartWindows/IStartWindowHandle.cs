namespace StartWindows {
    /// <summary>
    /// A start window that was shown; no other start window is shown while it is active.
    /// </summary>
    public interface IStartWindowHandle {
        bool IsActive();
    }
}
