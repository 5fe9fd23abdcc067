namespace NetworkProtocol.Campaign
{
  public partial class Info
  {
    /// <summary>
    /// The progress of a level. A level the player has not reached yet comes back as a new entry
    /// marked NotFouned, not added to Levels.
    /// </summary>
    public StageLevel this[LevelBalanceRef levelRef]
    {
      get
      {
        var level = Levels == null ? null : Levels.Find(l => l.LevelRef.Stage == levelRef.Stage && l.LevelRef.Level == levelRef.Level);
        if (level != null)
          return level;
        if (Levels == null)
          Levels = new System.Collections.Generic.List<StageLevel>();
        return new StageLevel { LevelRef = levelRef.Copy(), NotFouned = true };
      }
    }

    /// <summary>
    /// The furthest level reached (highest stage, then highest entry); null before any.
    /// </summary>
    public StageLevel LastLevel
    {
      get
      {
        StageLevel last = null;
        if (Levels != null)
          foreach (var l in Levels)
            if (last == null || l.LevelRef.Stage > last.LevelRef.Stage
                || (l.LevelRef.Stage == last.LevelRef.Stage && l.LevelRef.Level > last.LevelRef.Level))
              last = l;
        return last;
      }
    }

    public int LastStage
    {
      get { var last = LastLevel; return last == null ? 0 : last.LevelRef.Stage; }
    }

    public bool HasNextStage(int stage)
    {
      return Levels != null && Levels.Exists(l => l.LevelRef.Stage > stage);
    }

    public bool HasPrevStage(int stage)
    {
      return stage > 0;
    }
  }
}
