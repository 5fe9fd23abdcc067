using System.Collections.Generic;
using Balance;

/// <summary>
/// One loaded balance: its metadata, every balance object of its "Data" list and the asset
/// references met while reading them.
/// </summary>
public class BalanceInstance {
    public BalanceMetadata metadata;
    /// <summary>
    /// Every balance object is defined once at the top level of "Data"; fields of other objects
    /// point at it with "$ref", so a definition comes before its first reference.
    /// </summary>
    public List<BalanceObject> data;
    public List<AssetRef> allAssetRefs;
    /// <summary>
    /// Where the balance came from: "bi" for built-in, "d-xmlv&lt;ver&gt;" for a download, or a
    /// file path.
    /// </summary>
    public string source;

    public string Version { get { return metadata.Version; } }

    public string SourceWithVersion { get { return string.Format("{0}:{1}", source, Version); } }

    public string Description { get { return string.Format("{0}, {1} objects, {2}", SourceWithVersion, data == null ? 0 : data.Count, metadata); } }
}
