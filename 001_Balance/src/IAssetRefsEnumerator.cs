/*
 * One method receiving an AssetRef list by reference, so implementers may replace it.
 */
using System.Collections.Generic;
using Balance;

public interface IAssetRefsEnumerator
{
	void GetAssetRefs(ref List<AssetRef> assetRefs);
}
