/*
 * Runs a timed visual effect attached to a battle hero and reuses instances from the scene pool.
 * Animate returns null when the target is missing or dead, or when a matching stackable effect on
 * the target absorbs the call by extending its own time. Otherwise it clones the prefab through
 * CreateInstance and runs DoAnimate on the clone. DoAnimate pushes the target's other pushable
 * effects and records the performer and side. It then registers with the hero through AddTo,
 * counts remainTime down while unpaused and uninterrupted, and calls Remove. Subclasses supply
 * Appear and Disappear, and an instance goes back to the pool under prefabRef only when Destroy
 * runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using DG.Tweening;

[RequireComponent(typeof(BattleHeroEffectAnimation))]
public abstract class BattleHeroEffect : MonoBehaviour
{
	/// <summary>
	/// Hero the effect is attached to. AddTo sets it and OnEnable clears it, so it is null until
	/// DoAnimate reaches AddTo.
	/// </summary>
	protected BattleHero hero;
	/// <summary>
	/// Seconds left before DoAnimate ends the effect. Stack can raise it and Destroy sets it to
	/// zero.
	/// </summary>
	protected float remainTime;
	
	/// <summary>
	/// When set, animating the same prefab on a hero that already holds it extends that instance
	/// instead of creating a second one.
	/// </summary>
	[SerializeField] protected bool stackable;
	/// <summary>
	/// A pushable effect gets Push called whenever another effect starts on the same hero.
	/// </summary>
	[SerializeField] protected bool pushable;
	[SerializeField] protected bool useLayout;

	/// <summary>
	/// Prefab this instance came from. It decides stacking identity and is the pool key on return.
	/// </summary>
	BattleHeroEffect prefabRef;
	IAnimationContext animationContext;

	[SerializeField]
	protected bool defaultLeftSide = true;
    [SerializeField]
    protected bool removeAfterHeroDeath = true;

	public BattleHero fromHero { get; protected set; }

	public AudioClip sound;
	public float soundDelay;
	[SerializeField] protected bool disableUpdateSortingLayer;

    public float lifeTime { get; set; }

    public bool IsLeftSide { get; protected set; }

    public bool IsPushable
    {
        get { return pushable; }
    }

    public bool UseLayout
    {
        get { return useLayout; }
    }

    public virtual bool paused { get; set; }

    public bool parentedToHero { get; protected set; }

	public virtual bool canUpdateSortingLayers { 
		get {
			return !disableUpdateSortingLayer;
		}
	}

	protected virtual void Awake()
	{
	}

	public void SetPrefabRef(BattleHeroEffect prefabRef)
	{
		this.prefabRef = prefabRef;
	}
	
	/// <summary>
	/// Runs this object itself rather than a pooled copy, so no stacking check and no dead-target
	/// check is made.
	/// </summary>
	public Coroutine AnimateInstance(BattleHero target, float disappearAfterSeconds, IAnimationContext animationContext = null)
	{
		return StartCoroutine(DoAnimate(null, target, disappearAfterSeconds, target.LookForward, animationContext));
	}

	/// <summary>
	/// Returns null when nothing new starts, either because the target is missing or dead or
	/// because an existing stackable effect took the time.
	/// </summary>
	public Coroutine Animate(BattleHero target, float disappearAfterSeconds, IAnimationContext animationContext = null)
	{
		BattleHeroEffect then = CreateInstance(target, disappearAfterSeconds, animationContext);
		if(then == null)
		{
			return null;
		}

		// The coroutine is started on the clone, so StopAllCoroutines on that clone ends it. The
		// performer stays null in this overload.
		return then.StartCoroutine(then.DoAnimate(null, target, disappearAfterSeconds, target.LookForward, animationContext));
	}

	public Coroutine Animate(BattleHero performer, BattleHero target, float disappearAfterSeconds, IAnimationContext animationContext = null)
	{
		BattleHeroEffect then = CreateInstance(target, disappearAfterSeconds, animationContext);
		if(then == null)
		{
			return null;
		}

		return then.StartCoroutine(then.DoAnimate(performer, target, disappearAfterSeconds, target.LookForward, animationContext));
	}

	/// <summary>
	/// Immediate removal skips Disappear and returns the instance to the pool at once.
	/// </summary>
	public virtual void OnHeroDie()
    {
        if (removeAfterHeroDeath)
        {
            ForceRemove(destroyImmediate: true);
        }
    }

	/// <summary>
	/// True only when this effect is stackable and was created from the given prefab.
	/// </summary>
	public bool CanBeStackable(BattleHeroEffect effectPrefab)
	{
		if(!stackable)
		{
			return false;
		}
		return InstanceOf(effectPrefab);
	}

	bool InstanceOf(BattleHeroEffect effectPrefab)
	{
		return prefabRef == effectPrefab;
	}

	/// <summary>
	/// Example: a stackable effect has 3 s left and a new call asks for 5 s. Stack raises
	/// remainTime to 5 and returns true, so null comes back and no clone is made.
	/// </summary>
	BattleHeroEffect CreateInstance(BattleHero target, float disappearAfterSeconds, IAnimationContext context)
	{
		if(!target || target.dead)
		{
			return null;
		}
		
		if(stackable)
		{
			var effect = target.FindStackableEffect(this);
			if(effect != null && effect.Stack(disappearAfterSeconds, context))
			{
				return null;
			}
		}
		return CreateInstance(this);
	}
	
	/// <summary>
	/// Takes an instance from the pool keyed by the prefab and records that prefab, so PushToPool
	/// returns it to the same pool.
	/// </summary>
	public static T CreateInstance<T>(T origin) where T : BattleHeroEffect
	{
		var instance = Scene.poolManager.Get<T>(origin);
		instance.prefabRef = origin;
		return instance;
	}

    IEnumerator DoAnimate(BattleHero performer, BattleHero target, float disappearAfterSeconds, bool leftSide, IAnimationContext context)
    {
		animationContext = context;
		// Pushes every pushable effect already on the target except this instance.
		var pushableEffects = target.FindPushableEffects();
		foreach(var pushableEffect in pushableEffects)
		{
			if(pushableEffect == this)
			{
				continue;
			}
			pushableEffect.Push();
		}

        // lifeTime keeps the full duration, while remainTime is the one that counts down.
        lifeTime = disappearAfterSeconds;
        remainTime = lifeTime;

		From(performer);
		SetSide(leftSide);

		// From and SetSide run first so that Appear, which AddTo calls, can already read fromHero
		// and IsLeftSide.
		AddTo(target);
		if(UseLayout)
		{
			target.UpdateLayoutEffects();
		}

		// lastTime advances on every frame, so paused frames are never charged later. Example:
		// with a 2 s life and a 1 s pause after 0.5 s, the effect ends 3 s after it starts.
		var lastTime = Time.time;
		// An interrupted animation context ends the loop early. Stack may swap in a newer context
		// while the loop is running.
		while(remainTime > 0f && (animationContext == null || !animationContext.isInterrupted))
		{
			yield return null;

			var newTime = Time.time;
			if(!paused)
			{
				remainTime -= newTime - lastTime;
			}
			lastTime = newTime;
		}

		// Interruption selects DisappearInterrupted, which by default falls back to Disappear.
		bool interrupted = animationContext != null && animationContext.isInterrupted;
		Remove(interrupted);
    }

	/// <summary>
	/// Mirrors the X scale for the right side. OnEnable has already reset the scale sign from
	/// defaultLeftSide, so flips do not build up across pool reuses.
	/// </summary>
	protected virtual void SetSide(bool isLeftSide)
	{
		IsLeftSide = isLeftSide;
		if(!isLeftSide)
		{
			transform.InvertScaleX();
		}
	}

    /// <summary>
    /// Only ever lengthens the time. The newer context is adopted only together with a longer time.
    /// Returning true tells CreateInstance that no new instance is needed.
    /// </summary>
    protected virtual bool Stack(float lifeTime, IAnimationContext aContext)
    {
        if (remainTime < lifeTime)
        {
            remainTime = lifeTime;
			animationContext = aContext;
        }
        return true;
    }
	
	protected virtual void Push()
	{
	}

	protected void From(BattleHero fromHero)
	{
		this.fromHero = fromHero;
	}
	
	protected void AddTo(BattleHero hero)
	{
		this.hero = hero;
		hero.AddEffect(this);
		Appear();
	}

    /// <summary>
    /// Unregisters from the hero and lays the hero's effects out again, then starts the subclass
    /// disappear path. The return to the pool happens later, when that path calls Destroy.
    /// </summary>
    void Remove(bool interrupted = false)
    {
        hero.RemoveEffect(this);
		
		if(UseLayout)
		{
			hero.UpdateLayoutEffects();
		}

		if(interrupted)
		{
			DisappearInterrupted();
		}
		else
		{
			Disappear();
		}
    }

    public void ForceRemove(bool destroyImmediate = false)
    {
        // Unity's overloaded equality makes a destroyed component or object compare as null.
        if (!this || !gameObject)
        {
            return;
        }
        // Stops DoAnimate so its own countdown no longer reaches Remove.
        StopAllCoroutines();
        if (destroyImmediate)
        {
            hero.RemoveEffect(this);
            if (UseLayout)
            {
                hero.UpdateLayoutEffects();
            }
            Destroy(0f);
        }
        else
        {
            Remove(false);
        }
    }

	/// <summary>
	/// Ends the effect through the normal disappear path.
	/// </summary>
	public void OnAnimationEnd()
	{
		Remove();
    }
    
    /// <summary>
    /// Pooled instances are re-enabled rather than created, so all per-use state is reset here. The
    /// scale sign is forced from defaultLeftSide to undo an earlier SetSide flip.
    /// </summary>
    protected virtual void OnEnable()
    {
        var scale = transform.localScale;
        scale.x = defaultLeftSide ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
        transform.localScale = scale;
        IsLeftSide = false;
        paused = false;
        fromHero = null;
        hero = null;
        parentedToHero = false;
        animationContext = null;
    }

	/// <summary>
	/// Called by name from Destroy once its delay has passed.
	/// </summary>
	void PushToPool()
	{
		Scene.poolManager.Return(prefabRef, this);
	}
	
	/// <summary>
	/// Zeroing remainTime and stopping coroutines ends any countdown before the delayed return to
	/// the pool.
	/// </summary>
	protected virtual void Destroy(float time = 0f)
	{
		remainTime = 0f;
		StopAllCoroutines();
		Invoke("PushToPool", time);
	}

	protected virtual void DisappearInterrupted()
	{
		Disappear();
	}
	
	protected abstract void Appear();
	protected abstract void Disappear();

	protected class Log : LogModule<LogModuleConfigs.BattleAnim>
	{
	}
}
