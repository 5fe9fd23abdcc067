/*
 * Holds inspector-set data for a hero effect, with precharge and disappear tick counts; skipWait
 * is true when either the skip flag or the take-ticks-from-skill flag is set.
 */
namespace Balance
{
	public class CommonHeroEffectWrapper : BalanceObject<CommonHeroEffectWrapper>
	{
		public AssetRef<BattleHeroEffect> heroEffect;
		public int prechargeTicks;
		[FullInspector.InspectorHideIf("disappearTicksFromSkill")]
		public int disappearTicks;
		[FullInspector.InspectorHideIf("disappearTicksFromSkill")]
		public bool skipDisappearWait;
		public bool disappearTicksFromSkill;

		public bool skipWait
		{
			get
			{
				return skipDisappearWait || disappearTicksFromSkill;
			}
		}
	}
}
