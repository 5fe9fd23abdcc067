/*
 * Checks that a generic base was given the deriving type itself, and throws ApplicationException
 * when the instance is not a T.
 */
namespace Logs.Internal
{
    public static class CRTPChecker
    {
        public static void Check<T>( object instance ) where T : class
        {
            if ( instance as T == null )
                throw new System.ApplicationException( string.Format( "Type {0} must recur itself but recurred {1}", instance.GetType(), typeof( T ) ) );
        }
    }
}
