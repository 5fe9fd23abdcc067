/*
 * Builds and drives a battle simulation. Event handlers are registered first, and the context is
 * then built from network battle data or a tutorial description. Ticks then run against that
 * context, and GetBattleResult reads the finished context back out. Tick reads SimContext, so a
 * context must be set before the first tick. Every builder seeds StateRandom from its input, adds
 * player and enemy cards under CardIds taken from separate ranges or from network ids, and sets
 * flags such as finalStage and fullAutoBattle. GetBattleResult packs card states, per-card damage
 * and running counters into a BattleResult.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleSimulator : Simulator<BattleSimContext, BattleEvent>
{
    public const int kSimulationsPerSecond = 10;
    public const int kDeltaTick = 100;

    public BattleSimulator()
    {
    }

    /// <summary>
    /// Call once per simulator: each call appends a full further set of handler instances to
    /// SimEventHandlers. The tutorial setup appends its own handlers after these.
    /// </summary>
    public void SetupHandlers()
    {
        SimEventHandlers.Add(new FullScreenSkillMarker());
        SimEventHandlers.Add(new LootHandler());
        SimEventHandlers.Add(new CardMover());
        SimEventHandlers.Add(new CardToRivalMover());
        SimEventHandlers.Add(new CardForceMover());
        SimEventHandlers.Add(new InitialCardArranger());
        SimEventHandlers.Add(new CardCollideHandler());
        SimEventHandlers.Add(new SkillEnableOnStart());
        SimEventHandlers.Add(new CardAutoAttackPerformer());
        SimEventHandlers.Add(new SkillEnablerOrAutoUser());
        SimEventHandlers.Add(new DamageInflictor());
        SimEventHandlers.Add(new DamageApplier());
        SimEventHandlers.Add(new HealApplier());
        SimEventHandlers.Add(new InterrupInflictor());
        SimEventHandlers.Add(new DeathTriggerHandler());
        SimEventHandlers.Add(new SummonTriggerHandler());
        SimEventHandlers.Add(new DetachedProjectileHandler());
        SimEventHandlers.Add(new GameFinisher());
        SimEventHandlers.Add(new SwitchAutoPlayHandler());
        SimEventHandlers.Add(new UpdateHpHandler());
        SimEventHandlers.Add(new WavesGenerator());
        SimEventHandlers.Add(new DelayEventHandler());
        SimEventHandlers.Add(new Balance.CustomSkillPerformerHandler());
        SimEventHandlers.Add(new SpeedChangeHandler());
        SimEventHandlers.Add(new StunApplier());
        SimEventHandlers.Add(new DisarmApplier());
        SimEventHandlers.Add(new SoaringApplier());
        SimEventHandlers.Add(new FreezeApplier());
        SimEventHandlers.Add(new InvisibleApplier());
        SimEventHandlers.Add(new UseSkillHandler());
        SimEventHandlers.Add(new PoisonApplier());
        SimEventHandlers.Add(new ManaCollector());
        SimEventHandlers.Add(new SilenceApplier());
        SimEventHandlers.Add(new BlackMarkApplier());
        SimEventHandlers.Add(new VampirismHandler());
        SimEventHandlers.Add(new MirrorHandler());
        SimEventHandlers.Add(new MagicDamageByDeathApplier());
        SimEventHandlers.Add(new AbsorbDamageApplier());
        SimEventHandlers.Add(new AdditionalManaCollectionApplier());
        SimEventHandlers.Add(new BlessApplier());
        SimEventHandlers.Add(new BlindApplier());
        SimEventHandlers.Add(new CloneCreator());
        SimEventHandlers.Add(new FearApplier());
        SimEventHandlers.Add(new BleedApplier());
        SimEventHandlers.Add(new PanicApplier());
        SimEventHandlers.Add(new IceBlockApplier());
        SimEventHandlers.Add(new BurnApplier());
        SimEventHandlers.Add(new StatBuffApplier());
        SimEventHandlers.Add(new SpiderEffectsApplier());
        SimEventHandlers.Add(new ChangeTeamSideHandler());
        SimEventHandlers.Add(new RemoveCardApplier());
        SimEventHandlers.Add(new BeornSkillsHandler());
        SimEventHandlers.Add(new GreenManSkillsHandler());
        SimEventHandlers.Add(new DamnedToadSkillsHandler());
        SimEventHandlers.Add(new CultistSkillsHandler());
        SimEventHandlers.Add(new AlchemistSkillsHandler());
        SimEventHandlers.Add(new PlagueBrosSkillsHandler());
        SimEventHandlers.Add(new TargetDamageOnTargetAttackApplier());
        SimEventHandlers.Add(new EttinSkillsHandler());
        SimEventHandlers.Add(new ChangeStatApplier());
    }

    /// <summary>
    /// On the first tick, while the context tick is still 0, a GameStartEvent is placed ahead of
    /// the caller's events so it is handed to the base Tick before any of them. On later ticks the
    /// events pass through unchanged.
    /// </summary>
    public override IEnumerable<BattleEvent> Tick(int deltaTicks, IEnumerable<BattleEvent> simEvents)
    {
        IEnumerable<BattleEvent> events = simEvents;

        // Starting pistol
        if (SimContext.tick == 0)
            events = new BattleEvent[]
            {
                new GameStartEvent()
            }.Concat(simEvents);

        return base.Tick(deltaTicks, events);
    }

    /// <summary>
    /// An unknown battle type throws before any context is installed. autoUseSkill is written after
    /// SetSimContext because it is set on the newly installed context, not on the one built in each
    /// branch.
    /// </summary>
    public void SetupBattleSimContext(NetworkProtocol.Battle.BattleInfo battleInfo)
    {
        switch (battleInfo.Type)
        {
            case NetworkProtocol.Battle.BattleType.kTest:
                SetSimContext(CreateTestBattleSimContext(battleInfo.Source.TestBattle, battleInfo.Context.TestContext));
                break;
            case NetworkProtocol.Battle.BattleType.kCampaign:
                SetSimContext(CreateCampaignBattleSimContext(battleInfo.Source.CampaignBattle, battleInfo.Context.CampaignContext));
                break;
            case NetworkProtocol.Battle.BattleType.kArena:
                SetSimContext(CreateArenaBattleSimContext(battleInfo.Source.ArenaBattle, battleInfo.Context.ArenaBattleContext));
                break;
            case NetworkProtocol.Battle.BattleType.kCrusade:
                SetSimContext(CreateCrusadeBattleSimContext(battleInfo.Source.CrusadeBattle, battleInfo.Context.CrusadeBattleContext));
                break;
            case NetworkProtocol.Battle.BattleType.kChallenge:
                SetSimContext(CreateChallengeBattleSimContext(battleInfo.Source.ChallengeBattle, battleInfo.Context.ChallengeBattleContext));
                break;
            default:
                throw new System.Exception("Unknown battle type: " + battleInfo.Type);
        }

        SimContext.autoUseSkill = battleInfo.AutoUseSkill;
    }

    /// <summary>
    /// Unlike the network builders, this path uses each card's NetworkId as its CardId instead of a
    /// counter. The tutorial's extra handlers are added to SimEventHandlers, so they stay
    /// registered on this simulator after the battle.
    /// </summary>
    public void SetupTutorialBattleSimContext(Balance.TutorialActions.TutorialBattleStartContext battleContext)
    {
        var simContext = new BattleSimContext();

        simContext.random = new StateRandom(battleContext.battleDetails.randomSeed, 0);
        simContext.finalStage = true;
        simContext.fullAutoBattle = false;

        foreach (var card in battleContext.battleDetails.GeneratePlayerDeck().CardsWithStates)
        {
            var battleCard = new BattleCard((CardId)card.instance.NetworkId, card.instance, card.state);
            simContext.AddPlayerCard(battleCard);
        }

        foreach (var card in battleContext.battleDetails.GenerateEnemyDeck().CardsWithStates)
        {
            var battleCard = new BattleCard((CardId)card.instance.NetworkId, card.instance, card.state);
            simContext.AddEnemyCard(battleCard);
        }

        if (battleContext.handlers != null)
        {
            foreach (var handler in battleContext.handlers)
                SimEventHandlers.Add(handler);
        }

        SetSimContext(simContext);
    }

    private static BattleSimContext CreateTestBattleSimContext(NetworkProtocol.Battle.TestBattle battle, NetworkProtocol.Battle.TestBattleContext runContext)
    {
        var simContext = new BattleSimContext();

        simContext.random = new StateRandom(runContext.RandomSeed, 0);
        simContext.finalStage = true;
        simContext.fullAutoBattle = false;
        simContext.endLevelRegenerationCoeff = battle.HpRegenerationCoeff;

        // Ids count up from default(CardId) and are incremented before use, so no card takes the
        // default value itself.
        var id = default(CardId);

        foreach (var card in runContext.PlayerDeck.Cards)
        {
            id++;
            var battleCard = new BattleCard(id, card);
            simContext.AddPlayerCard(battleCard);
        }

        // Enemy ids restart at 1000000 and are incremented before use, so the first enemy gets
        // 1000001. This keeps them apart from player ids while the player deck has fewer than a
        // million cards.
        id = (CardId)1000000;

        foreach (var card in runContext.EnemyDeck.Cards)
        {
            id++;
            var battleCard = new BattleCard(id, card);
            simContext.AddEnemyCard(battleCard);
        }

        return simContext;
    }

    /// <summary>
    /// The campaign path carries collected rewards, coins and loot over from the run context so the
    /// battle can add to them. finalStage is true only when CurrentWave is 2.
    /// </summary>
    private static BattleSimContext CreateCampaignBattleSimContext(NetworkProtocol.Battle.CampaignBattle battle, NetworkProtocol.Battle.CampaignBattleContext runContext)
    {
        var simContext = new BattleSimContext();

        simContext.random                   = new StateRandom(runContext.RandomSeed, 0);
        simContext.finalStage               = runContext.CurrentWave == 2;
        simContext.cardDrop                 = runContext.Rewards;
        simContext.coins                    = runContext.CollectedCoins;
        simContext.loot                     = runContext.CollectedLoot;

        var id = default(CardId);

        foreach (var card in runContext.PlayerDeck.CardsWithStates)
        {
            // The id is raised before the dead-card skip, so each surviving card keeps the id of
            // its deck position; with the second card dead, the player ids are 1 and 3.
            id++;
            // Hidden by design, we want to strip off corpses during simulation
            if (card.state.Hp <= 0)
                continue;

            var battleCard = new BattleCard(id, card.instance, card.state);
            simContext.AddPlayerCard(battleCard);
        }

        // Enemy ids depend on the wave: base 1000000 + 1000 × CurrentWave, incremented after use,
        // so wave 1 gives 1001000, 1001001 and so on. Waves stay distinct while each has under
        // 1000 cards. Enemies here are not filtered by Hp.
        id = (CardId)(1000000 + 1000 * runContext.CurrentWave);

        foreach (var card in runContext.WaveEnemyDecks[runContext.CurrentWave].CardsWithStates)
        {
            var battleCard = new BattleCard(id, card.instance, card.state);
            simContext.AddEnemyCard(battleCard);
            id++;
        }

        return simContext;
    }

    /// <summary>
    /// Arena battles run fully automatically and let enemies use full-screen skills, with the same
    /// id scheme as the test builder.
    /// </summary>
    private static BattleSimContext CreateArenaBattleSimContext(NetworkProtocol.Battle.ArenaBattle battle, NetworkProtocol.Battle.ArenaBattleContext runContext)
    {
        var simContext = new BattleSimContext();

        simContext.random                   = new StateRandom(runContext.RandomSeed, 0);
        simContext.finalStage               = true;
        simContext.fullAutoBattle           = true;
        simContext.enemiesActivateFullScreenSkills = true;

        var id = default(CardId);
        foreach (var card in runContext.PlayerDeck.Cards)
        {
            id++;
            var battleCard = new BattleCard(id, card);
            simContext.AddPlayerCard(battleCard);
        }

        id = (CardId)1000000;

        foreach (var card in runContext.EnemyDeck.Cards)
        {
            id++;
            var battleCard = new BattleCard(id, card);
            simContext.AddEnemyCard(battleCard);
        }

        return simContext;
    }

    /// <summary>
    /// Here the dead-card filter applies to enemies, not players; player cards are added whatever
    /// their Hp.
    /// </summary>
    private static BattleSimContext CreateCrusadeBattleSimContext(NetworkProtocol.Battle.CrusadeBattle battle, NetworkProtocol.Battle.CrusadeBattleContext runContext)
    {
        var simContext = new BattleSimContext();

        simContext.random                   = new StateRandom(runContext.RandomSeed, 0);
        simContext.finalStage               = true;

        var id = default(CardId);

        foreach (var card in runContext.PlayerDeck.CardsWithStates)
        {
            id++;
            var battleCard = new BattleCard(id, card.instance, card.state);
            simContext.AddPlayerCard(battleCard);
        }

        id = (CardId)1000000;

        foreach (var card in runContext.EnemyDeck.CardsWithStates)
        {
            id++;
            // Hidden by design, we want to strip off corpses during simulation
            if (card.state.Hp <= 0)
                continue;

            var battleCard = new BattleCard(id, card.instance, card.state);
            simContext.AddEnemyCard(battleCard);
        }

        // Hard mode disables end-of-level regeneration; otherwise the coefficient comes from the
        // crusade game settings.
        simContext.endLevelRegenerationCoeff = runContext.HardMode ? 0f : B.gameSettings.crusade.hpRegenerationModificator;                

        return simContext;
    }

    /// <summary>
    /// Enemies come either from a named waves generator or from the stored wave decks of a balance
    /// Challenge.
    /// </summary>
    private static BattleSimContext CreateChallengeBattleSimContext(NetworkProtocol.Battle.ChallengeBattle battle, NetworkProtocol.Battle.ChallengeBattleContext runContext)
    {
        var simContext = new BattleSimContext();

        simContext.random                   = new StateRandom(runContext.RandomSeed, 0);
        simContext.finalStage               = runContext.CurrentWave == 2;
        simContext.cardDrop                 = runContext.Rewards;
        simContext.coins                    = runContext.CollectedCoins;
        simContext.loot                     = runContext.CollectedLoot;


        var id = default(CardId);

        foreach (var card in runContext.PlayerDeck.CardsWithStates)
        {
            id++;
            // Hidden by design, we want to strip off corpses during simulation
            if (card.state.Hp <= 0)
                continue;

            var battleCard = new BattleCard(id, card.instance, card.state);
            simContext.AddPlayerCard(battleCard);
        }

        // Generating wave 0 draws one value from simulation random, which shifts every later draw
        // and is included in RandomInvokeCount.
        if (runContext.WavesGeneratorName != null)
        {
            simContext.wavesGenerator = Balance.BalanceObject<Balance.CardWavesGenerator>.Get(runContext.WavesGeneratorName);
            var generatedWave = simContext.wavesGenerator.GenerateWave(0, simContext.random.Next());
            foreach (var card in generatedWave.deck.CardsWithStates)
            {
                var battleCard = new BattleCard((CardId)card.instance.NetworkId, card.instance, card.state);
                simContext.AddEnemyCard(battleCard);
            }
            // This replaces the Rewards value assigned above with the generated wave's rewards.
            simContext.cardDrop = generatedWave.rewards;
        }
        else
        {
            // The Challenge is looked up by the battle's name; its modificator, when set, alters
            // each enemy card before the card enters the context.
            var challenge = Balance.BalanceObject<Balance.Challenge>.Get(battle.Name);
            id = (CardId)(1000000 + 1000 * runContext.CurrentWave);

            foreach (var card in runContext.WaveEnemyDecks[runContext.CurrentWave].CardsWithStates)
            {
                var battleCard = new BattleCard(id, card.instance, card.state);
                if (challenge.modificator != null)
                {
                    challenge.modificator.Apply(battleCard);
                }
                simContext.AddEnemyCard(battleCard);
                id++;
            }
        }

        return simContext;
    }

    /// <summary>
    /// Reads the context as the ticks left it, so call this after the simulation has run.
    /// </summary>
    public NetworkProtocol.Battle.BattleResult GetBattleResult()
    {
        var battleResult = new NetworkProtocol.Battle.BattleResult();

        battleResult.ResultCode     = SimContext.battleResult;
        battleResult.AllCardStates  = new List<NetworkProtocol.Cards.CardState>();

        foreach (var card in SimContext.allCards)
            battleResult.AllCardStates.Add(card.CardState);

        battleResult.AllCardsDamage = new Dictionary<int, int>();
        battleResult.enemyCards = new List<NetworkProtocol.Cards.CardInstance>();

        // Only cards with an appliedDamage entry appear in the damage map and in enemyCards;
        // clones are skipped in both.
        foreach (var dmg in SimContext.appliedDamage)
        {
            var card = SimContext.GetBattleCard(dmg.Key);
            if (card.IsClone)
                continue;
            var networkId = card.cardInstance.NetworkId;
            // Damage is keyed by NetworkId, not CardId; Dictionary.Add throws if two non-clone
            // cards share a NetworkId.
            battleResult.AllCardsDamage.Add(networkId, dmg.Value);

            // Adds one entry per damaged non-player card, so an enemy with no damage entry is not
            // listed.
            if (!card.IsPlayerCard)
                battleResult.enemyCards.Add(card.cardInstance);
        }

        battleResult.CompletedInfiniteWaves = SimContext.currentGeneratedWave;
        battleResult.RandomInvokeCount = SimContext.random.NumberOfInvokes;
        battleResult.LootCount = SimContext.loot;
        battleResult.CoinsReward = SimContext.coins;
        battleResult.AutoUseSkill = SimContext.autoUseSkill;

        return battleResult;
    }
}
