/*
 * Builds the list of battle animators when this object wakes. Clones of the inspector-assigned
 * prefabs come first, then a fixed set of animator components added to this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleAnimators : MonoBehaviour
{
	/// <summary>
	/// Prefabs cloned in Awake; the prefabs themselves are never added to Animators.
	/// </summary>
	public BattleEventAnimator[] animators;

	/// <summary>
	/// Filled only in Awake, so it is null before Awake runs.
	/// </summary>
	public List<BattleEventAnimator> Animators
	{
		get;
		private set;
	}

	private void Awake()
	{
		Animators = new List<BattleEventAnimator>();
		BattleEventAnimator[] array = animators;
		foreach (BattleEventAnimator animator in array)
		{
			BattleEventAnimator result = Scene.Instantiate(animator);
			// Clones are parented under this object, so destroying it also destroys them.
			result.transform.SetParent(base.transform);
			Animators.Add(result);
		}
		// These components are created at runtime, not from prefabs, so they start with default
		// field values.
		Animators.Add(base.gameObject.AddComponent<ApplyDamageAnimator>());
		Animators.Add(base.gameObject.AddComponent<AttackAnimator>());
		Animators.Add(base.gameObject.AddComponent<DeathAnimator>());
		Animators.Add(base.gameObject.AddComponent<UpdateHpAnimator>());
		Animators.Add(base.gameObject.AddComponent<CommonEffectsAnimator>());
		Animators.Add(base.gameObject.AddComponent<VictoryAnimator>());
		Animators.Add(base.gameObject.AddComponent<SpeedChangeAnimator>());
		Animators.Add(base.gameObject.AddComponent<HeroCloneAnimator>());
		Animators.Add(base.gameObject.AddComponent<ParticleEffectsAnimator>());
		Animators.Add(base.gameObject.AddComponent<SkillActionsAnimator>());
		Animators.Add(base.gameObject.AddComponent<SoundsPlayer>());
		Animators.Add(base.gameObject.AddComponent<CultistHeroAnimator>());
	}
}
