/*
 * Holds a skill's balance data and the validator that checks it. Inspector fields choose the cast
 * trigger and the activation rule. Stat-modifier values grow linearly with level, and the
 * parameters array drives both disappear ticks and description text. Descriptions are localized
 * strings whose {index:type[:format]} placeholders are filled from the matching parameter's
 * formulas; level-up text shows the gain from one more level. Asset preloading collects references
 * from parameter behaviours and from the performer.
 */
namespace Balance
{
    using FullSerializer;
    using NetworkProtocol.Cards;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class SkillValidator : BalanceValidatorProcessor<Skill>
    {
        /// <summary>
        /// A missing performer is reported through ThrowException, but missing localization only
        /// logs a warning. A key counts as unresolved when the text both starts and ends with
        /// Language.keyMissingPrefix.
        /// </summary>
        protected override void OnValidate(Skill instance)
        {
            if (instance.skillPerformer == null)
                ThrowException("SkillPerformer can not be empty");
            if (instance.caption.StartsWith(Language.keyMissingPrefix) && instance.caption.EndsWith(Language.keyMissingPrefix))
                Debug.LogWarning("Can't find localization caption for skill " + instance.name);
            // The description is built with no card and no skill, so only the plain-value path of
            // DoGetDescription runs here.
            var localization = instance.GetDescription(null, null);
            if (localization.StartsWith(Language.keyMissingPrefix) && localization.EndsWith(Language.keyMissingPrefix))
                Debug.LogWarning("Can't find localization desciption for skill " + instance.name);
        }
    }

    [fsObject(Processor = typeof(SkillValidator))]
    public class Skill : BalanceObject<Skill>
    {
        public AssetRef<Sprite> icon;

