using System.Collections.Generic;
using System.Reflection;
using Balance;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's scenes: a stack of named root objects of which the latest is the active one, and the
/// creation of prefabs into the active scene. LoadingManager loads and unloads; windows and effects
/// are created here. The root of scene "map" is named "Scene-map", so paths such as
/// "Scene-map/Canvas/Map" find objects in it. A loaded scene holds what its file does (SceneFiles).
/// </summary>
public static class Scene
{
	const string kRootPrefix = "Scene-";

	static readonly List<GameObject> scenes = new List<GameObject>();

	public static readonly PoolManager poolManager = new PoolManager();

	public static GameObject ActiveScene
	{
		get
		{
			// Scenes destroyed from outside (a test clearing the world) drop out here.
			scenes.RemoveAll(s => s == null);
			return scenes.Count == 0 ? null : scenes[scenes.Count - 1];
		}
	}

	public static string ActiveSceneName
	{
		get
		{
			var scene = ActiveScene;
			return scene == null ? null : scene.name.Substring(kRootPrefix.Length);
		}
	}

	public static bool HasActiveScene
	{
		get { return ActiveScene != null; }
	}

	/// <summary>
	/// Clones the prefab into the active scene, so the clone goes when the scene is unloaded and
	/// hides while another scene lies on top.
	/// </summary>
	public static T Instantiate<T>(T original) where T : Object
	{
		var scene = ActiveScene;
		return scene == null ? Object.Instantiate(original) : Object.Instantiate(original, scene.transform);
	}

	public static T Instantiate<T>(AssetRef<T> original) where T : Object
	{
		return Instantiate(original.asset);
	}

	/// <summary>
	/// Loads the scene on top; the one below is hidden, not unloaded.
	/// </summary>
	public static GameObject AddScene(string sceneName)
	{
		var previous = ActiveScene;
		if (previous != null)
		{
			Send(previous, "OnSceneDisable");
			previous.SetActive(false);
		}
		var scene = new GameObject(kRootPrefix + sceneName);
		scene.SetActive(false);
		scenes.Add(scene);
		Build(scene.transform, sceneName);
		scene.SetActive(true);
		Send(scene, "OnSceneEnable");
		return scene;
	}

	// The objects a scene file (or what a prefab file holds beyond the parts its scripts name) holds,
	// in its order: each script on the object at its path; its references to scripts the file already
	// holds are set to them, its prefabs are prefabs of their own, its other serialized parts are blank
	// placeholders, as a prefab's.
	static void Build(Transform root, string fileName)
	{
		var scripts = new List<Component>();
		foreach (var sceneObject in SceneFiles.Objects(fileName))
		{
			var transform = root;
			foreach (var name in sceneObject.path.Split('/'))
			{
				var child = transform.Find(name);
				if (child == null)
				{
					child = new GameObject(name).transform;
					child.SetParent(transform, false);
				}
				transform = child;
			}
			transform.gameObject.tag = sceneObject.tag;
			foreach (var typeName in sceneObject.scripts)
			{
				var type = typeof(GameObject).Assembly.GetType(typeName) ?? System.Type.GetType(typeName, true);
				var script = transform.gameObject.GetComponent(type) ?? transform.gameObject.AddComponent(type);
				for (var t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var serialized = (field.IsPublic || field.IsDefined(typeof(SerializeField), true)) && !field.IsNotSerialized;
						if (!serialized || field.GetValue(script) != null)
							continue;
						// A prefab the scene refers to is an asset, not one of the scene's objects.
						if (field.Name.EndsWith("Prefab") && typeof(Object).IsAssignableFrom(field.FieldType))
						{
							var prefabFile = field.FieldType.Name + ".prefab";
							var prefab = AssetBundleAccessor.Instance.Load(field.FieldType, AssetBundleAccessor.kPrefabsBundle, AssetBundleAccessor.kPrefabsPath + prefabFile);
							if (prefab is Component)
								Build(((Component)prefab).transform, prefabFile);
							field.SetValue(script, prefab);
						}
						else if (field.FieldType.Assembly == type.Assembly)
							field.SetValue(script, scripts.Find(field.FieldType.IsInstanceOfType));
					}
				scripts.Add(AssetBundleAccessor.Instance.AddToPlaceholder(transform.gameObject, type));
			}
		}
	}

	/// <summary>
	/// Unloads the latest scene; the one below stays hidden until EnableLatestScene.
	/// </summary>
	public static void UnloadLatestScene()
	{
		var scene = ActiveScene;
		if (scene == null)
			return;
		scenes.Remove(scene);
		scene.SetActive(false);
		Object.Destroy(scene);
	}

	/// <summary>
	/// Unloads the scenes above the latest one of this name; false, and nothing unloaded, when no
	/// scene has the name.
	/// </summary>
	public static bool TrySetAsLatestScene(string sceneName)
	{
		var index = scenes.FindLastIndex(s => s != null && s.name == kRootPrefix + sceneName);
		if (index < 0)
			return false;
		while (scenes.Count > index + 1)
			UnloadLatestScene();
		return true;
	}

	public static void EnableLatestScene()
	{
		var scene = ActiveScene;
		if (scene == null || scene.activeSelf)
			return;
		scene.SetActive(true);
		Send(scene, "OnSceneEnable");
	}

	// Tells every script in the scene, as the engine's BroadcastMessage does.
	static void Send(GameObject scene, string message)
	{
		foreach (var behaviour in scene.GetComponentsInChildren<MonoBehaviour>(true))
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(behaviour, null);
		}
	}
}
