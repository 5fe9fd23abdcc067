namespace Facebook.Unity
{
    /// <summary>
    /// Open Graph action type of an app request.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// SEND is 0 and is the default; ASKFOR and TURN follow as 1 and 2.
        /// </summary>
        SEND,
        ASKFOR,
        TURN
    }
}
