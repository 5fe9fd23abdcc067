/*
 * Builds one consumption timer per challenge in the profile and refreshes them as a group through
 * the container. Limits come from balance data looked up by challenge name, while the live
 * counters stay in the profile.
 */
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Challenges;


namespace NetworkProtocol
{
	public class ChallengesManager : TimerManagerContainer
	{
		public ChallengesManager(ILocalServicesEnvironment env) : base(env)
		{
			challenges = new List<ChallengesTimer>();
			foreach (var challenge in env.Profile.Challenges.Challenges)
			{
				var timer = new ChallengesTimer(challenge.Name, env);
				managers.Add(timer);
				challenges.Add(timer);
			}
		}

		public ChallengesTimer this[string name]
		{
			// Returns null when no challenge has that name.
			get { return challenges.Find(x => x.Name == name); }
		}

		protected List<ChallengesTimer> challenges;

		public class ChallengesTimer : ConsumptionTimerManager
		{
			public ChallengesTimer(string name, ILocalServicesEnvironment env) : base(env)
			{
				Name = name;
			}

			public string Name { get; private set; }

			public Balance.Challenge challenge
			{
				get
				{
					return BalanceObject<Balance.Challenge>.Get(Name);
				}
			}

			/// <summary>
			/// The refillable maximum is the in-a-row limit. The total attempt limit is checked
			/// separately below.
			/// </summary>
			public override int MaxValue
			{
				get { return challenge.maxAttempsInRow; }
			}

			public override TimeSpanContainer RestorationPeriod
			{
				get { return challenge.restorationPeriod; }
			}

			public override bool IsRefillLocked
			{
				// Refills stop once total consumption reaches the challenge's maximum attempts.
				get { return Timer.Consumed >= challenge.maxAttemps; }
			}

			public int RemainAttemps
			{
				get { return challenge.maxAttemps - Timer.Consumed; }
			}

			public override ConsumptionTimer Timer
			{
				// The profile entry is searched by name on every access.
				get { return env.Profile.Challenges.Challenges.Find(x => x.Name == Name).Timer; }
			}
		}

	}
}
