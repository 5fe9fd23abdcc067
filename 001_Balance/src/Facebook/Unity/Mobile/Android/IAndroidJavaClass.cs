/*
 * Calls static Java methods by name, with or without a typed result.
 */
namespace Facebook.Unity.Mobile.Android
{
    internal interface IAndroidJavaClass
    {
        void CallStatic(string methodName, params object[] args);
        T CallStatic<T>(string methodName);
    }
}
