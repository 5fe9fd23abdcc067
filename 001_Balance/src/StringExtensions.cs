using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// String and byte helpers.
/// </summary>
public static class StringExtensions
{
	/// <summary>
	/// At most maxLength characters, the cut shown with an ellipsis: "abcdefgh" at 6 gives "abcdef…".
	/// </summary>
	public static string TrimWithEllipse(this string text, int maxLength)
	{
		if (text == null || text.Length <= maxLength)
		{
			return text;
		}
		return text.Substring(0, maxLength) + "…";
	}

	public static string FirstCharacterToLower(this string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		return char.ToLowerInvariant(text[0]) + text.Substring(1);
	}

	/// <summary>
	/// The MD5 of the text's UTF-8 bytes, as 32 lower-case hex digits.
	/// </summary>
	public static string GetMD5AsHex(this string text)
	{
		using (var md5 = MD5.Create())
		{
			var hash = md5.ComputeHash(text.ToUtf8Bytes());
			var result = new StringBuilder(hash.Length * 2);
			foreach (var b in hash)
			{
				result.Append(b.ToString("x2"));
			}
			return result.ToString();
		}
	}

	/// <summary>
	/// The text with every character a file name can't hold replaced by '_'.
	/// </summary>
	public static string GetSafeFileName(this string text)
	{
		var invalid = Path.GetInvalidFileNameChars();
		var result = new StringBuilder(text.Length);
		foreach (var c in text)
		{
			result.Append(Array.IndexOf(invalid, c) >= 0 || c == '/' || c == '\\' || c == ':' ? '_' : c);
		}
		return result.ToString();
	}

	public static byte[] ToUtf8Bytes(this string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	public static string ToBase64String(this byte[] bytes)
	{
		return Convert.ToBase64String(bytes);
	}

	public static byte[] ToBytesFromBase64(this string text)
	{
		return Convert.FromBase64String(text);
	}

	/// <summary>
	/// The items as text for the log: "[a, b]", or "null".
	/// </summary>
	public static string ToDebugString<T>(this IEnumerable<T> items)
	{
		return items == null ? "null" : "[" + string.Join(", ", items) + "]";
	}
}
