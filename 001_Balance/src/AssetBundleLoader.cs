using System.Collections;

/// <summary>
/// Brings the asset bundles in before the UI needs them. This build ships no bundles, so the set is
/// the built-in one, whose assets are blank placeholders (see AssetBundleAccessor).
/// </summary>
public class AssetBundleLoader : SingletonComponent<AssetBundleLoader> {
    private const string kAssetBundlesSourceBuiltIn = "bi";

    public AssetBundlesInstance AssetBundlesInstance { get; private set; }

    protected override void AwakeSingleton() {
    }

    public IEnumerator LoadAssetBundles() {
        AssetBundlesInstance = new AssetBundlesInstance { source = kAssetBundlesSourceBuiltIn, version = GameApplication.Version };
        Log.i("Asset bundles: {0}", AssetBundlesInstance.Description);
        yield break;
    }

    private class Log : LogModule<LogModuleConfigs.Application> {
    }
}
