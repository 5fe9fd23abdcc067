/*
 * Declares an empty log module configuration type for the battle field.
 */
namespace LogModuleConfigs
{
	public class BattleField : LogModuleConfig<BattleField>
	{
	}
}
