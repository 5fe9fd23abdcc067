using System.Collections.Generic;

namespace NetworkProtocol
{
	/// <summary>
	/// Reacts to client messages newly received from the server (by their ids).
	/// </summary>
	public interface IClientMessageHandler
	{
		void Handle(List<long> ids);
	}
}
