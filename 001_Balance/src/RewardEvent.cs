/// <summary>
/// Reward event carrying a single count and nothing else.
/// </summary>
public class RewardEvent : BattleEvent<RewardEvent>
{
    public int count;
}
