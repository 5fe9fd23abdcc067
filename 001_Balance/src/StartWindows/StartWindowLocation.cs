namespace StartWindows {
    /// <summary>
    /// The screen a start window would open on.
    /// </summary>
    public enum StartWindowLocation {
        Unknown,
        MainMenu,
        Map,
        Battle,
        Crusade
    }
}
