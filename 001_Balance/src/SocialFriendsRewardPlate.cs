/*
 * Fills and drives one reward row in the invited-friends rewards list. Init sets the row's texts,
 * tick, highlight, claim button and item icons. OnClaimReward asks the progress service for the
 * reward, then calls the owner's refresh action so the list can rebuild. The icons open an item or
 * hero info popup on touch.
 */
using UnityEngine;
using UnityEngine.UI;
using Balance;
using System;

public class SocialFriendsRewardPlate : MonoBehaviour {

    [SerializeField]
    private ItemIconCommon[] rewards;

    [SerializeField]
    private Text description;

    [SerializeField]
    private GameObject tick;

    [SerializeField]
    private GameObject hightlight;

    [SerializeField]
    private Button buttonGet;

    [SerializeField]
    private Text buttonGetText;

    private Action refreshAction;
    private LootInfoControl lootInfo;
    private CardInform cardInfo;
    private SocialFriendsReward reward;
    private bool taken;

    private void Awake() {
        // The claim button stays disabled until Init calls UpdateRewardButton.
        buttonGet.interactable = false;
    }

    public void UpdateRewardButton() {
        // A taken reward keeps its button visible as a completed label but can't be pressed.
        buttonGet.interactable = !(taken);
    }

    public void OnClaimReward() {
        // The profile snapshot is taken before the service call that grants the items.
        R.profile.MakeSnapshot();
        // The claim is tied to the id of the latest friends message and the reward's name.
        var items = R.services.progressService.GetSocialFriendsRewards(R.messageBox.GetLatest<NetworkProtocol.Server.SocialFriendsClientMessage>().Id, reward.name);

        // The reward window opens only when the service returned at least one item.
        if (items.Count > 0) {
            Scene.Instantiate(B.resources.windows.rewardWindow).Init(LC.T("invited_friends_reward_window_caption"), items);
        }

        if (refreshAction != null) {
            refreshAction();
        }
    }

    public void Init(SocialFriendsReward reward, bool taken, bool canClaim, bool selected, Action refreshAction) {

        this.reward = reward;
        this.refreshAction = refreshAction;
        this.taken = taken;

        // Show tick label
        this.tick.SetActive(taken);

        // Highlight new element
        this.hightlight.SetActive(selected);

        // Activate claim button
        this.buttonGet.SetActive(canClaim || taken);

        // Set description
        this.description.text = reward.description;
        this.buttonGetText.text = LC.T(taken ? "quest_state_complete" : "claim_button");
        this.description.SetActive(!taken);

        // Only as many icons as both arrays allow are filled; extra icon slots keep their prior
        // state.
        for (var i = 0; i < Mathf.Min(this.rewards.Length, reward.items.Length); i++) {
            this.rewards[i].item = reward.items[i].item;
            this.rewards[i].countText = reward.items[i].amount.ToString();

            // Copied into a loop-local variable so each icon's handler keeps its own amount.
            var amount = reward.items[i].amount;
            this.rewards[i].onTouchAction = (Item itm, bool pressed) => {

                // Any open popup is closed on both press and release, so at most one popup is
                // shown, and only while pressed.
                if (lootInfo != null) {
                    Destroy(lootInfo.gameObject);
                }

                if (cardInfo != null) {
                    Destroy(cardInfo.gameObject);
                }

                if (pressed) {
                    var heroItem = itm as Balance.HeroItem;
                    if (heroItem != null) {
                        // Show card hero's information
                        cardInfo = Scene.Instantiate<CardInform>(B.resources.windows.cardInform);
                        // Hero items open a card info popup; all other items open loot info with
                        // the reward amount.
                        cardInfo.Init(new NetworkProtocol.Cards.CardInstance(1, heroItem.card));
                    }
                    else {
                        lootInfo = Scene.Instantiate<LootInfoControl>(B.resources.windows.lootInfoControl);
                        lootInfo.Init(
                            new NetworkProtocol.Inventory.ItemInstance() { item = itm, Amount = amount },
                            false
                        );
                    }
                }
            };
        }
        UpdateRewardButton();
    }
}
