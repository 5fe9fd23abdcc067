/*
 * Exposes the arena attempt timer to the shared ConsumptionTimerManager logic, drawing its
 * capacity and restoration period from arena settings.
 */
namespace NetworkProtocol
{
	public class ArenaTimeManager : ConsumptionTimerManager
	{
		public ArenaTimeManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		public override ConsumptionTimer Timer
		{
			get
			{
				return env.Profile.Multiplayer.Arena.Timer;
			}
		}

		public override int MaxValue
		{
			get
			{
				// The timer's restorable capacity is maxAttempsInRow, while ChanceLeft and the
				// refill lock use the separate maxAttemps total.
				return B.gameSettings.arena.maxAttempsInRow;
			}
		}

		public override TimeSpanContainer RestorationPeriod
		{
			get
			{
				return B.gameSettings.arena.restorationPeriod;
			}
		}

		public int ChanceLeft
		{
			get
			{
				// For example, with maxAttemps 10 and 4 consumed, this returns 6.
				return B.gameSettings.arena.maxAttemps - Timer.Consumed;
			}
		}

		public override bool IsRefillLocked 
		{
			get 
			{
				// Once consumption reaches maxAttemps, refilling is locked even if restoration
				// time has passed.
				return Timer.Consumed >= B.gameSettings.arena.maxAttemps;
			}
		}
	}
}
