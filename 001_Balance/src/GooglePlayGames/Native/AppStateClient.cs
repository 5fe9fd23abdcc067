/*
 * Internal client that saves or loads slot state and reports the outcome to an
 * OnStateLoadedListener.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native
{
	internal interface AppStateClient
	{
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
		void LoadState(int slot, OnStateLoadedListener listener);
	}
}
