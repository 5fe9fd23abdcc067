/*
 * Implicit conversions let any of the five battle kinds be passed where a BattleSource is
 * expected. Each assignment goes through the property setter, which raises that kind's __isset
 * flag, so Write sends that field only. A null battle raises the flag but Write then sends nothing
 * for it.
 */
namespace NetworkProtocol.Battle
{
  /// <summary>
  /// Each conversion sets exactly one kind of battle, like the ones of BattleContext.
  /// </summary>
  public partial class BattleSource
  {
    public static implicit operator BattleSource(TestBattle battle)
    {
      return new BattleSource { TestBattle = battle };
    }

    public static implicit operator BattleSource(CampaignBattle battle)
    {
      return new BattleSource { CampaignBattle = battle };
    }

    public static implicit operator BattleSource(ArenaBattle battle)
    {
      return new BattleSource { ArenaBattle = battle };
    }

    public static implicit operator BattleSource(CrusadeBattle battle)
    {
      return new BattleSource { CrusadeBattle = battle };
    }

    public static implicit operator BattleSource(ChallengeBattle battle)
    {
      return new BattleSource { ChallengeBattle = battle };
    }
  }
}
