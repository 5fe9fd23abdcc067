namespace NetworkProtocol
{
	/// <summary>
	/// The login token of the current server.
	/// </summary>
	public interface IAccessTokenAccessor
	{
		NetworkProtocol.Server.AccessToken AccessToken { get; set; }

		/// <summary>
		/// Drops the cached token only.
		/// </summary>
		void Reset();

		/// <summary>
		/// Drops the cached and the stored token.
		/// </summary>
		void Clear();
	}
}
