namespace Facebook.Unity
{
    /// <summary>
    /// Mode used to show the share dialog.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC is 0, so an unset mode defaults to automatic.
        /// </summary>
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED
    }
}
