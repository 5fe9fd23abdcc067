namespace Facebook.Unity
{
    /// <summary>
    /// Delegate for receiving API result from the Facebook SDK.
    /// </summary>
    /// <param name="result">Api result.</param>
    public delegate void FacebookDelegate<T>(T result)
        where T : IResult;

    /// <summary>
    /// Delegate for handling calls when ads's visibility is toggled.
    /// </summary>
    /// <param name="isUnityShown">Indicates if unity ads is hidden or shown.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);

    /// <summary>
    /// Delegate for receiving callbacks post-Init.
    /// </summary>
    public delegate void InitDelegate();
}
