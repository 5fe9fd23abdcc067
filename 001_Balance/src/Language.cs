using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts. Each language has a plain strings file, Resources/Localization/&lt;language&gt;.txt,
/// one "key=text" a line; the device language is used when it has a file, English otherwise. A key
/// without a text comes back as keyMissingPrefix + key + keyMissingPrefix.
/// </summary>
public static class Language
{
	public const string keyMissingPrefix = "#";

	private static Dictionary<string, string> texts;
	private static SystemLanguage current;

	public static SystemLanguage CurrentLanguage()
	{
		Load();
		return current;
	}

	public static string Get(string key)
	{
		Load();
		string text;
		return texts.TryGetValue(key, out text) ? text : keyMissingPrefix + key + keyMissingPrefix;
	}

	private static void Load()
	{
		if (texts != null)
			return;
		current = Application.systemLanguage;
		var file = Resources.Load<TextAsset>("Localization/" + current);
		if (file == null)
		{
			current = SystemLanguage.English;
			file = Resources.Load<TextAsset>("Localization/" + current);
		}
		texts = new Dictionary<string, string>();
		if (file == null)
			return;
		foreach (var line in file.text.Split('\n'))
		{
			var separator = line.IndexOf('=');
			if (separator > 0)
				texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
		}
	}
}
