/*
 * Applies every queued purchase message through MoneyManager whenever any are pending.
 * ApplyHardPurchase removes each message by id, so the queue empties after a refresh.
 */
using NetworkProtocol.Server;

namespace NetworkProtocol
{
	public class PurchaseTimeManager : ManagerBase, ITimeBasedManager
	{
		public PurchaseTimeManager(ILocalServicesEnvironment env) : base(env) {}


		bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
		{
			return ShouldRefresh();
		}

		void ITimeBasedManager.RefreshTimeBasedManager()
		{
			if(ShouldRefresh()) {
				var messages = env.ClientMessageBox.GetAll<PurchaseClientMessage>();
				foreach(var m in messages) {
					env.MoneyManager.ApplyHardPurchase(m.Id);
				}
			}
		}

		private bool ShouldRefresh()
		{
			var messages = env.ClientMessageBox.GetAll<PurchaseClientMessage>();
			return messages.Count != 0;
		}
	}
}
