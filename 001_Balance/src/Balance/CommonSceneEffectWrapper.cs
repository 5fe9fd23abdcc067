/*
 * Holds scene-effect settings and turns them into a SceneEffectEvent for the battle animator,
 * converting disappearTicks to animation time and placing the effect on the left side unless the
 * caller is an enemy.
 */
using UnityEngine;

namespace Balance
{
	public class CommonSceneEffectWrapper : BalanceObject<CommonSceneEffectWrapper>
	{
		public AssetRef<BattleSceneEffect> effect;

		public int disappearTicks;
		public bool adjustToHeadAlly;
		public bool adjustToHeadEnemy;
		public int appearTicks = 1000;

		public BattleEvent GetBattleAnimationEvent(
				bool isEnemy,
				bool fullScreen,
				int disappearAfterTicks,
				CardId headAllyCardId,
				CardId headEnemyCardId
		)
		{
			// Each head card id is passed through only when its adjust flag is set; otherwise the
			// event gets (CardId)(-1) in its place.
			var sceneEvent = new CommonEffectsAnimator.SceneEffectEvent
			{
				effect = effect,
				disappearAfterSeconds = TickHelpers.TicksToAnimationTime(disappearTicks),
				leftSide = !isEnemy,
				fullScreen = fullScreen,
				headAllyCardId = adjustToHeadAlly ? headAllyCardId :(CardId)(-1),
				headEnemyCardId = adjustToHeadEnemy ? headEnemyCardId :(CardId)(-1),
			};
			return sceneEvent;
		}
	}
}
