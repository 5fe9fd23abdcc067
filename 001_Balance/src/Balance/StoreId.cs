/*
 * Serializable store identifiers: each subclass pairs the configured storeId string with a fixed
 * OpenIAB store name for the editor test store, Google Play or iOS.
 */
using System;

namespace Balance
{
    [Serializable]
    public abstract class StoreId
    {
        public string storeId;
        public abstract string store { get; }
    }
	
	[Serializable]
	public class EditorTestStoreId : StoreId
	{
		public override string store
		{
			get
			{
				return OnePF.OpenIAB_Editor.STORE;
			}
		}
	} 
	
	[Serializable]
	public class GooglePlayStoreId : StoreId
	{
		public override string store
		{
			get
			{
				return OnePF.OpenIAB_Android.STORE_GOOGLE;
			}
		}
	}
	
	[Serializable]
	public class iOSStoreId : StoreId
	{
		public override string store
		{
			get
			{
				return OnePF.OpenIAB_iOS.STORE;
			}
		}
	}
}
