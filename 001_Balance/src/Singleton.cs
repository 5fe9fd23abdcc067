using UnityEngine;

/// <summary>
/// Generic class for providing singletons in a convenient interface.
/// </summary>
public class Singleton<T>
  where T : new() {
  protected static T instance;

  public static T Instance {
    get {
      if (instance == null) {
        instance = new T();
      }
      return instance;
    }
  }

  /// <summary>
  /// Replaces the instance, for example with a subclass or test object; passing null makes the next
  /// access create a fresh one.
  /// </summary>
  public static void OverrideInstance(T newInstance) {
    instance = newInstance;
  }
}
