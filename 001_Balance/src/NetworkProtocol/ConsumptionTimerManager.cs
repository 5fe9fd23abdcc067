/*
 * Adapts renewable goods to a profile-stored consumption timer, and tracks how much has been used
 * in total along with the current value and timestamp.
 */
namespace NetworkProtocol
{
	public abstract class ConsumptionTimerManager : RenewableGoodsManager
	{
		public ConsumptionTimerManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		public abstract ConsumptionTimer Timer { get; }

		protected override int Value
		{
			get { return Timer.Value; }
			set
			{
				// A drop counts as consumption. For example, going from 5 to 3 gives a delta of 2,
				// which is added to Consumed. A rise is not counted, but any change raises
				// ValueUpdated.
				int delta = Timer.Value - value;
				Timer.Value = value;
				if (delta > 0) 
				{
					Timer.Consumed += delta;
				}
				if (delta != 0)
				{
					ValueUpdated(delta);
				}
			}
		}

		protected override long Timestamp
		{
			get { return Timer.Timestamp; }
			set { Timer.Timestamp = value; }
		}
	}
}