        public SkillCastTrigger trigger;

        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.Manual)]
        public bool alwaysUpdateTargets;

        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.Manual)]
        public bool disableSkillAutoFocusAnimation;

        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.Manual)]
        public bool usesSkillActivationButton;

        /// <summary>
        /// Activation rules apply only to these automatic triggers; manual skills use the
        /// manual-only fields above instead.
        /// </summary>
        [FullInspector.InspectorShowIf("trigger", 
            SkillCastTrigger.OnAttack,
            SkillCastTrigger.OnDefence,
            SkillCastTrigger.OnCounterAttack,
            SkillCastTrigger.OnSuccessAttack,
            SkillCastTrigger.OnEveryUpdate)]
        public SkillActivationType activationType;

        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByChance)]
        public double activationChance;
        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByLevelChance)]
        public ValueByLevelFormula activationChanceFormula;
        /// <summary>
        /// A cooldown is offered for the chance-based rules as well as ByCooldown.
        /// </summary>
        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByChance, SkillActivationType.ByCooldown, SkillActivationType.ByLevelChance)]
        public double cooldownTime;
        /// <summary>
        /// The ByTime delay and period are read only through GetActivationTime.
        /// </summary>
        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByTime)]
        [SerializeField]
        protected double timeBeforeActivation;
        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByTime)]
        [SerializeField]
        protected double activationPeriod;
        [FullInspector.InspectorShowIf("activationType", SkillActivationType.ByCount)]
        public int tryCountForActivation;

        public bool useAnimation;

        /// <summary>
        /// Defaults to 1 and is shown only for manual skills.
        /// </summary>
        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.Manual)]
        public double manaRate = 1;

        /// <summary>
        /// Shown as "Multiple Activation" and feeds AllowMultipleActivation; it is hidden for
        /// manual skills.
        /// </summary>
        [FullInspector.InspectorName("Multiple Activation")]
        [FullInspector.InspectorHideIf("trigger", SkillCastTrigger.Manual)]
        [Tooltip("Set to true if need for one trigger few skills")]
        [SerializeField]
        protected bool allowForceActivation;

        [Tooltip("Allows skill activation even if card is stunned")]
        [FullInspector.InspectorName("Ignore Lock Motion")]
        public bool ignoreLockMotion;

        #region stats modifiers

        /// <summary>
        /// Base values plus per-level bonuses, combined linearly by GetBaseStats and GetStats.
        /// </summary>
        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.StatModifier)]
        [SerializeField]
        protected BaseStats primaryStatsBaseValue;
        [SerializeField]
        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.StatModifier)]
        protected Stats statsBaseValue;
        [SerializeField]
        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.StatModifier)]
        protected BaseStats primaryStatsAdditionalBonusByLevel;
        [FullInspector.InspectorShowIf("trigger", SkillCastTrigger.StatModifier)]
        [SerializeField]
        protected Stats statsAdditionalBonusByLevel;

        #endregion

        public SkillParam[] parameters;

        public SkillActivationCondition[] activationConditions;

        [FullInspector.InspectorHideIf("skillPerformer", "CustomSkillPerformer")]
        [Tooltip("If no condition skill will be applyed to trigger target")]
        public SkillFilterCondition[] filterConditions;

        [FullInspector.InspectorHideIf("trigger", SkillCastTrigger.None)]
        public SkillPerformerBase skillPerformer;

        /// <summary>
        /// The first use waits timeBeforeActivation and every other count waits activationPeriod;
        /// with 2 and 5 the waits for counts 0, 1, 2 are 2, 5, 5.
        /// </summary>
        public double GetActivationTime(int useCount)
        {
            return useCount == 0 ? timeBeforeActivation : activationPeriod;
        }

        public BaseStats GetBaseStats(int level)
        {
            // Bonus times level is added to the base, so level 0 gives the base alone and level 3
            // gives base + 3 × bonus.
            return this.primaryStatsBaseValue + (this.primaryStatsAdditionalBonusByLevel * level);
        }

        public Stats GetStats(int level)
        {
            return this.statsBaseValue + (this.statsAdditionalBonusByLevel * level);
        }

        /// <summary>
        /// Takes the longest duration over all parameters, so the skill's effects end together; an
        /// empty array or all non-positive durations give 0.
        /// </summary>
        public int GetDisappearTicks(int level)
        {
            var res = 0;
            foreach (var param in parameters)
            {
                var t = param.GetDisappearTicks(level);
                if (t > res)
                    res = t;
            }
            return res;
        }

        public bool AllowMultipleActivation
        {
            // Untriggered and permanent skills always allow multiple activation; other triggers
            // need the flag.
            get { return allowForceActivation || trigger == SkillCastTrigger.None || trigger == SkillCastTrigger.Permanent; }
        }

        public bool AllowActivateOutsideBattleField
        {
            get { return trigger == SkillCastTrigger.Permanent; }
        }

        public string caption
        {
            // The caption key is "skill_" + name + "_cap".
            get { return LC.T(string.Format("skill_{0}_cap", this.name)); }
        }

        public string GetDescription(CardInstance card, SkillInstance skill)
        {
            var localization = LC.T(string.Format("skill_{0}_desc", this.name));
            return DoGetDescription(localization, card, skill);
        }

        public string GetDescriptionUp(CardInstance card, SkillInstance skill)
        {
            // The level-up key has no "skill_" prefix: name + "_up_locale".
            var localization = LC.T(string.Format("{0}_up_locale", this.name));
            return DoGetDescription(localization, card, skill, true);
        }

        /// <summary>
        /// Each pass takes the first "{" and the first "}", strips the braces and splits on ':'
        /// into index, value type and optional format. For example, "Deals {0:0} for {0:1:0.#} s",
        /// with value 12.5 and time 3 on parameter 0, becomes "Deals 12.5 for 3 s".
        /// </summary>
        string DoGetDescription(string localization, CardInstance card, SkillInstance skill, bool levelUp = false)
        {
            while (localization.IndexOf("{") != -1)
            {
                var startIndex = localization.IndexOf("{");
                var endIndex = localization.IndexOf("}");
                var fullParam = localization.Substring(startIndex, endIndex - startIndex + 1);
                var param = fullParam.Replace("{", string.Empty).Replace("}", string.Empty).Split(new[] { ':' },
                    StringSplitOptions.RemoveEmptyEntries);
                int formulaIndex;
                // Returning here ends the loop on a malformed token; otherwise the placeholder
                // would stay in the text and the while condition would never turn false. Text
                // already substituted is kept.
                if (param.Length < 1 || !int.TryParse(param[0], out formulaIndex))
                    return localization;
                if (formulaIndex >= parameters.Length)
                    return localization;

                // Types from 2 up select values.values[n-2]; for example, type 3 reads values[1].
                int valueType; //0 = value; 1 = time; else values[n-2];
                if (param.Length < 2 || !int.TryParse(param[1], out valueType))
                    return localization;

                // A token without a format uses "0.##", so 12.345 prints with at most two
                // decimals.
                var format = "0.##";
                if (param.Length >= 3)
                    format = param[2];

                // The value stays 0 when the chosen formula is invalid, the type is negative or
                // the extra index is out of range, so the token prints as "0".
                double value = 0;
                if (valueType == 0 && parameters[formulaIndex].value.IsValid)
                {
                    value = parameters[formulaIndex].value.GetDescriptionValue(skill, card);
                    // For level-up text the skill level is raised by one, the formula is evaluated
                    // again and the level is restored. The result is the difference: 10 at level 2
                    // and 14 at level 3 display 4. This path needs a non-null skill.
                    if (levelUp)
                    {
                        skill.Level += 1;
                        value = parameters[formulaIndex].value.GetDescriptionValue(skill, card) - value;
                        skill.Level -= 1;
                    }
                }
                else if (valueType == 1 && parameters[formulaIndex].time.IsValid)
                {
                    value = parameters[formulaIndex].time.GetDescriptionValue(skill);
                    if (levelUp)
                    {
                        skill.Level += 1;
                        value = parameters[formulaIndex].time.GetDescriptionValue(skill) - value;
                        skill.Level -= 1;
                    }
                }
                else if (valueType > 1 && parameters[formulaIndex].values.values.Length > valueType - 2
                                       && parameters[formulaIndex].values.values[valueType - 2].IsValid)
                {
                    value = parameters[formulaIndex].values.values[valueType - 2].GetDescriptionValue(skill);
                    if (levelUp)
                    {
                        skill.Level += 1;
                        value = parameters[formulaIndex].values.values[valueType - 2].GetDescriptionValue(skill) - value;
                        skill.Level -= 1;
                    }
                }
                // Every identical placeholder is replaced at once, so each pass removes at least
                // one token.
                localization = localization.Replace(fullParam, value.ToString(format));
            }

            return localization;
        }

        public string unlockInfo
        {
            get { return LC.T("skill_locked"); }
        }

        /// <summary>
        /// Appends to the caller's list. Parameter behaviours that implement IAssetRefsEnumerator
        /// add their refs first, then the performer adds its own.
        /// </summary>
        public virtual void GetAssetRefsToPreload(ref List<AssetRef> assetRefs)
        {
            foreach (var param in this.parameters)
            {
                if (param.behaviour != null && param.behaviour is IAssetRefsEnumerator)
                {
                    var enumerator = param.behaviour as IAssetRefsEnumerator;
                    enumerator.GetAssetRefs(ref assetRefs);
                }
            }
            if (this.skillPerformer != null)
            {
                this.skillPerformer.GetAssetRefsToPreload(ref assetRefs);
            }
        }
    }
}
