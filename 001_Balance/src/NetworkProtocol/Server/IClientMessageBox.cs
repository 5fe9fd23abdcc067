using System;
using System.Collections.Generic;
using Thrift.Protocol;

namespace NetworkProtocol.Server
{
	/// <summary>
	/// Reading the client message box. Messages above the last seen id are not visible.
	/// </summary>
	public interface IGetClientMessage
	{
		bool Has(long messageId);
		MessageToClient<T> Get<T>(long messageId) where T : TBase, IMessageToClient;
		List<MessageToClient<T>> GetAll<T>() where T : TBase, IMessageToClient;
		MessageToClient<T> GetLatest<T>(bool ensured = true) where T : TBase, IMessageToClient;
	}

	/// <summary>
	/// Adding the messages the server sends.
	/// </summary>
	public interface IAddClientMessage
	{
		event Action<List<MessageToClient>> onAdd;
		void AddAny(List<MessageToClient> newMessages);
		void AddEnsure<MessageOfTypeAdded>(List<MessageToClient> newMessages) where MessageOfTypeAdded : TBase, IMessageToClient;
	}

	/// <summary>
	/// Removing messages; each removal is reported to the server through the server message box.
	/// </summary>
	public interface IRemoveClientMessage
	{
		void Remove(long messageId);
		void RemoveAll<T>() where T : TBase, IMessageToClient;
		MessageToClient<T> GetAndRemove<T>(long messageId) where T : TBase, IMessageToClient;
	}

	/// <summary>
	/// The game's view of the box (R.messageBox): it reads and adds, the services remove.
	/// </summary>
	public interface IGameClientMessageBox : IGetClientMessage, IAddClientMessage
	{
	}

	/// <summary>
	/// The local services' view of the box (ILocalServicesEnvironment.ClientMessageBox).
	/// </summary>
	public interface IServicesClientMessageBox : IGetClientMessage, IRemoveClientMessage
	{
	}
}
