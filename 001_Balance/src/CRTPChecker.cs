/*
 * Throws an ApplicationException naming both types unless the given instance can be cast to T.
 */
using System;

public static class CRTPChecker
{
    public static void Check<T>(object instance) where T : class
    {
        if ((instance as T) == null)
        {
            throw new ApplicationException(string.Format("Type {0} must recur itself but recurred {1}", instance.GetType(), typeof(T))); 
        }
    }
}
