using System;

namespace Balance
{
	/// <summary>
	/// Where a player is sent when the server requires a newer client.
	/// </summary>
	public class ClientUpdateData : SingletonBalanceObject<ClientUpdateData>
	{
		[Serializable]
		public class StoreUrl
		{
			public AppStore store;
			public string url;
		}

		public StoreUrl[] storeUrls = new StoreUrl[0];
		public string defaultUrl;

		/// <summary>
		/// The URL for this build's store, or defaultUrl when it has none.
		/// </summary>
		public string GetUpdateUrl()
		{
			var storeUrl = Array.Find(storeUrls, x => x.store == GameApplication.AppStore);
			return storeUrl != null ? storeUrl.url : defaultUrl;
		}
	}
}
