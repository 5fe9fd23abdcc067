using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Balance;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads assets by bundle and path. No bundles ship with this build, so every asset is a blank
/// placeholder made once per path and type: a prefab is an object with its component, whose parts
/// (child objects, texts, buttons, ...) are blank too; a sprite, clip or texture is an empty one.
/// Prefabs wait in an inactive holder, so only their clones wake.
/// </summary>
public class AssetBundleAccessor : Singleton<AssetBundleAccessor>, IAssetBundleAccessor
{
	// Parts of parts are made down to this depth; deeper references stay empty.
	const int kMaxPartsDepth = 3;
	// Blank parts in a serialized array of parts.
	const int kPartsInRow = 5;
	// Where prefabs that other prefabs refer to are taken from.
	public const string kPrefabsBundle = "main";
	public const string kPrefabsPath = "Assets/ArtResources/BuiltIn/main/Prefabs/";

	readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
	GameObject holder;

	AssetBundlesInstance Bundles
	{
		get { return SingletonComponent<AssetBundleLoader>.Instance == null ? null : SingletonComponent<AssetBundleLoader>.Instance.AssetBundlesInstance; }
	}

	public string AssetBundlesVersion { get { return Bundles == null ? null : Bundles.version; } }

	public string AssetBundlesSourceWithVersion { get { return Bundles == null ? "Not loaded" : Bundles.SourceWithVersion; } }

	public string AssetBundlesDescription { get { return Bundles == null ? "Not loaded" : Bundles.Description; } }

	public Dictionary<string, string> AssetBundlesSources { get { return Bundles == null ? null : Bundles.sources; } }

	public T Load<T>(string assetBundleName, string assetPath, string subAsset = null) where T : Object
	{
		return (T)Load(typeof(T), assetBundleName, assetPath + (subAsset == null ? "" : ":" + subAsset), 0);
	}

	public void Load<T>(AssetRef<T> assetRef) where T : Object
	{
		assetRef.asset = Load<T>(assetRef.assetBundleName, assetRef.assetPath, assetRef.subAsset);
	}

	public IEnumerator LoadAsync<T>(AssetRef<T> assetRef) where T : Object
	{
		Load(assetRef);
		yield break;
	}

	public bool IsBundleLoaded(string assetBundleName)
	{
		return Bundles != null;
	}

	Object Load(Type type, string assetBundleName, string assetPath, int depth)
	{
		var key = string.Join(":", assetBundleName, assetPath, type.FullName);
		Object asset;
		// A placeholder cleared with the world (tests) is made again.
		if (!assets.TryGetValue(key, out asset) || asset == null)
			assets[key] = asset = Placeholder(type, Path.GetFileNameWithoutExtension(assetPath), depth);
		return asset;
	}

	Object Placeholder(Type type, string name, int depth)
	{
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			if (holder == null)
			{
				holder = new GameObject("AssetBundlePlaceholders");
				holder.SetActive(false);
			}
			var prefab = new GameObject(name);
			prefab.transform.SetParent(holder.transform, false);
			return type == typeof(GameObject) ? (Object)prefab : AddPart(prefab, type, depth);
		}
		if (typeof(Texture).IsAssignableFrom(type))
			return new Texture2D(8, 8, TextureFormat.RGBA32, false) { name = name };
		var asset = (Object)Activator.CreateInstance(type, true);
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// Adds a script to a placeholder prefab, its parts blank as the prefab's own.
	/// </summary>
	public T AddToPlaceholder<T>(Component prefab) where T : Component
	{
		return (T)AddPart(prefab.gameObject, typeof(T), 0);
	}

	public Component AddToPlaceholder(GameObject gameObject, Type type)
	{
		return AddPart(gameObject, type, 0);
	}

	// Adds the component and fills its empty serialized references.
	Component AddPart(GameObject gameObject, Type type, int depth)
	{
		var component = gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
		if (depth < kMaxPartsDepth)
			FillParts(component, gameObject, depth);
		return component;
	}

	// A prefab (a window, or a field named so) is a placeholder of its own; another part becomes a
	// child object; a serializable class, as the engine makes it, is there with its parts.
	void FillParts(object target, GameObject gameObject, int depth)
	{
		for (var t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
		{
			foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsDefined(typeof(NonSerializedAttribute), false) || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
					continue;
				var value = field.GetValue(target);
				if (value != null && !(value is Array && ((Array)value).Length == 0))
					continue;
				var fieldType = field.FieldType;
				if (fieldType.IsArray && IsPart(fieldType.GetElementType()) && !field.Name.ToLowerInvariant().Contains("prefab"))
					field.SetValue(target, Parts(gameObject, field.Name, fieldType.GetElementType(), depth));
				else if (fieldType.IsArray && typeof(Object).IsAssignableFrom(fieldType.GetElementType()))
					field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
				else if (IsSerializableClass(fieldType))
				{
					value = Activator.CreateInstance(fieldType);
					field.SetValue(target, value);
					if (depth + 1 < kMaxPartsDepth)
						FillParts(value, gameObject, depth + 1);
				}
				else if (!IsPart(fieldType))
					continue;
				else if (typeof(Control).IsAssignableFrom(fieldType) || field.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0)
					field.SetValue(target, Load(fieldType, kPrefabsBundle, kPrefabsPath + fieldType.Name + ".prefab", depth + 1));
				else
				{
					var child = new GameObject(field.Name);
					child.transform.SetParent(gameObject.transform, false);
					field.SetValue(target, fieldType == typeof(GameObject) ? (object)child : AddPart(child, fieldType, depth + 1));
				}
			}
		}
	}

	// A row of parts (tabs, stars, slots): as many blank ones as such a row mostly has.
	Array Parts(GameObject gameObject, string name, Type type, int depth)
	{
		var parts = Array.CreateInstance(type, kPartsInRow);
		for (int i = 0; i < kPartsInRow; i++)
		{
			var child = new GameObject(name + i);
			child.transform.SetParent(gameObject.transform, false);
			parts.SetValue(type == typeof(GameObject) ? (object)child : AddPart(child, type, depth + 1), i);
		}
		return parts;
	}

	static bool IsSerializableClass(Type type)
	{
		return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type)
			&& (type.Namespace == null || !type.Namespace.StartsWith("System")) && type.GetConstructor(Type.EmptyTypes) != null;
	}

	static bool IsPart(Type type)
	{
		return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters;
	}
}
