using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Balance
{
	/// <summary>
	/// Names an asset inside an asset bundle. An empty path is a blank reference: it is false and
	/// its asset is null.
	/// </summary>
	[Serializable]
	public abstract class AssetRef
	{
		public string assetBundleName;
		public string assetPath;
		public string subAsset;

		/// <summary>
		/// Set on references that must stay loaded when bundles are unloaded.
		/// </summary>
		[NonSerialized]
		public bool DoNotUnload;

		public bool IsEmpty { get { return string.IsNullOrEmpty(assetPath); } }

		public abstract bool IsLoaded { get; }

		/// <summary>
		/// Loads the asset through the asset bundle accessor, without blocking.
		/// </summary>
		public abstract IEnumerator LoadAsync();

		public static implicit operator bool(AssetRef assetRef)
		{
			return !ReferenceEquals(assetRef, null) && !assetRef.IsEmpty;
		}

		public override string ToString()
		{
			return IsEmpty ? "<empty>" : string.IsNullOrEmpty(subAsset)
				? string.Format("{0}:{1}", assetBundleName, assetPath)
				: string.Format("{0}:{1}:{2}", assetBundleName, assetPath, subAsset);
		}
	}

	[Serializable]
	public class AssetRef<T> : AssetRef where T : Object
	{
		/// <summary>
		/// A blank reference, for items that show no picture of their own.
		/// </summary>
		public static readonly AssetRef<T> Empty = new AssetRef<T>();

		[NonSerialized]
		private T loadedAsset;

		/// <summary>
		/// Loads on first use if no preload has injected it. The asset bundle accessor stores what
		/// it loads through the setter.
		/// </summary>
		public T asset
		{
			get
			{
				if (loadedAsset == null && !IsEmpty)
				{
					AssetBundleAccessor.Instance.Load(this);
				}
				return loadedAsset;
			}
			set { loadedAsset = value; }
		}

		public T Asset { get { return asset; } }

		/// <summary>
		/// The asset itself, loaded if needed; null for a null or blank reference.
		/// </summary>
		public static implicit operator T(AssetRef<T> assetRef)
		{
			return ReferenceEquals(assetRef, null) ? null : assetRef.asset;
		}

		public override bool IsLoaded { get { return loadedAsset != null; } }

		public override IEnumerator LoadAsync()
		{
			return AssetBundleAccessor.Instance.LoadAsync(this);
		}
	}

	public static class AssetRefExtensions
	{
		/// <summary>
		/// Loads every non-blank reference that is not loaded yet, one after another.
		/// </summary>
		public static IEnumerator InjectAssetReferencesCoroutine(this List<AssetRef> assetRefs)
		{
			foreach (var assetRef in assetRefs)
			{
				if (assetRef && !assetRef.IsLoaded)
				{
					yield return assetRef.LoadAsync();
				}
			}
		}
	}
}
