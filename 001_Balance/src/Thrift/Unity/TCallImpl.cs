using System;
using System.Collections;

namespace Thrift.Unity
{
    /// <summary>
    /// The side of a call that the service clients fill in: they set Exception (and Result), then
    /// call Complete once, from a coroutine.
    /// </summary>
    public class TCallImpl : TCall
    {
        private bool completed;

        public Exception Exception { get; set; }
        public TCallExceptionHandler ServiceExceptionHandler { get; set; }

        public bool IsFaulted
        {
            get { return Exception != null; }
        }

        public IEnumerator Wait
        {
            get
            {
                while (!completed)
                {
                    yield return null;
                }
            }
        }

        public event Func<Exception, bool> OnException;

        /// <summary>
        /// Marks the call done. A failure goes to the call's own handlers, then to the client's,
        /// then to the global one, and stops at the first that handles it; one that nobody handles
        /// is logged as an error.
        /// </summary>
        public void Complete()
        {
            completed = true;
            if (Exception == null)
            {
                OnCompleted();
                return;
            }
            if (TCallExceptionHandler.Handle(OnException, Exception))
            {
                return;
            }
            if (ServiceExceptionHandler != null && ServiceExceptionHandler.HandleException(Exception))
            {
                return;
            }
            if (TCallGlobalExceptionHandler.ExceptionHandler.HandleException(Exception))
            {
                return;
            }
            UnityEngine.Debug.LogError("Unhandled service call exception: " + Exception);
        }

        protected virtual void OnCompleted()
        {
        }
    }

    public class TCallImpl<T> : TCallImpl, TCall<T>
    {
        public T Result { get; set; }

        public event Action<T> OnSuccess;

        protected override void OnCompleted()
        {
            if (OnSuccess != null)
            {
                OnSuccess(Result);
            }
        }
    }
}
