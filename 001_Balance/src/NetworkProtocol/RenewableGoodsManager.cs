/*
 * A capped amount that restores itself one unit per RestorationPeriod, timed from Timestamp
 * against env.TrustedTime, up to MaxValue. Subclasses store Value and Timestamp and define the cap
 * and the period. The time-based refresh checks CanBeRefilled, and then RefillValue credits every
 * whole period that has elapsed. Use spends units and restarts the clock when spending from full.
 */
using UnityEngine;
using Balance;
using System;

namespace NetworkProtocol
{
	public abstract class RenewableGoodsManager : ManagerBase, ITimeBasedManager
	{
		protected abstract int  Value { get; set; }
		public    abstract int  MaxValue { get; }
		public    abstract TimeSpanContainer RestorationPeriod { get; }
		protected abstract long Timestamp { get; set; }

		public delegate void OnValueUpdateDelegate(int delta);
		public event OnValueUpdateDelegate OnValueUpdate = delegate(int a) { };
		
		public RenewableGoodsManager(ILocalServicesEnvironment env) : base(env) {}

		bool ITimeBasedManager.ShouldRefreshTimeBasedManager()
		{
			return CanBeRefilled;
		}

		void ITimeBasedManager.RefreshTimeBasedManager()
		{
			// This is checked again because the refresh can be called without a preceding
			// ShouldRefreshTimeBasedManager call.
			if (!CanBeRefilled)
			{
				return;
			}

			RefillValue();
		}

		/// <summary>
		/// Subclasses override this to pause restoration; while it returns true, CanBeRefilled is
		/// false.
		/// </summary>
		public virtual bool   IsRefillLocked { get { return false; } }
		public bool            IsFull { get { return Value >= MaxValue; } }
		public TimeSpan  TimeUntilNextRefill
		{
			get
			{
				if (IsFull)
				{
					return TimeSpan.Zero;
				}

				// Example: with a 10-minute period and 4 minutes since the last refill, this gives
				// 6 minutes; once overdue the difference turns negative and is clamped to zero
				// until a refill runs.
				TimeSpan timeLeft = RestorationPeriod - TimeSincePrevRefill;

				if (timeLeft < TimeSpan.Zero)
				{
					timeLeft = TimeSpan.Zero;
				}

				return timeLeft;
			}
		}
		
		private bool           CanBeRefilled
		{
			get
			{
				return !IsFull && TimeSincePrevRefill >= RestorationPeriod && !IsRefillLocked;
			}
		}

		protected TimeSpan TimeSincePrevRefill
		{
			get
			{
				return env.TrustedTime - Timestamp.ToDateTimeFromUnixTimestamp();
			}
		}
		
		public void Use(int amount = 1)
		{
			if (amount < 0)
			{
				throw new ArgumentOutOfRangeException(GetType().Name + " Use cannot be less than 0");
			}
			
			if (Value - amount < 0)
			{
				throw new ArithmeticException(GetType().Name + " Not enough");
			}
			
			// Timestamp is not advanced while the value is full, so the period starts fresh at the
			// first spend instead of counting idle time spent at the cap.
			if (Value >= MaxValue)
			{
				Timestamp = env.TrustedTime.ToUnixTimestamp();
			}

			Value -= amount;
		}
		
		protected void RefillValue()
		{
			// Example: a 10-minute period with 25 minutes elapsed gives 2.5, so 2 units are added
			// and a 5-minute remainder is kept.
			double rawMultiplier = (double)TimeSincePrevRefill.Ticks / RestorationPeriod.timeSpan.Ticks;
			int multiplier = (int)Math.Floor(rawMultiplier);
			double fractional = rawMultiplier - multiplier;
            TimeSpan fractionalTs = TimeSpan.FromTicks((long)(RestorationPeriod.timeSpan.Ticks * fractional));
			
			Value = Mathf.Min(Value + multiplier, MaxValue);
			// Backdating Timestamp by the remainder carries partial progress over, so the next
			// unit arrives 5 minutes later; at the cap the remainder is dropped.
			Timestamp = (env.TrustedTime - (IsFull ? TimeSpan.Zero : fractionalTs)).ToUnixTimestamp();
		}
		
		protected void ValueUpdated(int delta)
		{
			// Events can be raised only inside the declaring class, so subclasses call this to
			// notify listeners; the empty default handler means no subscriber is required.
			OnValueUpdate(delta);
		}
	}
}
