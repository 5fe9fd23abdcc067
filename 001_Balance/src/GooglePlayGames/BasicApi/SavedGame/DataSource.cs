/*
 * Choice of reading saved games from cache or network, or from network only.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum DataSource
	{
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}
}
