/*
 * Turns a network card instance into a battle unit. It works on its own stats and mana
 * coefficients, and a CardTransform holds the card's position and width. Each skill instance
 * becomes a BattleSkill. Status flags such as Silent or LockMotion are EventProperty sets of owner
 * objects, so a flag stays on while any owner still holds it. OnTrigger asks each active skill
 * with a matching trigger to TryActivate. That call runs the InternalCanActivate checks and queues
 * activation params, and PerformSkill later pops them and yields the performer's events. The
 * manual skill's mana lives in its BattleSkill, and CardState writes hp and that mana back out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Object = System.Object;
using Balance;
using NetworkProtocol.Cards;
using NetworkProtocol;

public class BattleCard : IIgnoreTimeScale
{
    /// <summary>
    /// Holds the owner objects for one state and reads as true while any is present, so overlapping
    /// sources clear only once all have removed themselves. List.Remove drops one occurrence, so an
    /// owner added twice must be removed twice, and removing an absent owner does nothing.
    /// </summary>
    public class EventProperty
    {
        List<Object> events = new List<object>();

        public void Add(Object ev)
        {
            events.Add(ev);
        }

        public void Remove(Object ev)
        {
            events.Remove(ev);
        }
        public static implicit operator bool(EventProperty p)
        {
            return p.events.Count > 0;
        }
    }

    /// <summary>
    /// Has and Count match by runtime type with "is", so they also count events of subclasses of T.
    /// </summary>
    public class AppliedEvents
    {
        private List<BattleEvent> events = new List<BattleEvent>();
        public void Add(BattleEvent ev)
        {
            events.Add(ev);
        }

        public void Remove(BattleEvent ev)
        {
            events.Remove(ev);
        }

        public bool Has<T>()
        {
            return events.Exists(x => x is T);
        }

        public int Count<T>()
        {
            return events.FindAll(x => x is T).Count;
        }
    }

    public class BoolAttribute { public bool value; }
    public class DoubleAttribute { public double value; }
    public class IntAttribute { public int value; }

    /// <summary>
    /// Starts neutral: no added damage and both multipliers at 1.0.
    /// </summary>
    public class DamageModifier
    {
        public double additionalDamage;
        public double critRateMultiplier = 1.0;
        public double critDamageMultiplier = 1.0;
    }

    /// <summary>
    /// Reading an unknown id creates and stores a default entry, so the indexer never returns null,
    /// and a write such as modifiers[id].additionalDamage += 5 persists for that id.
    /// </summary>
    public class DamageModifiers
    {
        Dictionary<CardId, DamageModifier> modifiers = new Dictionary<CardId, DamageModifier>();

        public DamageModifier this[CardId id]
        {
            get
            {
                DamageModifier ret = null;
                if (!modifiers.TryGetValue(id, out ret))
                {
                    ret = new DamageModifier() { };
                    modifiers[id] = ret;
                }
                return ret;
            }
        }
    }

    //--------------------------------------------------------------------

    public BattleCard(CardId id, NetworkProtocol.Cards.CardInstance cardInstance)
    {
        this.id = id;
        this.cardInstance = cardInstance;
        stats = cardInstance.stats.Clone();
        manaRateCoefs = cardInstance.card.manaRateCoefs.Clone();

        battleFieldPosition = new CardTransform();
        battleFieldPosition.card = cardInstance.card;
        // Width uses the non-boss setting here; the CardState constructor recomputes it with the
        // boss flag.
        battleFieldPosition.halfWidth = B.battleSettings.GetHeroWidth(cardInstance.card.scale, false);
        RangeLines = cardInstance.card.RangeLines;
		// Runs last because the skills need cardInstance and this card to be set.
		InitSkills();        
    }

    /// <summary>
    /// Passes the source's current CardState on, so the clone starts with the source's hp and
    /// manual-skill mana on the same card instance; IsClone is set after the chained constructors
    /// finish.
    /// </summary>
    public BattleCard(CardId id, BattleCard card) : this(id, card.cardInstance, card.CardState) 
    {
        IsClone = true;
    }

	private BattleSkill[] skills;
	private List<BattleSkill> activeSkills = new List<BattleSkill>(); 
	public BattleSkill manualSkill {get;private set;}
    /// <summary>
    /// Slot index equals SkillId; slots past the instance's skill count are null, and ids at or
    /// past cardSkillsCount throw.
    /// </summary>
    public BattleSkill GetSkill(SkillId id)
    {
        return skills[(int)id];
    }

    /// <summary>
    /// The chained constructor runs first and builds the skills, which the collectedMana setter
    /// below needs. If the stored hp exceeds maxHp, maxHp is raised to match, e.g. maxHp 100 and hp
    /// 120 give maxHp 120.
    /// </summary>
    public BattleCard(CardId id, NetworkProtocol.Cards.CardInstance cardInstance, NetworkProtocol.Cards.CardState cardState) :this(id, cardInstance)
    {
        stats.hp = cardState.Hp;

        if (stats.maxHp < stats.hp)
        {
            stats.maxHp = stats.hp;
        }

        collectedMana = cardState.Mana;

        if (cardState.Boss)
        {
            battleFieldPosition.halfWidth = B.battleSettings.GetHeroWidth(cardInstance.card.scale, true);
        }

    }

    public CardId id { get; private set; }
    public NetworkProtocol.Cards.CardInstance cardInstance {get;private set;}
    public CardTransform battleFieldPosition {get; private set;}

    public bool OnBattlefield { get { return Mathf.Abs(battleFieldPosition.line) < B.battleSettings.battleFieldWidth / 2; } }
    /// <summary>
    /// Each EventProperty converts to bool, so any single owner of a lock blocks auto attack.
    /// </summary>
    public bool CanAutoAttack { get { return !IsDead && !PerformingSkill && !LockMotion && !LockAttack; } }

    public bool InAutoAttack { get; set; }

    public EventProperty Silent { get{ return silent;}}
    EventProperty silent = new EventProperty();

    public EventProperty Invisible { get{ return invisible;}}
    EventProperty invisible = new EventProperty();

    public EventProperty Unreachable { get{ return unreachable;}}
    EventProperty unreachable = new EventProperty();

    public EventProperty LockMotion { get { return lockMotion; } }
    EventProperty lockMotion = new EventProperty();

    public EventProperty Immovable { get{ return immovable;}}
    EventProperty immovable = new EventProperty();

    public EventProperty Cursed { get{ return cursed;}}
    EventProperty cursed = new EventProperty();

    public EventProperty SkillCursed { get { return skillCursed; } }
    EventProperty skillCursed = new EventProperty();

    public EventProperty ImmuneMeleeAttack { get{ return immuneMeleeAttack;}}
    EventProperty immuneMeleeAttack = new EventProperty();

    public EventProperty IgnoreDamage { get { return ignoreDamage; } }
    EventProperty ignoreDamage = new EventProperty();

    public EventProperty PerformingSkill { get { return performSkill; } }
    EventProperty performSkill = new EventProperty();

    public EventProperty LockAttack { get { return lockAttack; } }
    EventProperty lockAttack = new EventProperty();
    
    public AppliedEvents ActiveEvents { get { return appliedEvents;}}
    AppliedEvents appliedEvents = new AppliedEvents();

    public DamageModifiers PhysDamageModifier { get { return physDamageModifier;}}
    DamageModifiers physDamageModifier = new DamageModifiers();

    public DamageModifiers MagicDamageModifier { get { return magicDamageModifier;}}
    DamageModifiers magicDamageModifier = new DamageModifiers();

    public bool IgnoreTimescale { get; set; }
    public bool IsClone { get; private set; }
    public bool IsGhost { get; set; }
    public bool IsTraitor { get; set; }
    public bool IsDead { get { return stats.hp <= 0; } } 
    public bool IsHidden{get;set;}
    public bool IsReserved { get; set; }
    public bool IsBoss { get; set; }
    public bool IsReachable { get { return !IsDead && !IsGhost && !Unreachable; } }
    /// <summary>
    /// Attackable adds the Invisible check on top of reachability.
    /// </summary>
    public bool IsAttackable { get { return IsReachable && !Invisible; ; } }
    public int AttackTicks { get { return cardInstance.card.attackTicks; } }
    /// <summary>
    /// Melee cards report 0; other speeds are truncated to int.
    /// </summary>
    public int ProjectileSpeed { get { return cardInstance.card.range == Balance.Range.Melee ? 0 : (int)cardInstance.card.projectileSpeed; } }
    /// <summary>
    /// For example, a base of 2, a modifier of 0.5 and a SpeedModifier of 0.5 give 1.25.
    /// </summary>
    public double WalkSpeed { get { return (B.battleSettings.heroWalkSpeed + cardInstance.card.walkSpeedModifier) * SpeedModifier; } }
    public double AttackSpeed { get { return SpeedModifier * stats.attackSpeed; } }
    public int MaxPrechargeAutoAttackTime { get { return cardInstance.card.MaxPrechargeAutoAttackTicks; } }
    public int AutoAttackTime { get { return cardInstance.card.AutoAttackTicks; } }
    public bool IsMoving { get { return battleFieldPosition.speed != Vector.zero; } }
    public bool IsOutside{ get {return !OnBattlefield;}}    //выходит за рамки поля боя


    /// <summary>
    /// Getting is true when both ignore flags are set or any IgnoreDamage owner exists. Setting
    /// writes only the two flags, so after setting false the getter can still be true through
    /// IgnoreDamage.
    /// </summary>
    public bool IsImmortal { 
        get
        {
            return (IsIngorePhysDamage && IsIngoreMagicDamage) || IgnoreDamage;
        }
        set
        {
            IsIngoreMagicDamage = IsIngorePhysDamage = value;
        }
    }

    public bool IsIngorePhysDamage { get; set; }
    public bool IsIngoreMagicDamage { get; set; }
    public bool IsHPDamageCount { get; set; }
    public int PerformedAttacksCount { get; set; }

    public bool IsPlayerCard { get; private set; }
    /// <summary>
    /// IsPlayerCard stays false until this runs against a filled playerCards list, and IsEnemy and
    /// IsAlly depend on it. A card counts as its own ally.
    /// </summary>
    public void UpdateTeamStatus(BattleSimContext simContext)
    {
        IsPlayerCard = simContext.playerCards.Contains(this);
    }

    public bool IsEnemy(BattleCard card)
    {
        return card.IsPlayerCard != IsPlayerCard;
    }

    public bool IsAlly(BattleCard card)
    {
        return card.IsPlayerCard == IsPlayerCard;
    }

    /// <summary>
    /// Strictly greater x, so a card at the same x is not to the right.
    /// </summary>
    public bool IsRighter(BattleCard card)
    {
        return card.battleFieldPosition.position.x > this.battleFieldPosition.position.x;
    }

    /// <summary>
    /// Null or empty tags mean no filter and match every card.
    /// </summary>
    public bool HasTags(CardTag[] tags)
    {
        if (tags == null || tags.Length == 0)
            return true;

        return cardInstance.card.tags.IsIntersect(tags);
    }

    public int RangeLines { get; set; }

    /// <summary>
    /// Compares squared values, which avoids a square root.
    /// </summary>
    public bool CanReach(BattleCard other)
    {
        return GetAttackDistanceSquare(other) <= RangeLines * RangeLines;
    }

    public int GetLinearDistance(BattleCard other)
    {
        return Mathf.Abs(battleFieldPosition.line - other.battleFieldPosition.line);
    }

    public double GetDistance(BattleCard other)
    {
        double dx = battleFieldPosition.position.x - other.battleFieldPosition.position.x;
        double dy = battleFieldPosition.position.y - other.battleFieldPosition.position.y;

        return Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// Measures the gap between card edges rather than centres. For example, centres 5 apart with
    /// half widths 1 and 1.5 leave x = 2.5. Vertically the full cardHeight is subtracted, while
    /// CardTransform.IsIntersect uses half the height.
    /// </summary>
    public double GetAttackDistanceSquare(BattleCard other)
    {
        double x = other.battleFieldPosition.position.x - this.battleFieldPosition.position.x;
        x = MathfExt.ClampToZero(Math.Abs(x) -  (battleFieldPosition.halfWidth + other.battleFieldPosition.halfWidth));

        double y = other.battleFieldPosition.position.y - this.battleFieldPosition.position.y;
        y = MathfExt.ClampToZero(Math.Abs(y) - B.battleSettings.cardHeight);

        return x * x + y * y;
    }

    /// <summary>
    /// Returns a new list in the input order and does not filter by team, death or self.
    /// </summary>
    public List<BattleCard> ReachableCards(List<BattleCard> other)
    {
        return other.FindAll(c => CanReach(c));
    }

    /// <summary>
    /// Builds a new object on each read. Mana is truncated to int, e.g. 37.8 becomes 37, and it is
    /// 0 for a card without a manual skill.
    /// </summary>
    public NetworkProtocol.Cards.CardState CardState
    {
        get
        {
            NetworkProtocol.Cards.CardState card = new NetworkProtocol.Cards.CardState();
            card.NetworkId = cardInstance.NetworkId;
            card.Hp = stats.hp;
            card.Mana = (int)collectedMana;
            return card;
        }
    }

    public override string ToString()
    {
        return string.Format("[BattleCard:{0},{1}, {2},\n OnBattlefield={3}, CanAutoAttack={4}, Silent={5}, Invisible={6}, LockMotion={7}, Cursed={8}, SkillCursed={9}, ImmuneMeleeAttack={10}, PerformingSkill={11}, IgnoreTimescale={12}, IsClone={13}, IsGhost={14}, IsTraitor={15}, IsDead={16}, IsAttackable={17}, AttackTicks={18}, ProjectileSpeed={19}, WalkSpeed={20}, AttackSpeed={21}, IsMoving={22}, IsOutside={23}, IsImmortal={24}, IsIngorePhysDamage={25}, IsIngoreMagicDamage={26}, PerformedAttacksCount={27}, IsPlayerCard={28}, RangeLines={29}, CardState={30}, manualSkill={31}, Unreachable={32}]", id, cardInstance.card.name, battleFieldPosition, OnBattlefield, CanAutoAttack, Silent, Invisible, LockMotion, Cursed, SkillCursed, ImmuneMeleeAttack, PerformingSkill, IgnoreTimescale, IsClone, IsGhost, IsTraitor, IsDead, IsAttackable, AttackTicks, ProjectileSpeed, WalkSpeed, AttackSpeed, IsMoving, IsOutside, IsImmortal, IsIngorePhysDamage, IsIngoreMagicDamage, PerformedAttacksCount, IsPlayerCard, RangeLines, CardState,manualSkill,Unreachable);
    }

    public Balance.Stats stats;
    public Balance.ManaRateCoefs manaRateCoefs;
    /// <summary>
    /// Scales both WalkSpeed and AttackSpeed.
    /// </summary>
    public double SpeedModifier = 1.0;
    public List<BattleEvent> applyedEvents = new List<BattleEvent>();
	public bool manualSkillState = false;

    /// <summary>
    /// Backed by the manual skill. Without one, reads give 0 and writes are dropped, so mana from a
    /// CardState is lost.
    /// </summary>
    double collectedMana {
		get{
            if(manualSkill != null)
            {
                return manualSkill.collectedMana;
            }
            return 0;
		}
		set{
			if(manualSkill != null)
			{
                manualSkill.collectedMana = value;
			}
		}
	}
    
	/// <summary>
	/// Tries skills in slot order, and the first success stops the loop unless that skill allows
	/// multiple activation. Example: skills 0 and 1 share a trigger and 0 succeeds without multiple
	/// activation, so 1 is never tried this call. Returns true if any skill activated.
	/// </summary>
	public bool OnTrigger(SkillCastTrigger trigger, BattleSimContext SimContext, CardId targetCardId = default, BattleEvent triggerEvent = null)
    {
        bool ret = false;
        foreach (var skill in activeSkills)
	    {
		    if(skill.skillInstance.skill.trigger == trigger)
		    {
			    if (skill.TryActivate(SimContext, targetCardId, triggerEvent, trigger))
			    {
                    ret = true;
				    if(!skill.skillInstance.skill.AllowMultipleActivation)
				    {
                        break;
				    }
			    }
		    }
	    }
        return ret;
    }

	/// <summary>
	/// A lazy iterator, so ticks advance only as the caller enumerates. A caller that stops early
	/// leaves the later skills un-updated.
	/// </summary>
	public IEnumerable<SkillId> UpdateAndGetCanBeActivatedSkill(int elapsedTicks)
    {
        foreach (var skill in activeSkills)
        {
            skill.Update(elapsedTicks);
            if (skill.CanActivate())
                yield return skill.id;
        }
    }
    
    /// <summary>
    /// obj is the owner key, so unlocking must pass the same object. LockType values not listed
    /// here change nothing.
    /// </summary>
    public void Lock(LockType l, Object obj, bool locked)
    {
        EventProperty p = null;
        switch (l)
        {
            case LockType.Cursed:
                p = cursed;
                break;
            case LockType.Motion:
                p = lockMotion;
                break;
            case LockType.Silent:
                p = silent;
                break;
            case LockType.AutoAttack:
                p = lockAttack;
                break;
        }

        if (p != null)
        {
            if (locked)
            {
                p.Add(obj);
            }
            else
            {
                p.Remove(obj);
            }
        }
    }

    /// <summary>
    /// Skills fill slots from 0 in list order, and a list longer than cardSkillsCount throws.
    /// Level-0 skills stay inactive unless IsSkillDebug is set. If several skills use the Manual
    /// trigger, the last one becomes manualSkill.
    /// </summary>
    void InitSkills()
    {
		skills = new BattleSkill[B.cardSettings.cardSkillsCount];
        int index = 0;
        
        if(cardInstance.Skills == null)
        {
            LogModule<LogModuleConfigs.Global>.e("Force create skills for card {0}", cardInstance.card.AccessName);
            cardInstance.Skills = new List<SkillInstance>();
        }

        foreach (var s in cardInstance.Skills)
        {            
			
			skills[index] = new BattleSkill((SkillId)index, this, s);
			
			index++;
        }
			
        activeSkills.Clear();
		foreach (var s in skills)
		{
			if(s == null)
				continue;
			
			if(B.battleSettings.IsSkillDebug == false && s.skillInstance.Level == 0)
				continue;
			
			activeSkills.Add(s);
			
			if(s.skillInstance.skill.trigger == SkillCastTrigger.Manual)
			{
				manualSkill = s;
			}
		}
        
    }
}

/// <summary>
/// Gives the view its values, mapping simulation coordinates to world space through BattleLines.
/// IsEnemy comes from the caller, not from the card's IsPlayerCard.
/// </summary>
public class BattleCardPlayerContext
{
    public BattleCardPlayerContext(BattleCard card, BattleLines battleLines,  bool isEnemy)
    {
        this.card = card;
        this.battleLines = battleLines;

        this.IsEnemy = isEnemy;
    }

    BattleCard card;
    BattleLines battleLines;

    public bool IsEnemy { get; private set; }
    public bool IsPlayer { get { return !IsEnemy; } }
    public UnityEngine.Vector3 position { get { return battleLines.GetPosition(card.battleFieldPosition.position); } }
    public float width { get { return battleLines.GetWidth(card.battleFieldPosition.position, card.battleFieldPosition.halfWidth); } }
    public bool LookForward { get { return card.battleFieldPosition.lookForward; } }
    public float MoveSpeed { get { return Mathf.Abs(battleLines.GetMoveSpeed(card.battleFieldPosition.speed.magnitude)); } }
    public double HpPercent { get { return card.stats.hpPercent; } }
    public double Hp { get { return card.stats.hp; } }
    public bool IsDead { get { return card.IsDead; } }
    public bool IsReachable { get { return card.IsReachable; } }
    public bool IsMoving { get { return card.IsMoving; } }
    public bool IsHidden { get { return card.IsHidden;} }
    /// <summary>
    /// Valid only for cards with a manual skill, since manualSkill is read without a null check.
    /// </summary>
    public bool IsFullScreenSkillAutoFocusEnabled { get { return !card.manualSkill.skillInstance.skill.disableSkillAutoFocusAnimation; } }
    public Balance.CardViewDetail cardViewDetail { get { return card.cardInstance.card.detail; } }
}

/// <summary>
/// Holds one skill's runtime state for its card: mana, ticks since the last use, use count, a try
/// counter and a stack of queued activation params.
/// </summary>
public class BattleSkill
{
    public BattleSkill(SkillId id, BattleCard card, SkillInstance skillInstance)
    {
        this.skillInstance = skillInstance;
        this.id = id;
        this.card = card;
    }
    public double collectedMana;
    public SkillId id{ get; private set; }
	public bool isCanActivate{get;set;} //returns true if the skill is ready for use.
	public bool canBeUsed{ get{return activationParams.Count > 0;} } //returns true if the skill has pending activation parameters.
	public bool triedActivate{ get; set;} //returns true if the skill tried active. 	
	public bool isActive{get;set;} //returns true if the skill is currently running.

    public bool isUsingSkillUIButton { get { return skillInstance.skill.usesSkillActivationButton; } }
    public SkillInstance skillInstance{ get; private set; }
    /// <summary>
    /// For example, a manaRate of 10 with a coefficient of 1.5 gives 15.
    /// </summary>
    public double manaRateCoeff = 1;
    public double manaRate { get { return skillInstance.skill.manaRate * manaRateCoeff; } }
    public int usedCount { get; private set; }
    private BattleCard card;
    private int tryActivateCount;
    private int ticksSinceLastActivation;
    private BattleCard.EventProperty cursed = new BattleCard.EventProperty();
    private List<Balance.SkillPerformerBase.SkillActivationParams> activationParams = new List<Balance.SkillPerformerBase.SkillActivationParams>();
    
    public void ResetSkillActionParams()
    {
        activationParams.Clear();
    }
    public BattleCard.EventProperty Cursed { get { return cursed; } }

    /// <summary>
    /// Performs at most one queued activation, taking the newest params first. Being lazy, it
    /// removes nothing until the caller starts enumerating.
    /// </summary>
    public IEnumerable<BattleEvent> PerformSkill(BattleSimContext battleSimContext, bool fullScreen)
    {	
		if(activationParams.Count>0)
		{
			var param = activationParams.Last();
			activationParams.RemoveAt(activationParams.Count-1);

            foreach (var e in skillInstance.skill.skillPerformer.PerformSkill(skillInstance, card, param, battleSimContext, fullScreen))
			{
				yield return e;
			}

		}
    }

    /// <summary>
    /// Resets mana, the ByCount counter and the cooldown timer. It also increments usedCount, which
    /// ByTime reads.
    /// </summary>
    public void OnUse()
    {
        collectedMana = 0;
        tryActivateCount = 0;
        ticksSinceLastActivation = 0;
        usedCount++;

		isActive = true;
    }    

    public void OnPerformed()
    {
        isActive = false;
		isCanActivate = false;
		triedActivate = false;
    }

    /// <summary>
    /// Only advances the cooldown timer.
    /// </summary>
    public void Update(int deltaTick)
    {
        ticksSinceLastActivation += deltaTick;
    }

    //isActive - true if the skill is currently running.

	public bool CanActivate()
    {
        return canBeUsed
				&& ((!isActive 
					&& !card.PerformingSkill) 
					|| skillInstance.skill.AllowMultipleActivation)
		        
		        ;
    }

	public bool CanActivate(BattleSimContext SimContext, CardId targetCardId, BattleEvent triggerEvent, ref CardId[] targetCardIds)
    {
        isCanActivate = InternalCanActivate(SimContext, targetCardId, triggerEvent, ref targetCardIds);
		return isCanActivate;
	}

    /// <summary>
    /// Cheap state checks come first, so random draws are consumed only when they pass. ByCount
    /// increments on every call that reaches the switch, even if conditions or targeting fail
    /// afterwards.
    /// </summary>
    bool InternalCanActivate(BattleSimContext SimContext, CardId targetCardId, BattleEvent triggerEvent, ref CardId[] targetCardIds)
    {
        if (isActive)
            return false;

        // Manual skills also need collectedMana of at least requiredMana.
        if (skillInstance.skill.trigger == SkillCastTrigger.Manual
            && collectedMana < B.cardSettings.requiredMana)
        {
            return false;
        }

        if (card.IsDead || card.Unreachable)
            return false;

        if (card.Silent)
            return false;

		if(!skillInstance.skill.ignoreLockMotion && card.LockMotion)
            return false;

		if(!skillInstance.skill.AllowMultipleActivation)
		{
			if (card.PerformingSkill || card.Unreachable)
				return false;
		}

		if(!skillInstance.skill.AllowActivateOutsideBattleField && !card.OnBattlefield)
			return false;

        switch (skillInstance.skill.activationType)
        {
            case SkillActivationType.ByCooldown:
                // The timer starts at 0 and resets in OnUse, so the cooldown also delays the first
                // activation after battle start.
                if (ticksSinceLastActivation < TickHelpers.SecondsToTicks(skillInstance.skill.cooldownTime))
                    return false;
                break;
            case SkillActivationType.ByChance:
                if (ticksSinceLastActivation < TickHelpers.SecondsToTicks(skillInstance.skill.cooldownTime))                	
                    return false;
                // Fails when the draw exceeds the chance, e.g. chance 0.3 and draw 0.5.
                if (SimContext.random.NextDouble() > skillInstance.skill.activationChance)
                    return false;
                break;
            case SkillActivationType.ByLevelChance:
                if (ticksSinceLastActivation < TickHelpers.SecondsToTicks(skillInstance.skill.cooldownTime))                    
                    return false;
                if (SimContext.random.NextDouble() > skillInstance.skill.activationChanceFormula.Get(skillInstance.Level, skillInstance.MaxLevel))
                    return false;
                break;
            case SkillActivationType.ByCount:
                // With tryCountForActivation 3, the first two calls fail and the third passes;
                // later calls keep passing until OnUse resets the counter.
                tryActivateCount++;
                if(tryActivateCount < skillInstance.skill.tryCountForActivation)
                    return false;
                break;
            case SkillActivationType.ByTime:
                // The required interval depends on how many times the skill has been used.
                if (ticksSinceLastActivation < TickHelpers.SecondsToTicks(skillInstance.skill.GetActivationTime(usedCount)))
                    return false;
                break;
            default:
                break;
        }

        // Every condition must pass, and a null list means no conditions.
        if (skillInstance.skill.activationConditions != null)
        {
            foreach (var s in skillInstance.skill.activationConditions)
            {
                if (!s.CanActivate(SimContext, this, card, targetCardId, triggerEvent))
                    return false;
            }
        }

        // Targets come back through ref, and no targets means no activation.
        targetCardIds = SimContext.GetSkillTargets(skillInstance, card, SimContext.GetBattleCard(targetCardId));
        if (targetCardIds == null || targetCardIds.Length == 0)
            return false;

        return true;
    }



    /// <summary>
    /// On success, a single-activation skill drops earlier queued params and keeps only the newest,
    /// while multi-activation skills accumulate them. canBeUsed is true right after the Add, so a
    /// successful call returns true.
    /// </summary>
    public bool TryActivate(BattleSimContext SimContext, CardId targetCardId = default, BattleEvent triggerEvent = null,  SkillCastTrigger trigger = SkillCastTrigger.Manual)
    {
        CardId[] targetCardIds = null;
        if (CanActivate(SimContext, targetCardId, triggerEvent, ref targetCardIds))
        {
            if (!skillInstance.skill.AllowMultipleActivation)
            {
                activationParams.Clear();
            }

            SkillPerformerBase.SkillActivationParams p = new SkillPerformerBase.SkillActivationParams();
            p.triggerCard = SimContext.GetBattleCard(targetCardId);
            p.targetCardIds = targetCardIds;
            p.triggerEvent = triggerEvent;
            p.trigger = trigger;
            activationParams.Add(p);
			triedActivate = canBeUsed;
            return canBeUsed;
        }
		else
		{
			return false;
		}
    }

    bool CheatActivation(SkillId id)
    {
        // Matches this id against the CheatManager's ActivateSkill and logs when they match.
        bool ret = id == SingletonComponent<CheatManager>.Instance.ActivateSkill;
        if (ret)
        {
            Log.e("Cheat activate skill {0}", skillInstance);
        }
        return ret;
    }

    class Log : LogModule<LogModuleConfigs.Battle>{}
}

public static class BattleSkillExtensions
{
    /// <summary>
    /// Returns a new list of the skills with the given trigger.
    /// </summary>
    public static List<BattleSkill> GetSkillsByTrigger(this List<BattleSkill> skills, SkillCastTrigger trigger)
    {
        return  skills.FindAll(s => s.skillInstance.skill.trigger == trigger);
    }
}
