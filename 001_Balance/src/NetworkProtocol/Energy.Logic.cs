using System;

namespace NetworkProtocol
{
  /// <summary>
  /// The player's energy, linked like SkillPoints to the manager that supplies the derived
  /// values: the environment calls SetEnergyManager before the members below are used.
  /// </summary>
  public partial class Energy
  {
    [NonSerialized]
    private EnergyManager energyManager;

    public void SetEnergyManager(EnergyManager manager)
    {
      energyManager = manager;
    }

    public int MaxEnergy { get { return energyManager.MaxValue; } }
    public TimeSpan TimeUntilNextRefill { get { return energyManager.TimeUntilNextRefill; } }
    public TimeSpan RestorationPeriod { get { return energyManager.RestorationPeriod.timeSpan; } }
  }
}
