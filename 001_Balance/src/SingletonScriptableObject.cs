/*
 * Loads one asset of type T from Resources on first access to Instance and caches it. The lookup
 * tries the full type name, then that name with dots turned into folder separators, then an empty
 * path, and throws if all three fail.
 */
using System;
using FullInspector;
using UnityEngine;

public abstract class SingletonScriptableObject<T> : BaseScriptableObject
  where T : SingletonScriptableObject<T>
{
  private static T instance;

  #region FullInspector
  protected SingletonScriptableObject() {
    CRTPChecker.Check<T>(this);
  }
  #endregion

  public static T Instance
  {
    get
    {
      if (instance == null)
      {
        string name = typeof(T).FullName;
        instance = Resources.Load<T>(name);
        if (instance == null) {
          name = typeof(T).FullName.Replace(".", "/");
          instance = Resources.Load<T>(name);
        }
        if (instance == null) {
          instance = Resources.Load<T>(string.Empty);
        }
        if (instance == null) {
          throw new Exception(string.Format("{0} not found in resources", typeof(T).FullName));
        }
      }
      return instance;
    }
  }
}
