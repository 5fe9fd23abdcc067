/*
 * Exposes battle and per-player simulation contexts and takes BattleEvent arguments as params.
 */
using System.Collections.Generic;

public interface IBattlePlayer
{
	BattleSimContext battleSimContext { get; }

	BattlePlayerSimContext battlePlayerSimContext { get; }

	void InjectBattleEvents(params BattleEvent[] battleEvents);
}
