using UnityEngine;

/// <summary>
/// The spawner attached to a hero whose card has one (card.spawner): shows the spawner start and
/// each spawn on its animator.
/// </summary>
public class HeroSpawnerPlayer : MonoBehaviour
{
	public Animator animator;

	public void Init(BattleHero hero)
	{
		transform.SetParent(hero.transform, false);
	}

	public void StartSpawner() { animator.Play("Start"); }
	public void Spawn() { animator.Play("Spawn"); }
}
