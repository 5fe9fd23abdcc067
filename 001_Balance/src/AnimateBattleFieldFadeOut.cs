/// <summary>
/// Plain battle event carrying a single float time value, nothing else.
/// </summary>
public class AnimateBattleFieldFadeOut : BattleEvent<AnimateBattleFieldFadeOut>
{
	public float time;
}
