/*
 * Contract for pulling assets from asset bundles: a synchronous load by bundle name and path with
 * an optional sub-asset, synchronous and coroutine loads from an AssetRef, a loaded-bundle check,
 * and version metadata.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IAssetBundleAccessor
{
	string AssetBundlesVersion { get; }

	string AssetBundlesSourceWithVersion { get; }

	string AssetBundlesDescription { get; }

	Dictionary<string, string> AssetBundlesSources { get; }

	T Load<T>(string assetBundleName, string assetPath, string subAsset = null) where T : Object;

	void Load<T>(Balance.AssetRef<T> assetRef) where T : Object;

	IEnumerator LoadAsync<T>(Balance.AssetRef<T> assetRef) where T : Object;

	bool IsBundleLoaded(string assetBundleName);
}
