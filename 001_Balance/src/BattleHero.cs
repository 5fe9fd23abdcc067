/*
 * Drives the on-screen view of one battle card. It pools an animation player, and a spawner player
 * when the card has one, and follows the simulated card's position each frame. It keeps a list of
 * attached visual effects that can be stacked, laid out, paused and removed. Four counter
 * triggers, created in Init, handle hiding by depth, raising to the full-screen sorting layer,
 * pausing animations and marking the hero as a full-screen performer. Paused animators, particle
 * systems and effects are recorded so the same objects can be restarted when the pause ends.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using NetworkProtocol;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol.Battle;
using System.Linq;
using UnityEngine;


public class BattleHero : MonoBehaviour
{
	/// <summary>
	/// Smoothing time passed to Vector3.SmoothDamp in Update.
	/// </summary>
	private const float kUpdateTime = 0.1f;
	[SerializeField] protected Transform position;
	[SerializeField] protected Animator shadow;
	[SerializeField] protected ShadowFollower shadowFollower;
	[SerializeField] private Transform pivot;
	/// <summary>
	/// These stay null until Init runs, so ShowByZ, HideByZ, PauseAnimations and the other counter
	/// methods need Init first.
	/// </summary>
	private ZeroCounterTrigger screenTrigger;
	private ZeroCounterTrigger zHiddennessTrigger;
	private ZeroCounterTrigger pauseAnimationTrigger;
	private ZeroCounterTrigger fullScreenPerformerTrigger;
	public BattleHeroUI UI { get; private set; }
	public BattleCardPlayerContext battleCard { get; private set; }
	public HeroAnimationPlayer animationPlayer { get; private set; }
	public HeroSpawnerPlayer spawnerPlayer { get; private set; }
	public bool fullScreenPerformer { get; private set; }

	/// <summary>
	/// WholeHero returns the root position transform. A part the animation player can't find logs a
	/// warning and also falls back to that transform.
	/// </summary>
	public Transform GetBodyPart(BattleHeroBodyPart part = BattleHeroBodyPart.WholeHero)
	{
		if (part == BattleHeroBodyPart.WholeHero)
			return position;
		var tr = animationPlayer.GetBodyPart(part);
		if (tr == null)
		{
			Log.w("Can't find body part {0} for {1}", part, animationPlayer.name);
			return position;
		}
		return tr;
	}

	public bool dead { get; private set; }

	/// <summary>
	/// Init replaces this list, so effects added before Init are forgotten.
	/// </summary>
	private List<BattleHeroEffect> effects = new List<BattleHeroEffect>();
	/// <summary>
	/// Objects paused by UpdateAnimationPause or AddEffect, kept so the resume pass restarts
	/// exactly these objects.
	/// </summary>
	private HashSet<BattleHeroEffect> effectsToResume = new HashSet<BattleHeroEffect>();
	private HashSet<Animator> animatorsToResume = new HashSet<Animator>();
	private HashSet<ParticleSystem> particleSystemsToResume = new HashSet<ParticleSystem>();

	/// <summary>
	/// SmoothDamp's running velocity, carried between frames through the ref argument.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	/// <summary>
	/// Depth saved by the hide callback and restored when the hero is shown again.
	/// </summary>
	private float z = 0;
	private bool lookForward = false;
	/// <summary>
	/// The setter flips the X scale only when the value changes, so setting the same value twice
	/// does not flip the hero back.
	/// </summary>
	public bool LookForward
	{
		get { return lookForward; }
		set
		{
			if (value != lookForward)
			{
				lookForward = value;
				position.transform.InvertScaleX();
			}
		}
	}

	/// <summary>
	/// Calling Init again reuses the existing UI, animation player and spawner, because each is
	/// fetched only while it is still unset. The effect list and all four triggers are rebuilt on
	/// every call.
	/// </summary>
	public void Init(CardInstance card, BattleCardPlayerContext battleCard = null)
	{
		this.battleCard = battleCard;
		effects = new List<BattleHeroEffect>();
		if (UI == null)
		{
			var uis = GetComponentsInChildren<BattleHeroUI>(true);
			if (uis.Length > 0)
				UI = uis[0];
		}
		if (UI != null)
			UI.Init(card, battleCard != null && battleCard.IsEnemy);

		if (animationPlayer == null)
		{
			animationPlayer = Scene.poolManager.Get<HeroAnimationPlayer>(card.detail.heroPrefab.asset);
			animationPlayer.Init(this);
		}
		if (!spawnerPlayer && card.card.spawner)
		{
			spawnerPlayer = Scene.poolManager.Get<HeroSpawnerPlayer>(card.card.spawner.spawnerPrefab.asset);
			spawnerPlayer.Init(this);
		}

		// lookForward starts false, so the first Init flips the scale once.
		LookForward = true;
		// On hide it saves the current z and moves the hero to z 10000. On show it restores the
		// saved z.
		zHiddennessTrigger = new ZeroCounterTrigger(Hide =>
		{
			if (Hide)
				z = position.position.z;
			position.SetZ(!Hide ? z : 10000);
		});
		screenTrigger = new ZeroCounterTrigger(IsRaisedOnScreen => UpdateSortingLayer(IsRaisedOnScreen));
		// The performer flag is read when this callback runs, so SetHeroFullScreenPerformer has to
		// come before PauseAnimations to change what that pause covers.
		pauseAnimationTrigger = new ZeroCounterTrigger(IsPaused => UpdateAnimationPause(IsPaused, fullScreenPerformer));
		fullScreenPerformerTrigger = new ZeroCounterTrigger(isFullScreenPerformer => fullScreenPerformer = isFullScreenPerformer);

		if (shadowFollower)
			shadowFollower.Init(GetBodyPart(BattleHeroBodyPart.Chest));
		UpdateSortingLayer(false);
		// Hidden cards start hidden by depth with their UI switched off.
		if (battleCard != null && battleCard.IsHidden)
		{
			HideByZ();
			UI.gameObject.SetActive(false);
		}
	}
	public void StartMoving()
	{
		if (dead) return;
		animationPlayer.OnRun(battleCard.MoveSpeed);
	}

	public void StopMoving()
	{
		if (dead) return;
		animationPlayer.OnIdle();
	}

	/// <summary>
	/// Eases toward the simulated position only while the card is alive and has moved. Facing is
	/// copied from the card before moving.
	/// </summary>
	private void Update()
	{
		if (battleCard != null)
		{
			if (!battleCard.IsDead)
			{
				var lastPos = transform.position;
				if (lastPos != battleCard.position)
				{
					LookForward = battleCard.LookForward;
					transform.position = Vector3.SmoothDamp(transform.position, battleCard.position, ref velocity, kUpdateTime);
				}
			}
		}
	}

	/// <summary>
	/// An effect added during an active pause is frozen on the spot. &amp;&amp; binds tighter than
	/// ||, so it is frozen when it is this hero's own effect and the hero is not the performer, or
	/// when it comes from another hero and this hero is the performer.
	/// </summary>
	public void AddEffect(BattleHeroEffect effect)
	{
		effects.Add(effect);
		if (effect.canUpdateSortingLayers)
			effect.gameObject.UpdateSortingLayer(screenTrigger.isActive);
		if (pauseAnimationTrigger)
			if (!fullScreenPerformer && effect.fromHero == this || fullScreenPerformer && effect.fromHero != this)
			{
				foreach (var anim in effect.gameObject.GetComponentsInChildren<Animator>(true))
				{
					anim.speed = 0;
					animatorsToResume.Add(anim);
				}
				foreach (var ps in effect.gameObject.GetComponentsInChildren<ParticleSystem>(true))
				{
					ps.playbackSpeed = 0;
					particleSystemsToResume.Add(ps);
				}
				effectsToResume.Add(effect);
				effect.paused = true;
			}
	}

	/// <summary>
	/// FindAll returns a separate list, so ForceRemove can change effects without breaking this
	/// loop.
	/// </summary>
	public void RemoveEffect(System.Func<BattleHeroEffect, bool> match)
	{
		foreach (var effect in effects.FindAll(e => match(e)))
		{
			effect.ForceRemove();
		}
	}

	public BattleHeroEffect FindEffect(System.Predicate<BattleHeroEffect> match)
	{
		return effects.Find(e => match(e));
	}

	public BattleHeroEffect FindStackableEffect(BattleHeroEffect effectPrefab, System.Predicate<BattleHeroEffect> match = null)
	{
		return effects.Find(e => e.CanBeStackable(effectPrefab) && (match == null || match(e)));
	}

	public IList<BattleHeroEffect> FindPushableEffects()
	{
		return effects.FindAll(e => e.IsPushable);
	}

	/// <summary>
	/// Places layout effects evenly around the base position. With 3 effects, i runs 0 to 2 against
	/// Count/2 = 1, giving base-offset, base and base+offset. With 2 effects the start moves back
	/// half an offset and i starts at 1, giving base-offset/2 and base+offset/2.
	/// </summary>
	public void UpdateLayoutEffects()
	{
		var layoutEffects = effects.FindAll(e => e.UseLayout);
		var i = 0;
		var pos = B.gameSettings.visual.layoutEffectsBasePosition;
		if (layoutEffects.Count % 2 == 0)
		{
			pos -= B.gameSettings.visual.layoutEffectsOffset / 2f;
			i++;
		}
		foreach (var effect in layoutEffects)
		{
			effect.transform.localPosition = pos + (i - layoutEffects.Count / 2) * B.gameSettings.visual.layoutEffectsOffset;
			i++;
		}
	}

	public T GetEffectOfType<T>() where T : BattleHeroEffect
	{
		foreach (var effect in effects)
		{
			var e = effect as T;
			if (e != null) return e;
		}
		return null;
	}

	public void RemoveEffect(BattleHeroEffect effect)
	{
		effects.Remove(effect);
	}

	public void SyncPosition()
	{
		transform.position = battleCard.position;
		LookForward = battleCard.LookForward;
	}

	public void MoveInstantly(Vector3 pos, bool lookForward)
	{
		StopMoving();
		transform.position = pos;
		LookForward = lookForward;
	}

	/// <summary>
	/// Stops each effect's coroutines before passing true to ForceRemove. OnBattleEnd removes
	/// without either step. Both loop over an array copy so effects can leave the list during the
	/// loop, and they skip destroyed effects.
	/// </summary>
	public void ForceRemoveEffects()
	{
		foreach (var effect in effects.ToArray())
		{
			if (effect && effect.gameObject)
			{
				effect.StopAllCoroutines();
				effect.ForceRemove(true);
			}
		}
	}

	public void OnBattleEnd()
	{
		foreach (var effect in effects.ToArray())
		{
			if (effect && effect.gameObject)
			{
				effect.ForceRemove();
			}
		}
	}

	public void StartSpawner()
	{
		if (!spawnerPlayer)
		{
			Log.e("Spawner not set for card: {0}", name);
			return;
		}
		spawnerPlayer.StartSpawner();
	}

	public void Spawn()
	{
		if (!spawnerPlayer)
		{
			Log.e("Spawner not set for card: {0}", name);
			return;
		}
		spawnerPlayer.Spawn();
	}

	public void OnIdle()
	{
		if (dead) return;
		animationPlayer.OnIdle();
	}

	public void OnStun()
	{
		if (dead) return;
		animationPlayer.OnStun();
	}

	/// <summary>
	/// Only the first call does anything. A non-instant death calls Fade after 3 seconds, and Fade
	/// fades over 5 more, so the object is disabled about 8 seconds after death. An instant death
	/// hides the hero at once.
	/// </summary>
	public void Die(int deathType, bool instant)
	{
		if (dead) return;
		dead = true;

		animationPlayer.OnDie(deathType);
		// The loop runs over a copy, so the effect list can change while effects react to the
		// death.
		foreach (var effect in effects.ToArray())
		{
			if (effect && effect.gameObject)
			{
				effect.OnHeroDie();
			}
		}
		if (!instant)
		{
			if (shadowFollower) shadowFollower.enabled = true;
			if (animationPlayer.widenShadowOnDeath)
				shadow.enabled = true;
			// Invoke looks the method up by name, so renaming Fade breaks this call without a
			// compile error.
			Invoke("Fade", 3f);
		}
		else
		{
			gameObject.DOFade(0, 0);
			gameObject.SetActive(false);
		}
	}

	private void Fade()
	{
		var duration = 5f;
		gameObject.DOFade(0, duration);
		Invoke("DisableGameObject", duration);
	}

	private void DisableGameObject()
	{
		gameObject.SetActive(false);
	}



	/// <summary>
	/// ShowByZ and HideByZ step the depth trigger down and up, so every HideByZ needs a matching
	/// ShowByZ.
	/// </summary>
	public void ShowByZ()
	{
		zHiddennessTrigger--;
	}

	public void HideByZ()
	{
		zHiddennessTrigger++;
	}

	public bool IsHiddenByZ()
	{
		return zHiddennessTrigger.isActive;
	}

	public void RaiseToFullScreenLevel()
	{
		screenTrigger++;
	}

	public void DropToNormalScreenLevel()
	{
		screenTrigger--;
	}

	public void PauseAnimations()
	{
		pauseAnimationTrigger++;
	}

	public void ResumeAnimations()
	{
		pauseAnimationTrigger--;
	}
	
	/// <summary>
	/// Steps the performer trigger up or down, so true and false calls must come in pairs.
	/// </summary>
	public void SetHeroFullScreenPerformer(bool performer)
	{
		if (performer)
			fullScreenPerformerTrigger++;
		else
			fullScreenPerformerTrigger--;
	}

	public void FullResumeAnimations()
	{
		pauseAnimationTrigger.Clear();
	}

	private void UpdateSortingLayer(bool IsRaisedOnScreen)
	{
		gameObject.UpdateSortingLayer(IsRaisedOnScreen);
		foreach (var effect in effects)
		{
			if (effect && effect.canUpdateSortingLayers && !effect.parentedToHero)
				effect.gameObject.UpdateSortingLayer(IsRaisedOnScreen);
		}
	}

	/// <summary>
	/// On pause, a non-performer freezes its own animators and particles along with every effect.
	/// Effects parented to the hero are not searched separately, because they are already among the
	/// hero's children. A performer keeps itself running and freezes only effects that came from
	/// other heroes.
	/// </summary>
	private void UpdateAnimationPause(bool IsPaused, bool performer)
	{
		// The hero's main animator is paused through the animation player's pauseAnimation counter
		// rather than through its speed, which is why the loop below skips it.
		if (!performer)
			if (IsPaused)
				animationPlayer.pauseAnimation++;
			else
				animationPlayer.pauseAnimation--;
		if (IsPaused)
		{
			var animators = new List<Animator>();
			var psystems = new List<ParticleSystem>();
			if (!performer)
			{
				animators.AddRange(gameObject.GetComponentsInChildren<Animator>(true));
				psystems.AddRange(gameObject.GetComponentsInChildren<ParticleSystem>(true));
			}
			foreach (var effect in effects)
			{
				if (effect)
				{
					if (!performer)
					{
						effectsToResume.Add(effect);
						effect.paused = true;
						if (!effect.parentedToHero)
						{
							animators.AddRange(effect.gameObject.GetComponentsInChildren<Animator>(true));
							psystems.AddRange(effect.gameObject.GetComponentsInChildren<ParticleSystem>(true));
						}
					}
					else if (effect.fromHero != this)
					{
						animators.AddRange(effect.gameObject.GetComponentsInChildren<Animator>(true));
						psystems.AddRange(effect.gameObject.GetComponentsInChildren<ParticleSystem>(true));
						effectsToResume.Add(effect);
						effect.paused = true;
					}
				}
			}
			foreach (var anim in animators)
			{
				if (anim == animationPlayer.animator)
					continue;
				anim.speed = 0;
				animatorsToResume.Add(anim);
			}
			foreach (var ps in psystems)
			{
				ps.playbackSpeed = 0;
				particleSystemsToResume.Add(ps);
			}
		}
		else
		{
			// Resume sets speed and playback speed back to 1 rather than to earlier values, skips
			// objects destroyed during the pause, and clears every record.
			foreach (var anim in animatorsToResume)
			{
				if (!anim) continue;
				anim.speed = 1f;
			}
			animatorsToResume.Clear();
			foreach (var ps in particleSystemsToResume)
			{
				if (!ps) continue;
				ps.playbackSpeed = 1f;
			}
			particleSystemsToResume.Clear();
			foreach (var effect in effectsToResume)
			{
				effect.paused = false;
			}
			effectsToResume.Clear();
		}
	}

	/// <summary>
	/// Battle-scoped logger used by Log.w and Log.e above.
	/// </summary>
	private class Log : LogModule<LogModuleConfigs.Battle>
	{
	}
}
