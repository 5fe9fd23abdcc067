using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Balance;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Loads assets by bundle and path. No bundles ship with this build, so every asset is a blank
/// placeholder made once per path and type: a prefab is a UI object with its component, whose parts
/// (child objects, texts, buttons, ...) are blank too, each in a holder of its own as a prefab lays
/// them out; a sprite, clip or texture is an empty one. Prefabs wait in an inactive holder, so only
/// their clones wake.
/// </summary>
public class AssetBundleAccessor : Singleton<AssetBundleAccessor>, IAssetBundleAccessor
{
	// Blank parts in a serialized row of parts: as many as the longest of the balance's rows (a hero's six equipment slots).
	const int kPartsInRow = 6;
	// Where prefabs that other prefabs refer to are taken from.
	public const string kPrefabsBundle = "main";
	public const string kPrefabsPath = "Assets/ArtResources/BuiltIn/main/Prefabs/";

	readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
	// The serializable classes being filled, so one that holds its own kind ends.
	readonly List<Type> filling = new List<Type>();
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
		return (T)Load(typeof(T), assetBundleName, assetPath + (subAsset == null ? "" : ":" + subAsset));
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

	public Object Load(Type type, string assetBundleName, string assetPath)
	{
		var key = string.Join(":", assetBundleName, assetPath, type.FullName);
		Object asset;
		// A placeholder cleared with the world (tests) is made again.
		if (!assets.TryGetValue(key, out asset) || asset == null)
		{
			// Kept before its parts are made, so parts that refer back to this prefab get it.
			assets[key] = asset = Placeholder(type, Path.GetFileNameWithoutExtension(assetPath));
			if (asset is MonoBehaviour)
				FillParts(asset, ((Component)asset).gameObject);
		}
		return asset;
	}

	Object Placeholder(Type type, string name)
	{
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			if (holder == null)
			{
				holder = new GameObject("AssetBundlePlaceholders");
				holder.SetActive(false);
			}
			return NewPart(holder.transform, name, type);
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
		return (T)AddToPlaceholder(prefab.gameObject, typeof(T));
	}

	public Component AddToPlaceholder(GameObject gameObject, Type type)
	{
		var component = gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
		FillParts(component, gameObject);
		return component;
	}

