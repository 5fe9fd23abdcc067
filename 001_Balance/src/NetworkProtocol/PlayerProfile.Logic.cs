using System.Collections.Generic;
using Balance;

namespace NetworkProtocol
{
  /// <summary>
  /// The player's whole progress. Snapshots are copies kept by name beside the profile (not sent
  /// or saved), so windows can show what changed since they were taken.
  /// </summary>
  public partial class PlayerProfile
  {
    private const string DefaultSnapshot = "default";

    [System.NonSerialized]
    private Dictionary<string, PlayerProfile> snapshots;

    public void MakeSnapshot(string name = DefaultSnapshot)
    {
      if (snapshots == null)
        snapshots = new Dictionary<string, PlayerProfile>();
      snapshots[name] = Copy();
    }

    /// <summary>
    /// The copy taken under the name, or null when there is none.
    /// </summary>
    public PlayerProfile GetSnapshot(string name = DefaultSnapshot)
    {
      PlayerProfile snapshot;
      return snapshots != null && snapshots.TryGetValue(name, out snapshot) ? snapshot : null;
    }

    public global::NetworkProtocol.Campaign.Info CampaignMode(global::NetworkProtocol.Campaign.Mode mode)
    {
      return mode == global::NetworkProtocol.Campaign.Mode.Normal ? Campaign : EliteCampaign;
    }

    public global::NetworkProtocol.Campaign.StageLevel GetCampaignLevel(global::NetworkProtocol.Campaign.LevelBalanceRef levelRef)
    {
      return CampaignMode(levelRef.Mode)[levelRef];
    }

    public global::NetworkProtocol.Campaign.StageLevel GetCampaignLevel(int stage, int level, global::NetworkProtocol.Campaign.Mode mode)
    {
      return GetCampaignLevel(new global::NetworkProtocol.Campaign.LevelBalanceRef { Stage = stage, Level = level, Mode = mode });
    }

    /// <summary>
    /// Team experience gained since the profile had the given experience and level, counting the
    /// experience of every level passed in between.
    /// </summary>
    public int GetExperienceDelta(int experience, int level)
    {
      var delta = Experience - experience;
      for (int l = level; l < Level; l++)
        delta += B.gameSettings.teamExpByLevel.GetExperience(l);
      return delta;
    }

    /// <summary>
    /// A generator seeded with the current seed; each use moves the seed on, so the server
    /// replaying the same transactions draws the same numbers.
    /// </summary>
    public System.Random RandomGenerator
    {
      get { return new System.Random(CurrentRandomSeed++); }
    }

    public int TicketsCount
    {
      get { return Inventory.ItemAmount(CommonItems.Ticket); }
    }
  }
}
