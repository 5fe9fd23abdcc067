/*
 * Plain data holder for one finished battle: type, outcome, stars, rewards and campaign or
 * challenge context.
 */
using Balance;

using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Campaign;

public class BattleResults
{
	public BattleType type;
	public bool win;
	public int stars;
	public ItemStack[] rewards;
	public LevelBalanceRef campaignLevel;
	public Challenge.Type challengeType;
}
