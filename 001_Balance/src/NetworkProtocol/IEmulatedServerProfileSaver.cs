namespace NetworkProtocol
{
	/// <summary>
	/// Stores the emulated server's profile of the current player.
	/// </summary>
	public interface IEmulatedServerProfileSaver
	{
		void SaveServerProfile();
	}
}
