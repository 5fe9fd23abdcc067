namespace StartWindows {
    /// <summary>
    /// Shows its start window when it has one for this location, else answers null.
    /// </summary>
    public interface IStartWindowProvider {
        IStartWindowHandle ShowStartWindow(StartWindowLocation location);
    }
}