	// Fills a script's empty serialized references as a prefab holds them: a part the script sits in is
	// that one; another window or panel, or a control or list's cell a template is named for, is a prefab of its own; a
	// prefab of a script with no parts of its own (it stands for what its prefab carries, which the
	// game fills) is the shared one, a row of such prefabs the shared ones made of its kinds; another
	// part (a window's tab too), a row of parts or a template is a child object; a serializable class, as the engine makes it,
	// is there with its parts (a row of them holds one); an asset (material, sprite, clip) is a blank one.
	void FillParts(object target, GameObject gameObject)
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
				var kind = fieldType.IsArray ? fieldType.GetElementType() : fieldType;
				if (field.Name.ToLowerInvariant().Contains("prefab") && IsScript(kind) && !HasParts(kind))
					field.SetValue(target, fieldType.IsArray ? SharedPrefabs(kind) : Load(kind, kPrefabsBundle, kPrefabsPath + kind.Name + ".prefab"));
				else if (fieldType.IsArray && IsPart(fieldType.GetElementType()) && !field.Name.ToLowerInvariant().Contains("prefab"))
					field.SetValue(target, Parts(gameObject, field.Name, fieldType.GetElementType()));
				else if (fieldType.IsArray && typeof(Object).IsAssignableFrom(fieldType.GetElementType()))
					field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
				else if (IsSerializableClass(kind) && !filling.Contains(kind))
				{
					value = Activator.CreateInstance(kind);
					filling.Add(kind);
					FillParts(value, gameObject);
					filling.Remove(kind);
					if (fieldType.IsArray)
					{
						var row = Array.CreateInstance(kind, 1);
						row.SetValue(value, 0);
						value = row;
					}
					field.SetValue(target, value);
				}
				else if (IsPart(fieldType))
					field.SetValue(target, Part(gameObject, field.Name, fieldType));
				else if (fieldType.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(fieldType) && !fieldType.IsAbstract && fieldType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					field.SetValue(target, Load(fieldType, kPrefabsBundle, kPrefabsPath + fieldType.Name));
			}
		}
	}

	Array SharedPrefabs(Type kind)
	{
		var prefabs = new List<Object>();
		foreach (var asset in assets.Values)
			if (asset != null && kind.IsInstanceOfType(asset))
				prefabs.Add(asset);
		var row = Array.CreateInstance(kind, prefabs.Count);
		for (int i = 0; i < prefabs.Count; i++)
			row.SetValue(prefabs[i], i);
		return row;
	}

	object Part(GameObject gameObject, string name, Type type)
	{
		// An image the object carries is its own (a plain object's gray-scale).
		if (typeof(Graphic).IsAssignableFrom(type) && gameObject.GetComponent(type) != null)
			return gameObject.GetComponent(type);
		if (IsScript(type))
			for (var t = gameObject.transform; t != null; t = t.parent)
				if (t.GetComponent(type) != null)
					return t.GetComponent(type);
		if (typeof(ControlWithBackButtonHandler).IsAssignableFrom(type) || (typeof(Control).IsAssignableFrom(type) || typeof(EnhancedScrollerCellView).IsAssignableFrom(type)) && name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase))
			return Load(type, kPrefabsBundle, kPrefabsPath + type.Name + ".prefab");
		var part = NewPart(PartHolder(gameObject, name, type), name, type);
		if (part is MonoBehaviour)
			FillParts(part, ((Component)part).gameObject);
		return part;
	}

	// A row of parts (tabs, stars, slots): as many blank ones as the longest such row has, side by side.
	Array Parts(GameObject gameObject, string name, Type type)
	{
		var row = PartHolder(gameObject, name, type);
		var parts = Array.CreateInstance(type, kPartsInRow);
		for (int i = 0; i < kPartsInRow; i++)
		{
			var part = NewPart(row, name + i, type);
			if (part is MonoBehaviour)
				FillParts(part, ((Component)part).gameObject);
			parts.SetValue(part, i);
		}
		return parts;
	}

	// Each part (or row) sits in a holder of its own, so a template that clears its siblings clears
	// only its copies; a text sits in its label.
	Transform PartHolder(GameObject gameObject, string name, Type type)
	{
		var partHolder = new GameObject(name + "Holder", typeof(RectTransform));
		partHolder.transform.SetParent(gameObject.transform, false);
		if (typeof(Text).IsAssignableFrom(type))
			partHolder.AddComponent<Text>();
		return partHolder.transform;
	}

	// A UI object with the component and what such an object carries: a script's object its canvas,
	// canvas group, layout element and animator; a plain object (an effect, a frame, a scroll area, a
	// row) its particles, animator, scroll rect, image, gray-scale and text; a button its caption; a
	// slider its handle.
	Object NewPart(Transform parent, string name, Type type)
	{
		var gameObject = new GameObject(name, typeof(RectTransform), typeof(CanvasRenderer));
		gameObject.transform.SetParent(parent, false);
		if (type == typeof(GameObject))
		{
			gameObject.AddComponent<ParticleSystem>().loop = false;
			gameObject.AddComponent<Animator>();
			gameObject.AddComponent<ScrollRect>();
			gameObject.AddComponent<Image>();
			FillParts(gameObject.AddComponent<GrayScaleProperties>(), gameObject);
			gameObject.AddComponent<Text>();
			return gameObject;
		}
		var component = gameObject.AddComponent(type);
		if (IsScript(type))
		{
			gameObject.AddComponent<Canvas>();
			gameObject.AddComponent<CanvasGroup>();
			gameObject.AddComponent<LayoutElement>();
			gameObject.AddComponent<Animator>();
		}
		if (component is Button || component is Toggle)
			NewPart(gameObject.transform, "Text", typeof(Text));
		if (component is Slider)
			((Slider)component).handleRect = (RectTransform)((Component)NewPart(gameObject.transform, "Handle", typeof(RectTransform))).transform;
		return component;
	}

	static bool IsScript(Type type)
	{
		return typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(Object).Assembly;
	}

	static bool HasParts(Type type)
	{
		for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsDefined(typeof(NonSerializedAttribute), false) && (field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
					return true;
		return false;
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
