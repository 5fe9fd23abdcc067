namespace Facebook.Unity
{
    /// <summary>
    /// Platform the SDK is running on.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is 0, so it is also the default value.
        /// </summary>
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }
}
