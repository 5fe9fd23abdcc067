/*
 * Shows a reward for a card: a clone of the reward prefab is placed at the card's hero and
 * parented under this animator. Its button is then prepared with the event's item and count.
 */
using System.Collections;
using UnityEngine;

public class RewardAnimator : BattleEventAnimator
{
	[SerializeField]
	protected GameObject reward;

	[SimEventHandler]
	public IEnumerator Animate(AnimateRewardEvent ev)
	{
		BattleHero battleHero = PlayerSimContext.cards[ev.cardId];
		Transform transform = battleHero.transform;
		GameObject go = Scene.Instantiate(reward);
		Transform targetTransform = go.GetComponentInChildren<Transform>();
		targetTransform.position = transform.position;
		targetTransform.rotation = transform.rotation;
		// Passing true keeps the world position and rotation just set.
		go.transform.SetParent(gameObject.transform, true);
		RewardButton button = go.GetComponentInChildren<RewardButton>();
		button.Prepare(ev.item, ev.instanceCount);
		yield break;
	}
}
