/*
 * Keeps the player's energy as renewable goods, stored in the profile. The cap grows with the team
 * level.
 */
namespace NetworkProtocol
{
	public class EnergyManager : RenewableGoodsManager
	{
		public EnergyManager(ILocalServicesEnvironment env) : base(env)
		{
		}

		public void AddEnergyReward(int amount)
		{
			// Rewards go through the Value property, so they are handled like any other change to
			// energy.
			Value += amount;
		}

		public override int MaxValue
		{
			// The cap is read from a curve over the team level, bounded by the maximum team level.
			get { return B.gameSettings.maxEnergy.GetInt(env.Profile.Level, B.gameSettings.maxTeamLevel); }
		}

		protected override int Value
		{
			get { return env.Profile.Energy.Value; }
			set { env.Profile.Energy.Value = value; }
		}

		public override TimeSpanContainer RestorationPeriod
		{
			get { return B.gameSettings.energyRestorationPeriod; }
		}
		protected override long Timestamp
		{
			get { return env.Profile.Energy.Timestamp; }
			set { env.Profile.Energy.Timestamp = value; }
		}


	}
}
