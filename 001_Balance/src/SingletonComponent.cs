/*
 * The first instance to wake becomes Instance and runs AwakeSingleton; any later one destroys only
 * its own T component, keeping its GameObject.
 */
using UnityEngine;

public abstract class SingletonComponent<T> : MonoBehaviour
  where T : SingletonComponent<T> {
  private static T instance;

  public static T Instance
  {
    get { return instance; }
  }

  protected abstract void AwakeSingleton();

  private void Awake() {
    if (instance == null) {
      CRTPChecker.Check<T>(this);
      instance = this as T;
      AwakeSingleton();
    } else {
      Destroy(GetComponent(typeof(T)));
    }
  }
}
