/*
 * Skill actions that turn a SkillActionContext into a lazy stream of BattleEvents. Each DoHandle
 * override walks context.targets and yields move, effect, projectile, spawn or legacy parameter
 * events, and some also change cards or context state directly. Because the overrides are
 * iterators, those changes happen only as far as the caller enumerates. The push and jump actions
 * share a saved-position entry per performer in simContext.stateHolder.states, so a push-back call
 * does nothing unless an earlier forward call stored that entry. SaveRestorePerformer keeps its
 * own per-thread dictionary instead, and the IAssetRefsEnumerator implementations report the
 * assets the actions reference.
 */
using UnityEngine;
using System.Linq;

namespace Balance.SkillActions
{
	[System.Serializable, FullInspector.InspectorDropdownName("Legacy")]
	public class LegacySkillAction : SkillAction, IAssetRefsEnumerator {
		
		public SkillParam [] parameters;

		/// <summary>
		/// Targets form the outer loop and parameters the inner loop. With two targets and three
		/// parameters this yields six events, all three parameters for the first target before any
		/// for the second. If either collection is empty, nothing is yielded.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {
			var performer = context.performerCardId;
			foreach ( var target in context.targets) {
				foreach (var skillParam in parameters) {
					yield return skillParam.GenerateEvent (context.simContext, performer, target.id, context.skillInstance);
				}
			}
		}
		
