namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Result interface implemented by API result data types.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Retrieve the result status.
        /// </summary>
        /// <returns>Returns the operation status.</returns>
        Status getStatus();
    }
}
