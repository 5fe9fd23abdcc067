namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Callback for receiving asynchronous API results.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Called once the asynchronous API call has resulted in a Result. Allows callers to retrieve the result from the API call.
        /// </summary>
        /// <param name="result">The Result of the API call.</param>
        void onResult(R result);
    }
}
