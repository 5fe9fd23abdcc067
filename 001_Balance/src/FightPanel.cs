/*
 * Runs the battle control panel: one skill button per deck card, a next-segment button and the
 * auto-battle toggle. SetCurrentBattle must run first, because every later method reads
 * battleFieldBattle. Most of them also use battlePlayer, which must be set from outside.
 * Simulation events update the buttons' health and death state. Clicks, segment switches and
 * auto-play changes go back to the simulation as events injected into battlePlayer. Skill buttons
 * are pooled from a template captured in Awake. The time scale saved there is multiplied for auto
 * battle and restored when the battle finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Battle;
using NetworkProtocol.Campaign;
using UnityEngine;
using UnityEngine.UI;

public class FightPanel : BattleEventAnimator
{
    [SerializeField]
    private TextInform textInfoPrefab;
    private TextInform textInfo;

    [SerializeField]
    protected SkillButton button;
    
    [SerializeField]
    protected Button fightButton;

    [SerializeField]
    protected Button rerollButton;

    [SerializeField]
    protected Button nextButton;

    [SerializeField]
    protected CustomToggle autoBattleToggle;

    [SerializeField]
    protected GameObject autoBattleLock;

    /// <summary>
    /// Captured in Awake. The auto-battle speed-up multiplies this value, and OnBattleFinished
    /// writes it back.
    /// </summary>
    private float originalTimeScale;

    /// <summary>
    /// Cleared by DisableAllSkillButtons and set again by ResetSkillButtonsState. While false,
    /// death events no longer touch the buttons.
    /// </summary>
    public bool SkillButtonsInteractible = true;

    /// <summary>
    /// Pool of skill buttons. Element 0 is the serialized template, and any inactive entry is free
    /// for reuse.
    /// </summary>
    private List<SkillButton> buttons = new List<SkillButton>();

    private BattleFieldBattle battleFieldBattle;
    
    public IBattlePlayer battlePlayer { get; set; }

    [SimEventHandler]
    public IEnumerator Animate(DeathEvent ev)
    {
        if (!SkillButtonsInteractible)
        {
            yield break;
        }

        SkillButton button = buttons.Find(b => b.cardId == ev.targetCardId);
        if (button != null)
        {
            button.Active = false;
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(DisableAllSkillButtonsEvent ev)
    {
        DisableAllSkillButtons();
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(UpdateHpEvent ev)
    {
        SkillButton button = buttons.Find(b => b.cardId == ev.cardId);

        if (button != null)
        {
            button.hp.value = (float)ev.percent;
            // A zero HP value also plays the button's death state, on top of emptying the bar.
            if (ev.newHp == 0)
                button.Death();
        }
        yield break;
    }

    [SimEventHandler]
    public IEnumerator Animate(UnlockNextBattleSegmentEvent ev)
    {
        // In auto battle, the next segment starts after one second of scaled time unless
        // OnNextSegment clears the flag first. At a time scale of 1.3 that is about 0.77 real
        // seconds, and a pause at scale 0 holds the wait.
        nextButton.gameObject.SetActive(true);

        if (battlePlayer.battleSimContext.IsAutoBattle)
        {
            autoSwitchToNextSegment = true;
            yield return new WaitForSeconds(1.0f);
            if (autoSwitchToNextSegment)
            {
                OnNextSegment();
            }
        }
    }

    private bool autoSwitchToNextSegment = false;

    public void OnNextSegment()
    {
        // Clearing the flag stops a pending automatic switch from sending a second segment event.
        autoSwitchToNextSegment = false;

        nextButton.gameObject.SetActive(false);
        battlePlayer.InjectBattleEvents(new SwitchBattleSegmentEvent());
    }

    protected override void Awake()
    {
        base.Awake();

        originalTimeScale = Time.timeScale;
        // The serialized button becomes the pool's first entry and the template that GetButton
        // clones.
        buttons.Add(button);
    }

    public void SetCurrentBattle(BattleFieldBattle battleFieldBattle)
    {
        this.battleFieldBattle = battleFieldBattle;
        
        // The lock overlay marks replay and auto battles, where the toggle cannot be changed.
        autoBattleToggle.SetActive(IsAutoBattleButtonAvailable());
        autoBattleLock.SetActive(battleFieldBattle.IsReplayOrAutoBattle);

        // Forces the toggle on and replaces its touch handlers, so a touch only shows a tooltip.
        if (battleFieldBattle.IsReplayOrAutoBattle)
        {
            autoBattleToggle.isOn = true;
            autoBattleToggle.onTouchDown.RemoveAllListeners();
            autoBattleToggle.onTouchUp.RemoveAllListeners();

            autoBattleToggle.onTouchDown.AddListener(() => {
                GlobalTextTooltip.Show(LC.T("autofight_tooltip"));
            });
        }

        // Reapplies a saved manual auto-skill setting. This injects an event, so battlePlayer must
        // already be set here.
        if (battleFieldBattle.IsAutoUseSkillEnabledForManualBattle)
        {
            autoBattleToggle.isOn = true;
            OnAutoBattle(true);
        }
    }

    public bool IsAutoBattleButtonAvailable()
    {
        // Tutorials never allow the toggle, campaign levels allow it only once they have 3 stars,
        // and every other battle allows it. Outside tutorials, battleInfo must be non-null.
        if (battleFieldBattle.tutorialContext != null)
        {
            return false;
        }

        if (battleFieldBattle.battleInfo.Type == BattleType.kCampaign)
        {
            StageLevel level = R.profile.GetCampaignLevel(battleFieldBattle.battleInfo.Source.CampaignBattle.LevelDetail);
            return level.Stars == 3;
        }

        return true;
    }

    public void SetActiveSkills()
    {
        // Hides every button and drops its click listeners, so a reused button cannot fire an
        // earlier card's skill.
        foreach (var i in buttons)
        {
            i.gameObject.SetActive(false);
            i.button.onClick.RemoveAllListeners();
        }

        Deck playerDeck = null;

        // Tutorials build a deck from the simulation's player cards instead of reading one from
        // the battle context.
        if (battleFieldBattle.tutorialContext != null)
        {
            playerDeck = new Deck();
            foreach (var card in battlePlayer.battleSimContext.playerCards)
            {
                playerDeck.AddCard(card.cardInstance, null);
            }
        }
        else
        {
            switch (battleFieldBattle.battleInfo.Type)
            {
                case BattleType.kTest:
                    playerDeck = battleFieldBattle.battleInfo.Context.TestContext.PlayerDeck;
                    break;
                case BattleType.kCampaign:
                    playerDeck = battleFieldBattle.battleInfo.Context.CampaignContext.PlayerDeck;
                    break;
                case BattleType.kArena:
                    playerDeck = battleFieldBattle.battleInfo.Context.ArenaBattleContext.PlayerDeck;
                    break;
                case BattleType.kCrusade:
                    playerDeck = battleFieldBattle.battleInfo.Context.CrusadeBattleContext.PlayerDeck;
                    break;
                case BattleType.kChallenge:
                    playerDeck = battleFieldBattle.battleInfo.Context.ChallengeBattleContext.PlayerDeck;
                    break;
                default:
                    // Throws for any battle type without a deck source.
                    throw new Exception("Unknown battle type: " + battleFieldBattle.battleInfo.Type);
            }
        }
        
        // Orders buttons by range sorting order, highest first.
        var sortedCards =
            playerDeck.CardsWithStates.OrderByDescending(
                c => B.battleSettings.rangeOrdering.GetCardSortingOrder(c.instance.card));
        foreach (var cardWithStates in sortedCards)
        {
            // Cards present in the simulation get live buttons. Deck cards missing from it get
            // dead placeholders.
            var battleCard =
                battlePlayer.battleSimContext.playerCards.Find(c => c.cardInstance.NetworkId == cardWithStates.state.NetworkId);
            if (battleCard != null)
            {
                AddSkillButton(battleCard);
            }
            else
            {
                var card = playerDeck.GetCardInstance(cardWithStates.state.NetworkId);
                AddDisableSkillButton(card);
            }
        }
    }

    private void AddDisableSkillButton(CardInstance card)
    {
        SkillButton button = GetButton();
        button.gameObject.SetActive(true);

        // Placeholders use -1 ids and no skill, with an empty bar, the death icon, no mana and an
        // inactive state.
        button.cardId = (CardId)(-1);
        button.skill = null;
        button.skillId = (SkillId)(-1);

        button.hp.value = 0;
        button.icon.sprite = card.detail.icon;
        button.mana.gameObject.SetActive(false);

        button.deathIcon.gameObject.SetActive(true);

        button.Active = false;
    }

    private void AddSkillButton(BattleCard battleCard)
    {
        CardId cardId = battleCard.id;
        BattleSkill activeSkill = battleCard.manualSkill;

        SkillButton button = GetButton();
        button.gameObject.SetActive(true);

        button.cardId = cardId;
        button.skill = activeSkill;
        // Cards without a manual skill get skill id -1 and no mana display, and their click does
        // nothing.
        button.skillId = activeSkill != null ? activeSkill.id : (SkillId)(-1);

        // The fill is current over max HP. For example, 30 of 120 gives 0.25.
        button.hp.value = (float)battleCard.stats.hp / battleCard.stats.maxHp;
        button.icon.sprite = battleCard.cardInstance.detail.icon;
        button.mana.gameObject.SetActive(activeSkill != null);

        button.deathIcon.gameObject.SetActive(false);
        button.Active = false;

        // The listener captures this card's id and skill when it is added, so clicks always refer
        // to the card the button was set up for.
        button.button.onClick.AddListener(() =>
            {
                if (activeSkill != null)
                {
                    battlePlayer.InjectBattleEvents(new ActivateManualSkillEvent {skillId = activeSkill.id, cardId = cardId});
                }
            });
    }

    public void ResetSkillButtonsState()
    {
        SkillButtonsInteractible = true;
        foreach (var button in buttons)
        {
            button.Active = false;
        }
    }

    public void DisableAllSkillButtons()
    {
        SkillButtonsInteractible = false;

        foreach (var button in buttons)
        {
            button.Active = false;
        }
    }

    private SkillButton GetButton()
    {
        // Reuses the first inactive button. If none is free, it clones the template under the same
        // parent, keeping the clone's local layout.
        SkillButton button = buttons.Find(i => !i.gameObject.activeInHierarchy);
        if (button == null)
        {
            button = Scene.Instantiate(buttons[0]);
            button.transform.SetParent(buttons[0].transform.parent, false);
            buttons.Add(button);
        }
        return button;
    }

    public void OnBattleFinished()
    {
        // Strips effects from heroes that are still alive, then undoes any auto-battle speed-up.
        foreach (KeyValuePair<CardId, BattleHero> entry in battlePlayer.battlePlayerSimContext.cards)
        {
            if (!entry.Value.dead)
            {
                entry.Value.ForceRemoveEffects();
            }
        }
        Time.timeScale = originalTimeScale;
    }

    public void OnAutoBattle(bool enable)
    {
        // Replay and auto battles ignore the requested value and snap the toggle back on.
        if (battleFieldBattle.IsReplayOrAutoBattle)
        {
            autoBattleToggle.isOn = battleFieldBattle.IsReplayOrAutoBattle;
        }
        else
        {
            battleFieldBattle.IsAutoUseSkillEnabledForManualBattle = enable;
            UpdateAutoBattle(enable);

            // Turning auto on while the next button is showing advances to the next segment at
            // once.
            if (enable && nextButton.isActiveAndEnabled)
            {
                OnNextSegment();
            }
        }
    }

    private void UpdateAutoBattle(bool enable)
    {
        battlePlayer.InjectBattleEvents(new SwitchAutoPlayEvent { enabled = battleFieldBattle.IsAutoUseSkillEnabledForManualBattle });
        // Speeds play by 1.3 relative to the saved scale. For example, 1 becomes 1.3.
        Time.timeScale = originalTimeScale * (enable ? 1.3f : 1f);
    }
}