		/// <summary>
		/// Only parameters whose behaviour implements IAssetRefsEnumerator contribute, and each
		/// appends into the list passed by ref.
		/// </summary>
		public void GetAssetRefs( ref System.Collections.Generic.List<AssetRef> assetRefs ) {
			foreach (var skillParam in parameters){
				if (skillParam.behaviour != null && skillParam.behaviour is IAssetRefsEnumerator){
					var refs = skillParam.behaviour as IAssetRefsEnumerator;
					refs.GetAssetRefs (ref assetRefs);
				}
			}
		}
	}
	
	[System.Serializable]
	[FullInspector.InspectorDropdownName("Move/target")]
	public class MoveTarget : SkillAction {
		
		public Vector2Int offset;
		public double     moveTime;

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {

			SetAvailableCards (context);
			
			foreach (var targetCard in context.targets) {
				// A moveTime of zero gives an instant move by the full 2D offset. Any other value
				// gives a forced move that uses only offset.x and ignores offset.y.
				if(moveTime == 0)
				{
					yield return new MoveCardEvent
					{
						cardId = targetCard.id,   
						toPosition = targetCard.battleFieldPosition.position + offset,
						lookForward = targetCard.battleFieldPosition.lookForward,
						instantly = true
					};
				}
				else
				{
					var applyMoveCardForcedEvent = new ApplyMoveCardForcedEvent();
					applyMoveCardForcedEvent.targetCardId = targetCard.id;
					// The int cast truncates, so an offset.x of 3 over a moveTime of 2 gives 1
					// line per second. A negative offset gives a negative speed.
					applyMoveCardForcedEvent.linesPerSecond = (int)(offset.x / moveTime);
					applyMoveCardForcedEvent.toLine = targetCard.battleFieldPosition.line + offset.x;
					yield return applyMoveCardForcedEvent;
				}
			}
		}
	}

	[System.Serializable]
	[FullInspector.InspectorDropdownName("Move/performer (relative target)")]
	public class MovePerformer : SkillAction {
		
		public Vector2Int offset; // X - Left-Right; Y - Front-Back
		public double     moveTime;

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {

			SetAvailableCards (context);
			
			foreach (var targetCard in context.targets) 
			{
				var fx                  = context.performerCard.battleFieldPosition.line <= targetCard.battleFieldPosition.line ? offset.x : -offset.x;

				if(moveTime == 0)
				{
					var moveEvent = new MoveCardEvent();
					moveEvent.cardId                 = context.performerCardId;
					moveEvent.toPosition             = targetCard.battleFieldPosition.position + new Vector2Int(fx, offset.y);
					moveEvent.lookForward            = context.performerCard.battleFieldPosition.lookForward;
					moveEvent.instantly              = true;
					yield return moveEvent;
				}
				else
				{
					var applyMoveCardForcedEvent = new ApplyMoveCardForcedEvent();
					applyMoveCardForcedEvent.targetCardId = context.performerCardId;
					applyMoveCardForcedEvent.linesPerSecond = (int)(fx / moveTime);
					applyMoveCardForcedEvent.toLine = targetCard.battleFieldPosition.line + fx;
					yield return applyMoveCardForcedEvent;
				}
				// Only the first target is used. This yield break ends the sequence, so the log
				// below runs only when targets is empty.
				yield break;
			}
			LogModule<LogModuleConfigs.Global>.e("MovePerformer should have at list one target");
		}
	}
	
	[System.Serializable]
	[FullInspector.InspectorDropdownName("Move/Save(Restore) hero position")]
	public class SaveRestorePerformer : SkillAction {
		
		public bool restore;

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {

			SetAvailableCards (context);
			foreach (var targetCard in context.targets) {

				var heroId = targetCard.id;
				// If no position was saved for this card, restoring yields nothing. The saved
				// entry is kept after a restore, so the same position can be restored again.
				if (restore) {
					Vector pos;
					if (Positions.TryGetValue (heroId, out pos)) {
						yield return new MoveCardEvent {
							cardId          = heroId,
							toPosition      = pos,
							lookForward     = targetCard.battleFieldPosition.lookForward,
							instantly       = true
						};
					}
				} else {
					// Saving yields no event and overwrites any earlier position saved for the
					// same card id.
					Positions [heroId] = targetCard.battleFieldPosition.position;
				}
			}
		}
		
		/// <summary>
		/// ThreadStatic gives each thread its own dictionary, shared by every SaveRestorePerformer
		/// on that thread. A field initializer would run on only one thread, so the Positions
		/// getter creates the dictionary lazily.
		/// </summary>
		[System.ThreadStatic]
		static System.Collections.Generic.Dictionary<CardId, Vector> positions;

		System.Collections.Generic.Dictionary<CardId, Vector> Positions {
			get { return positions?? (positions = new System.Collections.Generic.Dictionary<CardId, Vector> ()); }
		}
	}
	
	[System.Serializable]
	[FullInspector.InspectorDropdownName("Move/Push performer to(from) target")]
	public class PushToFromTargetPerformer : SkillAction {

		public bool pushBack;
		[FullInspector.InspectorShowIf ("pushBack")]
		public bool     pushBackIfTargetDead;

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {

			SetAvailableCards (context);
			
			foreach (var targetCard in context.targets) 
			{
				
				if(pushBack)
				{
					
					// The push and jump actions build the same key from the performer id, so a
					// position saved by either one can be restored and cleared by the other.
					var key    = "CardSavedPosition"+context.performerCardId;
					object posObj;
					
					if(context.simContext.stateHolder.states.TryGetValue(key, out posObj))
					{
						// With pushBackIfTargetDead off, every push-back moves the card. With it
						// on, the card moves only if the context's target card is dead.
						var mustPushBack = !pushBackIfTargetDead || context.targetCard.IsDead;

						if(posObj != null && posObj is Vector)
						{
							if (mustPushBack)
							{
								yield return new MoveCardEvent
								{
									cardId = context.performerCardId,
									toPosition = (Vector)posObj,
									lookForward = context.performerCard.battleFieldPosition.lookForward,
									instantly = true
								};
							}
						}
						// The entry is removed whether or not the card moved, even when the stored
						// value is not a Vector, so each save is consumed once.
						context.simContext.stateHolder.states.Remove(key);
					}
				}
				else
				{
					var key = "CardSavedPosition" + context.performerCardId;
					
					// Saves the position before the move, replacing any earlier save that was
					// never consumed.
					context.simContext.stateHolder.states[key] = (object) context.performerCard.battleFieldPosition.position;

					var toLine = targetCard.battleFieldPosition.line + (context.simContext.IsEnemy(context.performerCard) ? 1 : -1)*(context.performerCard.battleFieldPosition.halfWidth + targetCard.battleFieldPosition.halfWidth);
					
					yield return new MoveCardEvent
					{
						cardId = context.performerCardId,
						toPosition = new Vector(toLine,context.performerCard.battleFieldPosition.position.y),
						lookForward = ((int)context.performerCard.id - (int)context.targetCard.id) < 0,
						instantly = true
					};
				}
			}
		}
	}
	
	[System.Serializable]
	[FullInspector.InspectorDropdownName("Move/Jump performer to(from) target")]
	public class JumpToFromTargetPerformer : SkillAction, IAssetRefsEnumerator {

		public AssetRef<BattleHeroEffect> effect;
		public float        animationTime;

		public bool  pushBack;
		[FullInspector.InspectorShowIf ("pushBack")]
		public bool  pushBackIfTargetDead;

		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {
			SetAvailableCards (context);
			foreach (var targetCard in context.targets) {
				if (pushBack) {
					var key    = "CardSavedPosition"+context.performerCardId;
					object posObj;
					
					if(context.simContext.stateHolder.states.TryGetValue(key, out posObj))
					{
						var mustPushBack = !pushBackIfTargetDead || context.targetCard.IsDead;
						
						if(posObj != null && posObj is Vector)
						{
							if (mustPushBack)
							{
								var savedPosition = (Vector)posObj;
								
								// If the performer already stands at the saved spot, no effect is
								// yielded, though the key is still removed below.
								if(context.performerCard.battleFieldPosition.position != savedPosition)
								{
									// Unlike the push action, the jump sets the card's facing and
									// position directly and yields only a visual effect event.
									context.performerCard.battleFieldPosition.lookForward = !context.simContext.IsEnemy (context.performerCard);
									context.performerCard.battleFieldPosition.position = savedPosition;
									yield return new CommonEffectsAnimator.HeroEffectEvent {
										targetId        = context.performerCardId,
										performerId     = context.performerCardId,
										effect          = effect,
										disappearAfterSeconds = animationTime
									};
								}
							}
						}
						context.simContext.stateHolder.states.Remove(key);
					}
				} else {
					var key    = "CardSavedPosition"+context.performerCardId;
					context.simContext.stateHolder.states[key] = (object) context.performerCard.battleFieldPosition.position;
					
					// A target on the same line counts as forward.
					var jumpForward = targetCard.battleFieldPosition.line >= context.performerCard.battleFieldPosition.line;
					var toLine = targetCard.battleFieldPosition.line + (jumpForward ? -1 : 1)*(context.performerCard.battleFieldPosition.halfWidth + targetCard.battleFieldPosition.halfWidth);
					if(jumpForward)
					{
						toLine              = toLine < context.performerCard.battleFieldPosition.line ? context.performerCard.battleFieldPosition.line : toLine;
					}
					else
					{
						toLine              = toLine > context.performerCard.battleFieldPosition.line ? context.performerCard.battleFieldPosition.line : toLine;
					}
					
					context.performerCard.battleFieldPosition.lookForward = jumpForward;
					context.performerCard.battleFieldPosition.position = new Vector(toLine,targetCard.battleFieldPosition.position.y);
					
					yield return new CommonEffectsAnimator.HeroEffectEvent {
						targetId        = context.performerCardId,
						performerId     = context.performerCardId,
						effect          = effect,
						disappearAfterSeconds = animationTime
					};
				}
			}
		}

		public void GetAssetRefs( ref System.Collections.Generic.List<AssetRef> assetRefs ) {
			if (effect != null) {
				assetRefs.Add (effect);
			}
		}
	}

	[System.Serializable]
	[FullInspector.InspectorDropdownName("Launch projectile")]
	public class ProjectileSkillAction : SkillAction, IAssetRefsEnumerator {

		/// <summary>
		/// Carries the skill context and one target card alongside the launched projectile.
		/// GenerateTargetEffects is what turns its arrival into the target actions.
		/// </summary>
		class ProjectileContext : IDetachedProjectileContext {

			public  SkillActionContext context;
			public  BattleCard         targetCard;
			public SkillAction[] targetActions;

			public bool IsFinished { get; set; }

			/// <summary>
			/// Yields nothing when there are no target actions. Otherwise it yields one event that
			/// runs all target actions with the available cards limited to this projectile's
			/// target.
			/// </summary>
			public System.Collections.Generic.IEnumerable<BattleEvent> GenerateTargetEffects() {
				if ( targetActions == null || targetActions.Length == 0 ) {
					yield break;
				}

				var cards = new System.Collections.Generic.List<BattleCard> ();
				
				cards.Add( targetCard );

				yield return new ActivateSkillActionsEvent {
					context        = context,
					actions        = targetActions.ToList(),  
					availableCards = cards
				};
			}
		}
		
		[UnityEngine.SerializeField]
		private ProjectileDetails projectile;

		public bool dontWaitProjectile;
		
		public SkillAction[] targetActions;
		
		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext context) {

			// One projectile per target; DetachedProjectileHandler flies it and applies the
			// target actions on arrival. Unless dontWaitProjectile is set, each launch waits
			// until its projectile has landed before the next one.
			foreach ( var targetCard in context.targets ) {
				// The context is created inside the loop, so each wait lambda checks its own
				// projectile's IsFinished rather than the last one's.
				var projectileContext = new ProjectileContext () {
					context   = context,
					targetCard = targetCard,
					targetActions = targetActions,
				};

				// ignoreTimeScale comes from the context flag set by
				// SetIgnoreTimescaleInContextAction.
				yield return new LaunchDetachedProjectileEvent () {
					launcherCardId  = context.performerCardId,
					targetCardId    = targetCard.id,
					projectile      = projectile.prefab,
					projectileSpeed = projectile.speed,
					ignoreTimeScale = context.waitIgnoreTimeScale,
					context         = projectileContext,
				};
				if ( ! dontWaitProjectile ) {
					yield return new BattleWaitEvent () {
						Waiter = () => projectileContext.IsFinished
					};
				}
			}
		}

		public void GetAssetRefs( ref System.Collections.Generic.List<AssetRef> assetRefs ) {
			if (projectile != null) {
				assetRefs.Add (projectile.prefab);
			}
		}
	}

	/// <summary>
	/// Creates one new card per target, adds it to the performer's side, places it, starts it
	/// fighting and, if configured, sends it toward the nearest rival. Card creation and the side
	/// change happen only as the sequence is enumerated.
	/// </summary>
	[System.Serializable]
	[FullInspector.InspectorDropdownName("Summon")]
	public class SpawnAction : SkillAction {
		
		public Card 			hero;
		public bool         	hiddenCard;
		public ISkillContextValue 	heroLevel;
		public ISkillContextValue 	hpMultiplyer;
		public ISkillContextValue[]	skillLevels;
		public int          	spawnOffset;
		public enum SpawnPosition { OutOfScreen, Performer, Target, MiddleOfTargetTeam }
		public SpawnPosition 	spawn = SpawnPosition.OutOfScreen;
		public enum Action { None, MoveToTarget }
		public Action		  	action;
		[FullInspector.InspectorShowIf("action", Action.MoveToTarget)]
		public int            	targetOffset;
		public bool				copyStatsFromPreformer;
		public bool				setSommonsAsTagerts;
		
		protected override System.Collections.Generic.IEnumerable<BattleEvent> DoHandle(SkillActionContext c) {

			var newTargets = new System.Collections.Generic.List<BattleCard>();

			foreach (var targetCard in c.targets) {
				
				// The summon takes nextCardId from the sim context, and every later event for it
				// refers to this id.
				var cloneCardId = c.simContext.nextCardId;

				var cardInstance = new NetworkProtocol.Cards.CardInstance (
					( int )cloneCardId,
					hero,
					( int )heroLevel.GetValue(c)
					);
				
				// A skill level is applied only where both an entry and an existing skill are
				// present at that index. Extra entries are ignored.
				if(skillLevels != null)
				for (var i = 0; i < skillLevels.Length; ++i) {
					if(skillLevels[i] != default(ISkillContextValue) && cardInstance.Skills.Count > i && cardInstance.Skills[i] != default(NetworkProtocol.Cards.SkillInstance))
					{
						cardInstance.Skills[i].Level = (int)skillLevels[i].GetValue(c);
					}
				}
					
				var newCard = new BattleCard (
				cloneCardId,
				cardInstance
				);

				if(copyStatsFromPreformer)
				{
					newCard.stats = c.performerCard.stats;
				}

				// The hp multiplier applies after any stats copy, and the result is truncated. For
				// example, 100 hp with a multiplier of 1.5 gives 150.
				newCard.stats.hp = (int) (newCard.stats.hp*hpMultiplyer.GetValue(c));

                // The summon joins the performer's side, so summons from a player card become
                // player cards.
                if (c.performerCard.IsPlayerCard) {
					c.simContext.AddPlayerCard( newCard );
				} else {
					c.simContext.AddEnemyCard( newCard );
				}
				
				yield return new CreateHeroViewEvent {
					cardId          = cloneCardId
				};

				// By default the summon starts a full field width away on the side opposite to its
				// own team: positive x for a non-player performer, negative x for a player one. It
				// takes the target's y.
				var toPosition = new Vector( !c.performerCard.IsPlayerCard ? B.gameSettings.battleSetings.battleFieldWidth : -B.gameSettings.battleSetings.battleFieldWidth, 
				                             targetCard.battleFieldPosition.position.y);

				if ( spawn == SpawnPosition.Performer ) {
					// A player performer's summon appears spawnOffset to the right, and a
					// non-player performer's summon appears spawnOffset to the left.
					toPosition.x = c.performerCard.battleFieldPosition.position.x
						+ ( !c.performerCard.IsPlayerCard ? - spawnOffset : spawnOffset );
				}

				if ( spawn == SpawnPosition.Target ) {
					toPosition.x = targetCard.battleFieldPosition.position.x
						+ ( ! newCard.IsRighter(targetCard) ? -targetOffset : targetOffset );
				}

				if ( spawn == SpawnPosition.MiddleOfTargetTeam ) {
                    toPosition = GetSpawnPositionMiddleOfTargetTeam(newCard, c);
				}

				newTargets.Add(newCard);

				// This assignment replaces the trial positions that
				// GetSpawnPositionMiddleOfTargetTeam writes onto the card while scoring
				// candidates.
				newCard.battleFieldPosition.position = toPosition;
				newCard.battleFieldPosition.lookForward = c.performerCard.battleFieldPosition.lookForward;

				if ( hiddenCard) {
					newCard.IsHidden = true;
				}

				yield return new SyncCardPositionWithPlayerEvent {
					cardId          = cloneCardId
				};

				yield return new CardStartFightEvent {
					cardId          = cloneCardId
				};

				if ( action == Action.MoveToTarget ) {
					// Waits one tick ignoring timescale before sending the summon to the nearest
					// rival.
					yield return new BattleWaitEvent {
						WaitTicks = 1,
						IgnoreTimeScaleContext = new IgnoreTimeScaleContext { IgnoreTimescale = true }
					};
					yield return new MoveCardToNearestRivalEvent {
						cardId          = cloneCardId
					};
				}
			}

			if(setSommonsAsTagerts)
			{
				// Runs once after the loop and passes every summon created in this call.
				c.ResetTargetCards(newTargets);
			}
		}
		
		/// <summary>
		/// Searches spots around the target's attackable allies and picks a free one that keeps the
		/// most of them in the summon's attack range. If there are no such allies or no free spot,
		/// the summon goes beside the performer.
		/// </summary>
		protected Vector GetSpawnPositionMiddleOfTargetTeam(BattleCard newCard, SkillActionContext c) {
			var targetTeam = c.simContext.GetAllies (c.targetCard).Attackable ();
			if ( targetTeam.Count > 0 ) {
				var yOffset = newCard.battleFieldPosition.halfWidth;
				var radius = B.battleSettings.cardHeight;
				var positionVariants = new System.Collections.Generic.List<Vector> ();
				// Each ally gives seven candidates. Three are on its row, at the left and right
				// sides only, three are one cardHeight below, and two are one cardHeight above at
				// its sides.
				for (var i = 0; i < targetTeam.Count; i++) {
					var xOffset = targetTeam [i].battleFieldPosition.halfWidth + yOffset;
					var pos = targetTeam [i].battleFieldPosition.position;
					positionVariants.Add ( new Vector ( pos.x - xOffset, pos.y + radius ) );
					positionVariants.Add ( new Vector ( pos.x - xOffset, pos.y ) );
					positionVariants.Add ( new Vector ( pos.x + xOffset, pos.y ) );
					positionVariants.Add ( new Vector ( pos.x + xOffset, pos.y + radius ) );
					positionVariants.Add ( new Vector ( pos.x - xOffset, pos.y - radius ) );
					positionVariants.Add ( new Vector ( pos.x, pos.y - radius ) );
					positionVariants.Add ( new Vector ( pos.x + xOffset, pos.y - radius ) );
				}

				var allUnits = c.simContext.allCards.ToList().Alive();
				var newPositionVariants = new System.Collections.Generic.List<Vector> ();
				for (var i = 0; i < positionVariants.Count; ++i) {
					var testPosition = positionVariants [i];
					// Candidates at or beyond half the field width on either side are dropped. For
					// example, a width of 20 drops any x whose truncated absolute value is 10 or
					// more.
					if ( UnityEngine.Mathf.Abs ( (int) testPosition.x ) >= B.battleSettings.battleFieldWidth / 2 ){
						continue;
					}

					var intersects = false;
					for (var j = 0; j < allUnits.Count; ++j) {
						var testCard = allUnits [j];
						// Skips the summon itself, which was added to the sim context before this
						// runs.
						if ( testCard.id == newCard.id )
						{
							continue;
						}

						if ( testCard.battleFieldPosition.IsIntersect ( testPosition ) ) {
							intersects = true;
							break;
						}

						// A candidate above a unit, or any candidate when the unit is the
						// performer, is also tested at that unit's y. This blocks a spot whose x
						// overlaps the unit's row.
						if ( testPosition.y > testCard.battleFieldPosition.position.y || testCard.id == c.performerCardId ) {
							var testPosition2 = new Vector ( testPosition.x, testCard.battleFieldPosition.position.y );
							if ( testCard.battleFieldPosition.IsIntersect ( testPosition2 ) ) {
								intersects = true;
								break;
							}
						}
					}

					if ( ! intersects ) {
						newPositionVariants.Add ( testPosition );
					}
				}
				
				if ( newPositionVariants.Count > 0 ) {// Sorted from more left to more right
					newPositionVariants.Sort ((a, b) => a.x < b.x ? -1 : a.x > b.x ? 1 : 0);
					
					// This is (2 × RangeLines) squared, compared against a squared distance. For
					// example, RangeLines 3 gives 36.
					var attackDistance = newCard.RangeLines * newCard.RangeLines * 4;
					
					var allPositionWeights = new int[newPositionVariants.Count];
					for (var i = 0; i < newPositionVariants.Count; i++) {
						foreach ( var targetCard in targetTeam ) {
							// Moves the summon onto each candidate so that GetAttackDistanceSquare
							// measures from there.
							newCard.battleFieldPosition.position = newPositionVariants [i];
							if ( newCard.GetAttackDistanceSquare ( targetCard ) <= attackDistance ) {
								allPositionWeights [i]++;
							}
						}
					}
					
					var bestPos = 0;
					var bestWAS = 0;
					for (var i = 0; i < allPositionWeights.Length; i++) {
						// A strictly greater test keeps the leftmost candidate on ties. When every
						// weight is zero, the leftmost free spot is returned.
						if ( allPositionWeights [i] > bestWAS ) {
							bestWAS = allPositionWeights [i];
							bestPos = i;
						}
					}

					return newPositionVariants [bestPos];
				}
			}
            
			// Places the summon touching the performer, to its right for a player card and to its
			// left otherwise.
			var offset = c.performerCard.battleFieldPosition.halfWidth + newCard.battleFieldPosition.halfWidth;
			return c.performerCard.battleFieldPosition.position + new Vector ( !c.performerCard.IsPlayerCard ? -offset : offset, 0 );
		}
	}
}
