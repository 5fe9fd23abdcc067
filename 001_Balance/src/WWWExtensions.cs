using System.Collections;
using UnityEngine;

/// <summary>
/// Waiting on a request and reading its HTTP status.
/// </summary>
public static class WWWExtensions
{
	public static IEnumerator Wait(this WWW www)
	{
		while (!www.isDone)
			yield return null;
	}

	public static bool IsDone(this WWW www)
	{
		return www.isDone;
	}

	/// <summary>
	/// The code from the status line ("HTTP/1.1 200 OK"), or 0 when there is none.
	/// </summary>
	public static int GetResponseStatusCode(this WWW www)
	{
		string status;
		int code;
		if (www.responseHeaders == null || !www.responseHeaders.TryGetValue("STATUS", out status))
			return 0;
		var parts = status.Split(' ');
		return parts.Length > 1 && int.TryParse(parts[1], out code) ? code : 0;
	}
}
