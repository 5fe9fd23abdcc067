using UnityEngine;

/// <summary>
/// Singleton which persists between scenes and is available globally.
/// Example usage: creating special layer for toasts.
/// </summary>
public abstract class SingletonPrefabObj<T> : MonoBehaviour
  where T : SingletonPrefabObj<T>
{
  private static T instance;

  public static T Instance {
      get { return instance; }
  }

  protected abstract void AwakeSingleton();

  /// <summary>
  /// The first instance survives scene loads; duplicates, such as the prefab in a reloaded scene,
  /// destroy their whole GameObject at once so they never run AwakeSingleton.
  /// </summary>
  private void Awake()
  {
    if (instance == null) {
      CRTPChecker.Check<T>(this);
      instance = this as T;
      DontDestroyOnLoad(gameObject);
      AwakeSingleton();
    } else {
      DestroyImmediate(gameObject);
    }
  }
}
