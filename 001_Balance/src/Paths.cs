using System.IO;
using UnityEngine;

/// <summary>
/// Folders the game keeps its own files in.
/// </summary>
public static class Paths
{
    /// <summary>
    /// The private data folder (downloaded balance, emulated server profiles), created on first use.
    /// </summary>
    public static string privateDataPath
    {
        get { return Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "private")).FullName; }
    }
}
