using System;

namespace Thrift.Unity
{
    /// <summary>
    /// Handlers for failed calls. Each returns true when it has dealt with the exception.
    /// </summary>
    public class TCallExceptionHandler
    {
        public event Func<Exception, bool> OnExceptionEvent;

        public bool HandleException(Exception exception)
        {
            return Handle(OnExceptionEvent, exception);
        }

        // Every handler is asked, even after one has returned true.
        internal static bool Handle(Func<Exception, bool> handlers, Exception exception)
        {
            if (handlers == null)
            {
                return false;
            }
            bool handled = false;
            foreach (Func<Exception, bool> handler in handlers.GetInvocationList())
            {
                handled |= handler(exception);
            }
            return handled;
        }
    }

    /// <summary>
    /// Asked for every failed call that neither the call nor its client handled.
    /// </summary>
    public static class TCallGlobalExceptionHandler
    {
        public static readonly TCallExceptionHandler ExceptionHandler = new TCallExceptionHandler();
    }
}
