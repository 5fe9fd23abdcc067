using Balance;

namespace NetworkProtocol.Campaign
{
  /// <summary>
  /// Points at one entry of the campaign map: stage index, entry index in the stage, and mode.
  /// Elite levels exist only for replayable entries.
  /// </summary>
  public partial class LevelBalanceRef
  {
    public Balance.Stage stageRef
    {
      get { return B.gameSettings.map.stages[Stage]; }
    }

    public Balance.MapEntry mapEntry
    {
      get { return stageRef.entries[Level]; }
    }

    public Balance.CampaignLevel campaignLevel
    {
      get { return Mode == Mode.Normal ? mapEntry.normalLevel : mapEntry.eliteLevel; }
    }

    /// <summary>
    /// True for the last entry of its stage in this mode (for elite, the last replayable one).
    /// </summary>
    public bool IsLastInStage
    {
      get { return Level == stageRef.GetLastStageLevelIndex(Mode); }
    }

    /// <summary>
    /// True when another elite level follows this one in the same stage.
    /// </summary>
    public bool HasNextEliteInStage
    {
      get { var next = GetNextEliteLevel(); return next != null && next.Stage == Stage; }
    }

    /// <summary>
    /// Position of the entry counted over the whole map, from 0.
    /// </summary>
    public int GlobalLevel
    {
      get
      {
        var stages = B.gameSettings.map.stages;
        var result = Level;
        for (int i = 0; i < Stage; i++)
          result += stages[i].entries.Length;
        return result;
      }
    }

    /// <summary>
    /// The following entry in the same mode, going on to the next stage; null after the last.
    /// </summary>
    public LevelBalanceRef GetNextLevel()
    {
      var stages = B.gameSettings.map.stages;
      if (Level + 1 < stages[Stage].entries.Length)
        return new LevelBalanceRef { Stage = Stage, Level = Level + 1, Mode = Mode };
      if (Stage + 1 < stages.Length)
        return new LevelBalanceRef { Stage = Stage + 1, Level = 0, Mode = Mode };
      return null;
    }

    public LevelBalanceRef GetNextEliteLevel()
    {
      return FindElite(1);
    }

    public LevelBalanceRef GetPrevEliteLevel()
    {
      return FindElite(-1);
    }

    /// <summary>
    /// Walks the map from this entry in the given direction to the nearest replayable entry.
    /// </summary>
    private LevelBalanceRef FindElite(int step)
    {
      var stages = B.gameSettings.map.stages;
      int stage = Stage, level = Level;
      while (true)
      {
        level += step;
        while (stage >= 0 && stage < stages.Length && (level < 0 || level >= stages[stage].entries.Length))
        {
          stage += step;
          if (stage < 0 || stage >= stages.Length)
            return null;
          level = step > 0 ? 0 : stages[stage].entries.Length - 1;
        }
        if (stage < 0 || stage >= stages.Length)
          return null;
        if (stages[stage].entries[level].replayable)
          return new LevelBalanceRef { Stage = stage, Level = level, Mode = Mode.Elite };
      }
    }
  }
}
