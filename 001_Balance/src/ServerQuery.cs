using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using FullSerializer;
using UnityEngine;

/// <summary>
/// Posts a request object as JSON to a web url and hands the JSON answer, read as T, to the
/// callback; a failed call or an unreadable answer hands over null.
/// </summary>
public class ServerQuery : SingletonComponent<ServerQuery>
{
	private class Log : LogModule<LogModuleConfigs.Server>
	{
	}

	protected override void AwakeSingleton()
	{
	}

	/// <summary>
	/// With retry set, a failed call is repeated until an answer is read; the callback gets one
	/// answer either way.
	/// </summary>
	public IEnumerator GetResponse<T>(string url, Action<T> callback, object request, bool retry) where T : class
	{
		string json;
		fsJsonSerializer.TrySerialize(request, out json).AssertSuccessWithoutWarnings();
		var headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };

		T response = null;
		do
		{
			var www = new WWW(url, Encoding.UTF8.GetBytes(json), headers);
			yield return www;

			if (!string.IsNullOrEmpty(www.error))
			{
				Log.w("Query to {0} failed: {1}", url, www.error);
			}
			else if (fsJsonSerializer.TryDeserialize(www.text, out response).Failed)
			{
				Log.w("Query to {0} answered unreadable data: {1}", url, www.text);
				response = null;
			}
		}
		while (response == null && retry);

		callback(response);
	}
}
