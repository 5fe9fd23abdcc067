namespace Logs.Internal
{
    /// <summary>
    /// This class is a typical implementation of Singleton pattern for C#. Use it as base for any class you want to make singleton:
    /// public class MyClass : Logs.Internal.Singleton< MyClass>
    /// MUST have default constructor
    /// </summary>
    public class Singleton<T> where T : new()
    {
        protected static T instance;
        /// <summary>
        /// Created lazily on first access; not thread-safe, and Logger reads it only on the main
        /// thread.
        /// </summary>
        public static T Instance
        {
            get
            {
                if ( instance == null )
                    instance = new T();
                return instance;
            }
        }

        /// <summary>
        /// Replaces the shared instance, so a subclass or preset config can be supplied.
        /// </summary>
        public static void OverrideInstance( T newInstance )
        {
            instance = newInstance;
        }
    }
}
