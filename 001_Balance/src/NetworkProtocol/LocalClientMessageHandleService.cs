/*
 * Forwards each batch of new client message ids to every handler the environment lists, in the
 * order they are enumerated.
 */
using System.Collections.Generic;
using NetworkProtocol.Server;

namespace NetworkProtocol
{
	public class LocalClientMessageHandleService:ClientMessageHandleService.Iface
	{
		private readonly ILocalServicesEnvironment env;

		public LocalClientMessageHandleService(ILocalServicesEnvironment env)
		{
			this.env = env;
		}

		public void OnRecieveNewClientMessages(List<long> ids)
		{
			foreach (var handler in env.ClientMessageHandlers)
				handler.Handle(ids);
		}
	}
}
