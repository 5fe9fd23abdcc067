using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The animated body of a battle hero (the hero prefab's root): plays the animator state for each
/// thing the hero does and holds the points effects and projectiles start from.
/// </summary>
public class HeroAnimationPlayer : MonoBehaviour
{
	public Animator animator;
	public Transform projectilePosition;
	public Transform prechargeEffectPosition;
	public bool widenShadowOnDeath;
	public bool loopEnable;

	/// <summary>
	/// Body parts by the part they stand for; a part missing here gives null.
	/// </summary>
	public List<BodyPart> bodyParts = new List<BodyPart>();

	/// <summary>
	/// While above zero the animator stands still.
	/// </summary>
	public ZeroCounterTrigger pauseAnimation;

	private float speed = 1f;
	private string currentState;

	[System.Serializable]
	public class BodyPart
	{
		public BattleHeroBodyPart part;
		public Transform transform;
	}

	public float Speed
	{
		get { return speed; }
		set
		{
			speed = value;
			if (!pauseAnimation.isActive)
				animator.speed = value;
		}
	}

	public void Init(BattleHero hero)
	{
		pauseAnimation = new ZeroCounterTrigger(paused => animator.speed = paused ? 0f : speed);
		OnIdle();
	}

	public Transform GetBodyPart(BattleHeroBodyPart part)
	{
		var found = bodyParts.Find(b => b.part == part);
		return found == null ? null : found.transform;
	}

	public void Play(string stateName)
	{
		currentState = stateName;
		animator.Play(stateName);
	}

	public void OnIdle() { Play("Idle"); }
	public void OnRun(float moveSpeed) { Play("Run"); }
	public void OnAttack(BattleHero target) { Play("Attack"); }
	public void LaunchProjectile(BattleHero target, float flightTime) { Play("Attack"); }
	public void OnUseSkill(int skillIndex) { Play("Skill" + skillIndex); }
	public void OnApplyDamage(bool start) { if (start) Play("Damage"); }
	public void OnStun() { Play("Stun"); }
	public void OnVictory() { Play("Victory"); }
	public void OnDie(int deathType) { Play("Death"); }

	public void PauseAnimation() { pauseAnimation++; }

	/// <summary>
	/// Plays the current state again from normalizedTime (0 start, 1 end).
	/// </summary>
	public void RestartCurrentAnimationFrom(float normalizedTime)
	{
		animator.Play(currentState, -1, normalizedTime);
	}
}
