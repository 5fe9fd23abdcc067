/*
 * Builds quest condition objects by name and defines the condition classes it can build. On
 * construction the factory reflects over its own instance methods. Each QuestCondition attribute
 * on a method becomes a generator whose key is the method name plus the attribute's arguments, and
 * that generator is invoked once at once to record the condition's BalanceObjectType.
 * GenerateCondition later invokes the same method with the stored arguments, so every call yields
 * a new object. The condition classes below keep progress in CurrentAmount, either adding one per
 * matching event (battle, purchase, custom action) or overwriting it with a value recomputed from
 * the latest profile or friend list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Quests;
using System.Linq;

namespace Balance
{
    public class QuestConditionFactory : Singleton<QuestConditionFactory>
    {
        protected class Log : LogModule<LogModuleConfigs.Services> {}
        
        /// <summary>
        /// AllowMultiple lets one method be registered under several argument sets, each giving its
        /// own key, e.g. CompleteChallengeBattle/Church, CompleteChallengeBattle/TreeOfLife and
        /// CompleteChallengeBattle/EggsOfFate.
        /// </summary>
        [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
        private class QuestConditionAttribute : Attribute
        {
            /// <summary>
            /// Passed unchanged to MethodInfo.Invoke, so their count and types must match the
            /// decorated method's parameters, or Invoke throws during factory construction.
            /// </summary>
            public object[] args;
            
            public QuestConditionAttribute(params object[] args)
            {
                this.args = args;
            }
            
            /// <summary>
            /// Key suffix for the generator: no arguments gives an empty suffix, so the key is the
            /// bare method name; otherwise each argument is appended after a "/" using its
            /// ToString, so an enum gives its member name and an int its digits, e.g.
            /// CardsCountWithQuality/7.
            /// </summary>
            public string ArgsStr
            {
                get
                {
                    if (args == null || args.Length == 0)
                    { 
                        return string.Empty;
                    }
                    var result = new StringBuilder();
                    foreach (var arg in args)
                    {
                        result.Append("/");
                        result.Append(arg);
                    }
                    return result.ToString();
                }
            }
        }
        
        /// <summary>
        /// Pairs one registration's arguments with the method to invoke for it.
        /// </summary>
        private class Generator
        {
            public QuestConditionAttribute attribute;
            public System.Reflection.MethodInfo methodInfo;
        }

        /// <summary>
        /// Filled once at the end of the constructor; GetConditionNames hands out this same list,
        /// so a caller that changes it changes what later callers see.
        /// </summary>
        private List<string> conditionNames;
        private Dictionary<string, Generator> generators = new Dictionary<string, Generator>();
        /// <summary>
        /// Cached so lookups by key need no condition instance; each entry comes from a condition
        /// built during construction.
        /// </summary>
        private Dictionary<string, Type> generatorBalanceObjectTypes = new Dictionary<string, Type>();

        public QuestConditionFactory()
        {
            // The generator methods carry no access modifier and are therefore private, so
            // NonPublic is required for them to be found; Instance matches Invoke being called on
            // this.
            foreach (System.Reflection.MethodInfo methodInfo in this.GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                var attributes = methodInfo.GetCustomAttributes(typeof(QuestConditionAttribute), false);
                foreach (QuestConditionAttribute attribute in attributes)
                {
                    // Dictionary.Add throws on a repeated key, so two attributes on one method
                    // must never carry equal arguments.
                    string key = methodInfo.Name + attribute.ArgsStr;
                    generators.Add(key, new Generator()
                    {
                        attribute = attribute,
                        methodInfo = methodInfo
                    });
                    // GenerateCondition can run here because the generator for this key was added
                    // on the line above; the built condition exists only to read its
                    // BalanceObjectType and is then discarded.
                    generatorBalanceObjectTypes.Add(key, GenerateCondition(key).BalanceObjectType);
                }
                
            }
            // Keys are copied only after every method has been scanned, then sorted with the
            // default string comparer, so the list order does not depend on attribute or method
            // order.
            this.conditionNames = new List<string>(generators.Keys);
            this.conditionNames.Sort();
        }

        /// <summary>
        /// Each call invokes the generator again, so callers get separate objects with their own
        /// CurrentAmount. An unknown name logs an error and returns null. The name must not be
        /// null, because Dictionary.TryGetValue throws ArgumentNullException for a null key.
        /// </summary>
        public IQuestCondition GenerateCondition(string name)
        {
            Generator generator;
            if (generators.TryGetValue(name, out generator))
            {
                return generator.methodInfo.Invoke(this, generator.attribute.args) as IQuestCondition;
            }

            Log.e("[GenerateCondition] Can't find condition for name " + name);
            return null;
        }

        public List<string> GetConditionNames()
        {
            return this.conditionNames;
        }

        /// <summary>
        /// A null or empty name returns null without logging; any other unknown name logs and
        /// returns null.
        /// </summary>
        public Type GetConditionBalanceObjectType(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            
            Type result;
            if (generatorBalanceObjectTypes.TryGetValue(name, out result))
            {
                return result;
            }

            Log.e("[GetConditionBalanceObjectType] Can't find condition for name " + name);
            return null;
        }

        /// <summary>
        /// Answers from the generator method's declared return type without building an instance:
        /// true when it implements IQuestProfileChangeAction, i.e. progress is recomputed from a
        /// profile. For example CardsCount gives true, while CompleteNLevel gives false because
        /// CompleteNBattlesCondition only handles battle results.
        /// </summary>
        public bool IsConditionStatic(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            Generator generator;
            if (generators.TryGetValue(name, out generator))
            {
                return typeof(IQuestProfileChangeAction).IsAssignableFrom(generator.methodInfo.ReturnType);
            }
            
            Log.e("[IsConditionStatic] Can't find condition for name " + name);
            return false;
        }
        
        [QuestCondition()]
        CardsCountCondition CardsCount()
        {
            return new CardsCountCondition();
        }

        [QuestCondition()]
        CardsLevelCondition CardMaxLevel()
        {
            return new CardsLevelCondition();
        }

        [QuestCondition()]
        VipCondition VipStatusCondition()
        {
            return new VipCondition();
        }

        [QuestCondition(Challenge.Type.Church)]
        [QuestCondition(Challenge.Type.TreeOfLife)]
        [QuestCondition(Challenge.Type.EggsOfFate)]
        CompleteNStagesChallengeCondition CompleteChallengeBattle(Challenge.Type type)
        {
            return new CompleteNStagesChallengeCondition {type = type};
        }

        [QuestCondition()]
        MonthlySubscriptionCondition MonthlySubscription()
        {
            return new MonthlySubscriptionCondition();
        }

        /// <summary>
        /// Registers MonthlySubscriptionUpgrade/0 and MonthlySubscriptionUpgrade/1; the number is
        /// matched against the profile's subscription upgrade level.
        /// </summary>
        [QuestCondition(0)]
        [QuestCondition(1)]
        MonthlySubscriptionUpgradeCondition MonthlySubscriptionUpgrade(int level)
        {
            return new MonthlySubscriptionUpgradeCondition { upgradeLevel = level };
        }

        /// <summary>
        /// Attribute order has no effect on the names offered, since the name list is sorted; these
        /// register CardsCountWithQuality/1 through CardsCountWithQuality/7.
        /// </summary>
        [QuestCondition(2)]
        [QuestCondition(5)]
        [QuestCondition(1)]
        [QuestCondition(6)]
        [QuestCondition(3)]
        [QuestCondition(4)]
        [QuestCondition(7)]
        CardsCountWithQualityCondition CardsCountWithQuality(int quality)
        {
            return new CardsCountWithQualityCondition() { quality = quality };
        }

        [QuestCondition(5)]
        [QuestCondition(4)]
        [QuestCondition(1)]
        [QuestCondition(2)]
        [QuestCondition(3)]
        CardsCountWithStarsCondition CardsCountWithStars(int stars)
        {
            return new CardsCountWithStarsCondition()
            {
                stars = stars
            };
        }
        
        /// <summary>
        /// DynamicCount mode: progress grows by one per matching purchase, and Any matches every
        /// chest type.
        /// </summary>
        [QuestCondition(ChestType.Gold)]
        [QuestCondition(ChestType.Any)]
        [QuestCondition(ChestType.Bronze)]
        BuyChest BuyChestCondition(ChestType type)
        {
            return new BuyChest()
            {
                type = type,
                mode = BuyChest.Mode.DynamicCount
            };
        }
        
        /// <summary>
        /// ProfileCount mode copies the purchase's try number into progress; only Bronze and Gold
        /// are registered, matching the only types OnBuyChest handles in that mode.
        /// </summary>
        [QuestCondition(ChestType.Bronze)]
        [QuestCondition(ChestType.Gold)]
        BuyChest BuyChestConditionProfileCount(ChestType type)
        {
            return new BuyChest()
            {
                type = type,
                mode = BuyChest.Mode.ProfileCount
            };
        }

        [QuestCondition(BattleTypeEx.Arena)]
        [QuestCondition(BattleTypeEx.Any)]
        [QuestCondition(BattleTypeEx.Test)]
        [QuestCondition(BattleTypeEx.Campaign)]
        [QuestCondition(BattleTypeEx.Elite)]
        [QuestCondition(BattleTypeEx.Mixed)]
        [QuestCondition(BattleTypeEx.Crusade)]
        CompleteNBattlesCondition CompleteNLevel(BattleTypeEx type)
        {
            var result = new CompleteNBattlesCondition();
            // BattleTypeEx values up to Challenge match BattleType one-to-one and are
            // cast directly. Values above it stand for campaign modes.
            if (type <= BattleTypeEx.Challenge)
            {
                result.battleType = (BattleType) type;
                result.campaignMode = CampaignModeEx.Normal;
            }
            else
            {
                result.battleType = BattleType.kCampaign;
                // Any value above Challenge other than Elite becomes Mixed, which
                // CompleteNBattlesCondition treats as accepting every campaign mode.
                result.campaignMode = (type == BattleTypeEx.Elite) ? CampaignModeEx.Elite : CampaignModeEx.Mixed;
            }
            return result;
        }

        [QuestCondition()]
        CampaignStageCompletedCondition CompletedCampaignStage()
        {
            return new CampaignStageCompletedCondition();
        }

        [QuestCondition()]
        EliteCampaignStageCompletedCondition CompletedEliteCampaignStage()
        {
            return new EliteCampaignStageCompletedCondition();
        }

        [QuestCondition()]
        CampaignLevelCompletedCondition CompletedCampaignLevel()
        {
            return new CampaignLevelCompletedCondition();
        }

        [QuestCondition()]
        EliteCampaignLevelCompletedCondition CompletedEliteCampaignLevel()
        {
            return new EliteCampaignLevelCompletedCondition();
        }

        [QuestCondition()]
        CompleteCampaignLevelNTimesCondition CompletedCampaignLevelNTimes()
        {
            return new CompleteCampaignLevelNTimesCondition();
        }

        [QuestCondition()]
        CompleteEliteCampaignLevelNTimesCondition CompletedEliteCampaignLevelNTimes()
        {
            return new CompleteEliteCampaignLevelNTimesCondition();
        }

        [QuestCondition()]
        CompleteMixedCampaignLevelNTimesCondition CompletedMixedCampaignLevelNTimes()
        {
            return new CompleteMixedCampaignLevelNTimesCondition();
        }
        
        [QuestCondition()]
        EnhanceItemCondition EnhanceItem()
        {
            return new EnhanceItemCondition();
        }

        [QuestCondition()]
        FullyEquippedHeroCondition HasFullyEquipedHero()
        {
            return new FullyEquippedHeroCondition();
        }

        [QuestCondition()]
        HeroToSummonAvailableCondition HasHeroToSummon()
        {
            return new HeroToSummonAvailableCondition();
        }

        [QuestCondition()]
        PlayerLevelCondition PlayerLevel()
        {
            return new PlayerLevelCondition();
        }

        [QuestCondition()]
        SkillLevelUpCondition SkillLevelUp()
        {
            return new SkillLevelUpCondition();
        }

        [QuestCondition()]
        CrystalsToCoinsCondition ConvertCrystalsToCoins()
        {
            return new CrystalsToCoinsCondition();
        }

        [QuestCondition()]
        AnyOneTimeQuestCompletedCondition AnyOneTimeQuestCompleted()
        {
            return new AnyOneTimeQuestCompletedCondition();
        }

        [QuestCondition()]
        QuestCompletedCondition QuestCompleted()
        {
            return new QuestCompletedCondition();
        }

        [QuestCondition()]
        AchievementCompletedCondition AchievementCompleted()
        {
            return new AchievementCompletedCondition();
        }

        [QuestCondition()]
        TutorialCompletedCondition TutorialCompleted()
        {
            return new TutorialCompletedCondition();
        }

        [QuestCondition()]
        InvitedSocialFriendsCondition InvitedSocialFriendsCount()
        {
            return new InvitedSocialFriendsCondition();
        }

        [QuestCondition()]
        LoginFacebookCondition LoginFacebook()
        {
            return new LoginFacebookCondition();
        }
        

        [QuestCondition()]
        InviteSocialFriendsCondition InviteToFacebook()
        {
            return new InviteSocialFriendsCondition();
        }

        [QuestCondition(20)]
        [QuestCondition(1)]
        [QuestCondition(15)]
        [QuestCondition(25)]
        [QuestCondition(60)]
        [QuestCondition(55)]
        [QuestCondition(50)]
        [QuestCondition(45)]
        [QuestCondition(40)]
        [QuestCondition(35)]
        [QuestCondition(30)]
        [QuestCondition(5)]
        [QuestCondition(10)]
        InvitedSocialFriendsTeamLevelCondition InvitedSocialFriendsTeamLevelCount(int teamLevel)
        {
            return new InvitedSocialFriendsTeamLevelCondition{ level = teamLevel };
        }

        
    }

    /// <summary>
    /// Chest purchase condition whose behaviour is set by mode: counting purchases, or mirroring
    /// the try number that arrives with each purchase.
    /// </summary>
    public class BuyChest : QuestCondition, IQuestAction, IQuestBuyChestItemAction
    {
        protected class Log : LogModule<LogModuleConfigs.Services> {}

        public enum Mode
        {
            DynamicCount,
            ProfileCount
        }
        public ChestType type;
        public Mode mode;

        public void OnBuyChest(ChestType type, long tryNumber)
        {
            // A condition typed Any accepts every purchase; otherwise the purchased type must
            // equal the configured one.
            if (type == this.type || this.type == ChestType.Any)
            {
                if (mode == Mode.DynamicCount)
                {
                    ++this.CurrentAmount;
                }
                else if (mode == Mode.ProfileCount)
                {
                    // Switches on the purchased type, not the configured one, so the value written
                    // is the try number of the chest just bought. For example, buying a Gold chest
                    // with tryNumber 5 sets CurrentAmount to 5.
                    switch (type)
                    {
                        case ChestType.Bronze:
                            this.CurrentAmount = (int)tryNumber;
                            break;
                        case ChestType.Gold:
                            this.CurrentAmount = (int) tryNumber;
                            break;
                        // Reached only when a ProfileCount condition configured as Any sees a
                        // chest other than Bronze or Gold; progress is left unchanged.
                        default:
                            Log.e("Invalid chest type for ProfileCount mode");
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts won campaign battles on the one normal campaign level stored as the balance object.
    /// </summary>
    public class CompleteCampaignLevelNTimesCondition : QuestBattleCondition, IQuestAction, IQuestBattleAction
    {
        public override Type BalanceObjectType
        {
            get
            {
                return typeof(CampaignLevel);
            }
        }

        public void OnBattleFinish(BattleResults results)
        {
            if (!results.win)
            {
                return;
            }
            if (results.type != BattleType.kCampaign)
            {
                return;
            }

            // If BalanceObject is not a CampaignLevel, the as-cast yields null and the comparison
            // is made against null.
            if (results.campaignLevel.campaignLevel == BalanceObject as CampaignLevel)
            {
                ++CurrentAmount;
            }
        }
    }

    /// <summary>
    /// Counts wins on one elite level; the battle type is still kCampaign, just as CompleteNLevel
    /// maps Elite to kCampaign.
    /// </summary>
    public class CompleteEliteCampaignLevelNTimesCondition : QuestBattleCondition, IQuestAction, IQuestBattleAction
    {
        public override Type BalanceObjectType
        {
            get
            {
                return typeof(EliteCampaignLevel);
            }
        }

        public void OnBattleFinish(BattleResults results)
        {
            if (!results.win)
            {
                return;
            }
            if (results.type != BattleType.kCampaign)
            {
                return;
            }

            if (results.campaignLevel.campaignLevel == BalanceObject as EliteCampaignLevel)
            {
                ++CurrentAmount;
            }
        }
    }

    public class CompleteMixedCampaignLevelNTimesCondition : QuestBattleCondition, IQuestAction, IQuestBattleAction
    {
        /// <summary>
        /// Elite counterpart of the configured normal level, found once in Init; it stays null when
        /// no stage entry lists the normal level.
        /// </summary>
        private CampaignLevel eliteCampaignLevel;
        
        public override Type BalanceObjectType
        {
            get
            {
                return typeof(CampaignLevel);
            }
        }

        public void OnBattleFinish(BattleResults results)
        {
            if (!results.win)
            {
                return;
            }
            if (results.type != BattleType.kCampaign)
            {
                return;
            }

            // A win on either the normal level or its paired elite level adds one.
            if (results.campaignLevel.campaignLevel == BalanceObject as CampaignLevel || results.campaignLevel.campaignLevel == eliteCampaignLevel)
            {
                ++CurrentAmount;
            }
        }

        /// <summary>
        /// Progress cannot count elite wins until this lookup has run, because eliteCampaignLevel
        /// is set only here.
        /// </summary>
        public override void Init(ConditionInstance instance)
        {
            base.Init(instance);
            var level = this.BalanceObject as CampaignLevel;
            // Scans stages in order and keeps the first entry whose normal level matches; the
            // inner break leaves the entries, and the null check then leaves the stages.
            foreach (var stage in B.gameSettings.map.stages)
            {
                foreach (var entry in stage.entries)
                {
                    if (entry.normalLevel == level)
                    {
                        eliteCampaignLevel = entry.eliteLevel;
                        break;
                    }
                }
                if (eliteCampaignLevel != null)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Battle counter configured by CompleteNLevel through battleType and campaignMode.
    /// </summary>
    public class CompleteNBattlesCondition : QuestBattleCondition, IQuestAction, IQuestBattleAction
    {
        public void OnBattleFinish(BattleResults results)
        {
            // Arena is the only type where losses count: every arena battle adds one, won or lost.
            if (battleType == BattleType.kArena && results.type == battleType)
            {
                ++CurrentAmount;
            }
            else
            {
                if (!results.win)
                {
                    return;
                }

                // kAny counts every won battle of any type, arena wins included.
                if (battleType == BattleType.kAny)
                {
                    ++CurrentAmount;
                    return;
                }

                if (battleType != results.type)
                {
                    return;
                }
                // For campaign battles with mode Normal or Elite, the finished level's mode must
                // equal it, compared as ints, so both enums must keep matching numbers. Mixed
                // skips the check. For example, an Elite condition ignores a win on a normal
                // level.
                if (battleType == BattleType.kCampaign && campaignMode != CampaignModeEx.Mixed && (int)results.campaignLevel.Mode != (int)campaignMode)
                {
                    return;
                }
                
                ++CurrentAmount;
            }
        }
    }

    public class CompleteNStagesChallengeCondition : QuestCondition, IQuestAction, IQuestBattleAction
    {
        public Challenge.Type type;

        /// <summary>
        /// Only challenge battles of the configured challenge type are considered.
        /// </summary>
        public void OnBattleFinish(BattleResults results)
        {
            if (results.type == BattleType.kChallenge && results.challengeType == type)
            {
                // EggsOfFate battles count whether won or lost; the other challenge types count
                // only wins.
                if (type == Challenge.Type.EggsOfFate)
                {
                    ++CurrentAmount;
                }
                else if (results.win)
                {
                    ++CurrentAmount;
                }
            }
        }
    }

    public class CrystalsToCoinsCondition : QuestCondition, IQuestAction, IQuestCrystalsToCoinsCondition
    {
        public void OnCrystalsToCoins()
        {
            ++CurrentAmount;
        }
    }

    public class EnhanceItemCondition : QuestCondition, IQuestAction, IQuestEnhanceItemAction
    {
        public void OnEnhanceItem()
        {
            ++CurrentAmount;
        }
    }

    /// <summary>
    /// Overwritten on each profile change, so progress falls back to 0 if the subscription lapses.
    /// </summary>
    public class MonthlySubscriptionCondition: QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            this.CurrentAmount = profile.VipStatus.HasSubscription ? 1 : 0;
        }
    }

    public class MonthlySubscriptionUpgradeCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int upgradeLevel;
        public void OnProfileChange(PlayerProfile profile)
        {
            // 1 only when a subscription exists and its upgrade level equals the configured one,
            // e.g. upgradeLevel 1 with subscription upgrade level 0 gives 0.
            this.CurrentAmount = (profile.VipStatus.HasSubscription && profile.VipStatus.UpgradeLevel == upgradeLevel) ? 1 : 0;
        }
    }
    public class SkillLevelUpCondition : QuestCondition, IQuestAction, IQuestSkillAction
    {
        public void OnSkillLevelUp()
        {
            ++CurrentAmount;
        }
    }

    /// <summary>
    /// Completion of one achievement, stored as the balance object.
    /// </summary>
    public class AchievementCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public override Type BalanceObjectType
        {
            get
            {
                return typeof(Achievement);
            }
        }

        public void OnProfileChange(PlayerProfile profile)
        {
            if (profile.Quests.IsAchievementCompleted(this.BalanceObject as Achievement))
            {
                // Jumps straight to RequiredAmount once the achievement is complete; progress is
                // never lowered here.
                CurrentAmount = RequiredAmount;
            }
        }
    }

    public class AnyOneTimeQuestCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int stars;

        public void OnProfileChange(PlayerProfile profile)
        {
            // A null quest list leaves progress unchanged.
            if (profile.Quests.Quests == null)
            {
                return;
            }
            
            foreach (var instance in profile.Quests.Quests)
            {
                // The first completed quest whose repeat type is Once sets progress to 1; nothing
                // here resets it to 0.
                if (instance.State == QuestState.Completed)
                {
                    if (instance.quest.repeatType == Quest.RepeatType.Once)
                    {
                        this.CurrentAmount = 1;
                        break;
                    }
                }
            }
       }
    } 


    public class CampaignStageCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // Progress is the stage of the last reached level, plus one when that level has stars
            // and ends its stage. For example, a starred last level of stage 3 gives 4, and the
            // same level without stars gives 3.
            var last = profile.Campaign.LastLevel;
            this.CurrentAmount = last.LevelRef.Stage;
            if (last.Stars > 0 && last.LevelRef.IsLastInStage)
            {
                ++this.CurrentAmount;
            }
        }
    }
    
    public class EliteCampaignStageCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // An empty elite level list leaves progress unchanged.
            if (profile.EliteCampaign.Levels.Count == 0)
            {
                return;
            }
            var last = profile.EliteCampaign.LastLevel;
            this.CurrentAmount = last.LevelRef.Stage;
            // The elite stage counts as done when the last elite level has stars and no further
            // elite level follows it in that stage.
            if (last.Stars > 0 && !last.LevelRef.HasNextEliteInStage)
            {
                ++this.CurrentAmount;
            }
        }
    }

        public class CampaignLevelCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
        {
            public override Type BalanceObjectType
            {
                get
                {
                    return typeof(CampaignLevel);
                }
            }

            /// <summary>
            /// Levels with zero stars are skipped as not completed; the first starred level
            /// matching the balance object sets progress to 1, and it is never reset.
            /// </summary>
            public void OnProfileChange(PlayerProfile profile)
            {
                foreach (var level in profile.Campaign.Levels)
                {
                    if (level.Stars == 0)
                    {
                        continue;
                    }
                    if (level.LevelRef.campaignLevel == BalanceObject as CampaignLevel)
                    {
                        CurrentAmount = 1;
                        break;
                    }
                }
            }
        }
        
        public class EliteCampaignLevelCompletedCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
        {
            public override Type BalanceObjectType
            {
                get
                {
                    return typeof(EliteCampaignLevel);
                }
            }

            /// <summary>
            /// Same rule as the normal campaign version, applied to the elite level list and an
            /// EliteCampaignLevel balance object.
            /// </summary>
            public void OnProfileChange(PlayerProfile profile)
            {
               foreach (var level in profile.EliteCampaign.Levels)
                {
                    if (level.Stars == 0)
                    {
                        continue;
                    }
                    if (level.LevelRef.campaignLevel == BalanceObject as EliteCampaignLevel)
                    {
                        CurrentAmount = 1;
                        break;
                    }
                }
            }
        }

    public class CardsCountCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // Overwritten with the number of cards in the deck on every profile change.
            this.CurrentAmount = profile.Deck.Cards.Count;
        }
    }

    public class CardsCountWithQualityCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int quality;
        public void OnProfileChange(PlayerProfile profile)
        {
            // Quality is one above Rarity and the check uses >=, so quality 3 counts every card
            // with Rarity 2 or higher.
            this.CurrentAmount = profile.Deck.Cards.FindAll(c => c.Rarity + 1 >= quality ).Count;
        }
    }

    public class CardsCountWithStarsCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int stars;

        public void OnProfileChange(PlayerProfile profile)
        {
            // Counts cards with at least the configured stars, so cards above the threshold count
            // too.
            this.CurrentAmount = profile.Deck.Cards.FindAll(c => c.Stars >= stars).Count;
        }
    }

    public class CardsLevelCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // Starts at 0, so an empty deck gives progress 0.
            int maxLevel = 0;
            foreach (var card in profile.Deck.Cards)
            {
                if (maxLevel < card.Level)
                {
                    maxLevel = card.Level;
                }
            }
            this.CurrentAmount = maxLevel;
        }
    }

    

    public class FullyEquippedHeroCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int stars;

        public void OnProfileChange(PlayerProfile profile)
        {    
            // A missing deck or card list leaves progress unchanged instead of resetting it.
            if (profile.Deck != null && profile.Deck.Cards != null)
            {
                // 1 when at least one card has six or more equipment entries, otherwise 0.
                this.CurrentAmount = profile.Deck.Cards.FindAll(c =>
                    c.Equipment != null && c.Equipment.Count >= 6).Count > 0 ? 1 : 0;
            }

        }
    }



    public class HeroToSummonAvailableCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public int stars;

        public void OnProfileChange(PlayerProfile profile)
        {
            if (profile.Deck != null && profile.Deck.Cards != null)
            {
                // Looks only at available cards the player does not yet own, and compares the soul
                // gems held for each with what creating that hero costs.
                foreach (var card in B.cardSettings.availableCards)
                {
                    if (profile.Deck.Cards.Find(x => x.card == card) != null)
                    {
                        continue;
                    }

                    int soulGems = 0;
                    // A missing inventory entry counts as zero soul gems.
                    var item = profile.Inventory[card];
                    if (item != null)
                    {
                        soulGems = item.Amount;
                    }

                    // The requirement is raised to at least 1, so a cost of zero or less from the
                    // settings still needs one soul gem.
                    int needSoulGems = UnityEngine.Mathf.Max(1, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(card.baseStars));
                    if (soulGems >= needSoulGems)
                    {
                        // Set on the first affordable hero and never reset here to 0.
                        this.CurrentAmount = 1;
                        break;
                    }
                }
            }
        }

    }
    
    public class InviteSocialFriendsCondition : QuestCondition, IQuestAction, IQuestCustomAction
    {
        /// <summary>
        /// Only the key is checked; the value is ignored, and each matching action adds one.
        /// </summary>
        public void OnCustomAction(string key, string value)
        {
            if (key == "InviteFriendFacebook")
            {
                ++this.CurrentAmount;
            }
        }
    }
    
    public class InvitedSocialFriendsCondition : QuestCondition, IQuestAction, IQuestSocialFriendsChangeAction
    {
        public void OnSocialFriendsChange(SocialFriendList friends)
        {
            // Recomputed from the whole list on each change: the number of friends flagged as
            // invited.
            this.CurrentAmount = friends.Friends.Count(x => x.Invited);
        }
    }

    public class InvitedSocialFriendsTeamLevelCondition : QuestCondition, IQuestAction, IQuestSocialFriendsChangeAction
    {
        public int level;

        public void OnSocialFriendsChange(SocialFriendList friends)
        {
            // Counts invited friends whose player level is at least the configured level, e.g.
            // level 10 counts an invited friend at level 12 but not one at level 9.
            this.CurrentAmount = friends.Friends.Count(x => x.PlayerInfo.Level >= level && x.Invited);
        }
    }

    public class LoginFacebookCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // Mirrors the Facebook login flag as 1 or 0 on each profile change.
            this.CurrentAmount = profile.SocialFriends.LoginedFacebook ? 1 : 0;
        }
    }
    public class PlayerLevelCondition : QuestCondition, IQuestAction, IQuestProfileChangeAction
    {
        public void OnProfileChange(PlayerProfile profile)
        {
            // Progress equals the player's current level, overwritten on each profile change.
            this.CurrentAmount = profile.Level;
        }
    }
}
