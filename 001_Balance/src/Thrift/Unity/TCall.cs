using System;
using System.Collections;

namespace Thrift.Unity
{
    /// <summary>
    /// A service call that completes on a later frame. A coroutine waits for it with
    /// <c>yield return StartCoroutine(call.Wait)</c>; after that Exception and IsFaulted tell how it
    /// ended.
    /// </summary>
    public interface TCall
    {
        Exception Exception { get; }
        bool IsFaulted { get; }
        IEnumerator Wait { get; }

        /// <summary>
        /// Asked first when the call fails. A handler that returns true marks the exception as
        /// expected, so it does not go on to the client's and the global handlers.
        /// </summary>
        event Func<Exception, bool> OnException;
    }

    /// <summary>
    /// A service call with a result. OnSuccess runs with the result when the call completes
    /// without an exception.
    /// </summary>
    public interface TCall<T> : TCall
    {
        T Result { get; }
        event Action<T> OnSuccess;
    }
}
