namespace Facebook.Unity
{
    /// <summary>
    /// HTTP method used for Graph API requests.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET is 0, the default value of this enum.
        /// </summary>
        GET,
        POST,
        DELETE
    }
}
