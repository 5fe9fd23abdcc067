/*
 * Defines inspector-selectable skill actions that yield only presentation events: sounds, hero
 * effects, spawned prefabs, animation restarts and forced performer animations. Each DoHandle is
 * an iterator, so nothing is built until the caller enumerates it, and most actions yield one
 * event per card in context.targets. Effect lifetimes come from a level formula evaluated at the
 * skill instance's current and max level. ForceHeroAnimationAction keeps per-battle state in
 * simContext.stateHolder, so a later call with restartRunAnimation set can give back the speed
 * that an earlier forcing call saved.
 */
using System.Collections.Generic;
using System;
using FullInspector;
using UnityEngine;


namespace Balance.SkillActions
{
	[Serializable]
	[InspectorDropdownName("Visual/Sound effect")]
	public class PlaySoundEffect : SkillAction
	{
		public AssetRef<AudioClip> sound;
		public float soundDelay;

		/// <summary>
		/// Overridden to false; DoHandle never reads targets and always yields exactly one sound
		/// event.
		/// </summary>
		protected override bool canGetTargetFromPrevAction
		{
			get
			{
				return false;
			}
		}

		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			var playSoundEvent = new PlaySoundEvent()
			{
				sound = sound,
				delay = soundDelay,
			};
			yield return playSoundEvent;
		}
	}

	[Serializable]
	[InspectorDropdownName("Visual/Play hero effect")]
	public class PlayEffect : SkillAction, IAssetRefsEnumerator
	{
		public AssetRef<BattleHeroEffect> effect;
		public ValueByLevelFormula lifeTime;

		/// <summary>
		/// Yields one hero-effect event per target in order; with no targets nothing is yielded.
		/// </summary>
		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			foreach (var target in context.targets)
			{
				yield return GetBattleAnimationEvent(target.id, context);
			}
		}

		private BattleEvent GetBattleAnimationEvent(CardId target, SkillActionContext context)
		{
			// lifeTime is evaluated at the skill's current and max level, and the result is cast
			// to float for disappearAfterSeconds.
			var heroEvent = new CommonEffectsAnimator.HeroEffectEvent
			{
				targetId = target,
				performerId = context.performerCardId,
				effect = effect,
				disappearAfterSeconds = (float)lifeTime.Get(context.skillInstance.Level, context.skillInstance.MaxLevel),
			};
			return heroEvent;
		}

		#region IAssetRefsEnumerator implementation

		/// <summary>
		/// Appends the effect only when it is set; the caller's list must already exist.
		/// </summary>
		public void GetAssetRefs(ref List<AssetRef> assetRefs)
		{
			if (effect != null)
			{
				assetRefs.Add(effect);
			}
		}

		#endregion
	}

	[Serializable]
	[InspectorDropdownName("Visual/Instantiate effect")]
	public class InstantiateEffect : SkillAction, IAssetRefsEnumerator
	{
		public Vector3 offset;
		public AssetRef<GameObject> effect;
		public ValueByLevelFormula lifeTime;


		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			foreach (var target in context.targets)
			{
				yield return GetBattleAnimationEvent(target.id, context);
			}
		}

		private BattleEvent GetBattleAnimationEvent(CardId target, SkillActionContext context)
		{
			// The position is read from the target card's battlefield position when this event is
			// built, not when it plays; offset is passed along unchanged.
			var effectEvent = new CommonEffectsAnimator.InstantiateEffectEvent
			{
				effect = effect,
				offset = offset,
				position = context.simContext.GetBattleCard(target).battleFieldPosition.position,
				disappearAfterSeconds = (float)lifeTime.Get(context.skillInstance.Level, context.skillInstance.MaxLevel),
			};
			return effectEvent;
		}


		#region IAssetRefsEnumerator implementation

		public void GetAssetRefs(ref List<AssetRef> assetRefs)
		{
			if (effect != null)
			{
				assetRefs.Add(effect);
			}
		}

		#endregion
	}

	[Serializable]
	[InspectorDropdownName("Visual/Restart Hero Animation")]
	public class RestartHeroAnimation : SkillAction
	{
		public float fromTime;

		/// <summary>
		/// Yields one restart event per target, each starting at fromTime.
		/// </summary>
		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			foreach (var target in context.targets)
			{
				var evc = new SkillActionsAnimator.RestartAnimationEvent
				{
					id = target.id,
					time = fromTime,
				};
				yield return evc;
			}
		}
	}

	[Serializable]
	[InspectorDropdownName("Visual/Performer/Force Attack Animation")]
	public class ForceAttackAnimationAction : SkillAction
	{
		public float fromTime;

		protected override bool hasFilters
		{
			get
			{
				return false;
			}
		}

		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			foreach (var target in context.targets)
			{
				var forceAttackAnimation =
						new SkillActionsAnimator.ForceAttackAnimationEvent
						{
							perfromer = context.performerCardId,
							target = target.id,
						};
				yield return forceAttackAnimation;
				// The break stops after the first target, so at most one attack animation is
				// forced even with several targets; with none, nothing is yielded.
				break;
			}
		}
	}

	[Serializable]
	[InspectorDropdownName("Visual/Performer/Force Skill Animation")]
	public class ForceSkillAnimationAction : SkillAction
	{
		public int skillIndex;

		protected override bool hasFilters
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Yields a single event for the performer whatever the targets are.
		/// </summary>
		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			var forceSkill =
					new SkillActionsAnimator.ForceSkillAnimationEvent
					{
						id = context.performerCardId,
						skillIndex = skillIndex,
					};
			yield return forceSkill;
		}
	}

	[Serializable]
	[InspectorDropdownName("Visual/Performer/Force Hero Animation")]
	public class ForceHeroAnimationAction : SkillAction
	{
		/// <summary>
		/// Key under which every ForceHeroAnimationAction in a sim context shares one dictionary,
		/// mapping a card id to the speed saved when its animation was forced.
		/// </summary>
		private static string stateHolderKey = "ForceHeroAnimation";

		public bool restartRunAnimation;

		[InspectorHideIf("restartRunAnimation")]
		public SkillActionsAnimator.ForceHeroAnimationEvent.Type animation;

		protected override bool hasFilters
		{
			get
			{
				return false;
			}
		}

		protected override IEnumerable<BattleEvent> DoHandle(SkillActionContext context)
		{
			// Creates the shared dictionary on first use so both branches below can read and write
			// it.
			if (!context.simContext.stateHolder.states.ContainsKey(stateHolderKey))
			{
				context.simContext.stateHolder.states[stateHolderKey] =
						new Dictionary<CardId, Vector>();
			}

			var cardIsMoving =
					context.simContext.stateHolder.states[stateHolderKey]
					as Dictionary<CardId, Vector>;

			if (restartRunAnimation)
			{
				// Restores only when a nonzero speed was saved: the speed goes back to the
				// performer and the entry is reset to zero, so a second restart yields nothing.
				// Example: a forcing call saves speed v, the restart sets speed to v and yields
				// Run, and the entry becomes zero.
				if (cardIsMoving.ContainsKey(context.performerCardId) &&
					cardIsMoving[context.performerCardId] != Vector.zero)
				{

					context.performerCard.battleFieldPosition.speed =
						cardIsMoving[context.performerCardId];

					cardIsMoving[context.performerCardId] = Vector.zero;

					var restartNormalMoveEvent =
					new SkillActionsAnimator.ForceHeroAnimationEvent
					{
						id = context.performerCardId,
						animation =
							 SkillActionsAnimator.ForceHeroAnimationEvent.Type.Run,
					};
					

					yield return restartNormalMoveEvent;
				}
			}
			else
			{

				// Saves the performer's current speed, overwriting any earlier entry; the speed
				// itself is left unchanged here.
				cardIsMoving[context.performerCardId]
					 = context.performerCard.battleFieldPosition.speed;


				var forceNormalMoveEvent =
				new SkillActionsAnimator.ForceHeroAnimationEvent
				{
					id = context.performerCardId,
					animation = animation,
				};
				

				yield return forceNormalMoveEvent;
			}
		}
	}
}
