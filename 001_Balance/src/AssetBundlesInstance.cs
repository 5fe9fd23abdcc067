using System.Collections.Generic;

/// <summary>
/// The set of asset bundles in use: where they came from and which version they are.
/// </summary>
public class AssetBundlesInstance
{
    public string source;
    public string version;
    /// <summary>
    /// Where each bundle came from, by bundle name.
    /// </summary>
    public Dictionary<string, string> sources = new Dictionary<string, string>();

    public string SourceWithVersion { get { return string.Format("{0}:{1}", source, version); } }

    public string Description { get { return string.Format("{0}, {1} bundles", SourceWithVersion, sources.Count); } }
}
