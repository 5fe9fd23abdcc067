using UnityEngine;

/// <summary>
/// Naming scene objects which are shared between scenes.
/// Example: CommonAssets, SceneCamera, etc. 
/// </summary>
public abstract class SceneObj<T> : MonoBehaviour
  where T : MonoBehaviour
{
  private static T sceneInstance = null;

  /// <summary>
  /// Looked up lazily and cached; a scene without one logs an error and returns null, and the
  /// search repeats on each access.
  /// </summary>
  public static T SceneInstance {
    get {
      if (sceneInstance == null) {
        sceneInstance = (T)FindObjectOfType(typeof(T));

        if (sceneInstance == null) {
          LogModule<LogModuleConfigs.Global>.e("An instance of {0} is needed in the scene, but there is none.", typeof(T));
        }
      }
      return sceneInstance;
    }
  }

  /// <summary>
  /// Clears the cache so the next scene looks up its own instance.
  /// </summary>
  protected virtual void OnDestroy()
  {
    sceneInstance = null;
  }
}
