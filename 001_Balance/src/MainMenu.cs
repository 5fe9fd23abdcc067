/*
 * Main menu screen that keeps notification badges and highlights for each game area in sync with
 * the player profile, and routes button presses to the matching screen. Awake registers the
 * back-button handler and starts the badge animations. OnEnable refreshes everything once and
 * subscribes to profile, shop and message-box events; OnDisable removes the same subscriptions, so
 * the two must stay paired. Profile updates recompute the badges and may claim a one-time install
 * reward from a friend invite.
 */
using System.Collections.Generic;
using ChartboostSDK;
using DG.Tweening;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using NetworkProtocol.Cards;
using NetworkProtocol.Server;
using NetworkProtocol.Shops;
using UnityEngine;
using UnityEngine.UI;
using Application = UnityEngine.Application;

public class MainMenu : ControlWithBackButtonHandler
{
    [SerializeField]
    protected GameObject eggsHighlight;
    [SerializeField]
    protected GameObject treeOfLiveHighlight;
    [SerializeField]
    protected GameObject churchHighlight;
    [SerializeField]
    protected GameObject loveHouseHighlight;
    [SerializeField]
    protected GameObject travelHighlight;
    [SerializeField]
    protected GameObject wellHighlight;

    [SerializeField]
    protected NotificationIcon campaignNotification;

    [SerializeField]
    protected NotificationIcon shopNotification;

    [SerializeField]
    protected NotificationIcon squadNotification;

    [SerializeField]
    protected NotificationIcon eggsNotification;

    [SerializeField]
    protected NotificationIcon treeOfLiveNotification;

    [SerializeField]
    protected NotificationIcon churchNotification;

    [SerializeField]
    protected NotificationIcon loveHouseNotification;

    [SerializeField]
    protected NotificationIcon travelNotification;

    [SerializeField]
    protected NotificationIcon altarNotification;

    [SerializeField]
    protected NotificationIcon wellNotification;

    [SerializeField]
    protected NotificationIcon priestessNotification;

    [SerializeField]
    protected GameObject priestessAmber;

    [SerializeField]
    protected GameObject expBuffNotification;
    
    protected override void Awake()
    {
        // Registers the menu for the Android back button; pressing back triggers DoClose, which
        // asks before quitting.
        AndroidBackButtonManager.AddHandler(this);

        B.resources.prefabs.AnimateNotification(campaignNotification);
        B.resources.prefabs.AnimateNotification(shopNotification);
        B.resources.prefabs.AnimateNotification(squadNotification);
        B.resources.prefabs.AnimateNotification(eggsNotification);
        B.resources.prefabs.AnimateNotification(treeOfLiveNotification);
        B.resources.prefabs.AnimateNotification(churchNotification);
        B.resources.prefabs.AnimateNotification(loveHouseNotification);
        B.resources.prefabs.AnimateNotification(travelNotification);
        B.resources.prefabs.AnimateNotification(altarNotification);
        B.resources.prefabs.AnimateNotification(wellNotification);
        B.resources.prefabs.AnimateNotification(priestessNotification);
    }

    void OnEnable()
    {
        // Draws the current state right away instead of waiting for the first profile-update
        // event.
        OnProfileUpdated(R.profile);

        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated += OnProfileUpdated;
        }

        Chartboost.showInterstitial(CBLocation.MainMenu);
        OnShopItemsRefreshed();
        RefreshArenaNotification();
        R.profile.Shops.Common.OnShopRefreshed += OnShopItemsRefreshed;
        R.messageBox.onAdd += OnAddMessages;
    }

    void OnDisable()
    {
        if (R.sessionController)
        {
            R.sessionController.onProfileUpdated -= OnProfileUpdated;
        }
        R.profile.Shops.Common.OnShopRefreshed -= OnShopItemsRefreshed;
        R.messageBox.onAdd -= OnAddMessages;
    }

    /// <summary>
    /// Static, so the invite-install reward is confirmed at most once per application run, even if
    /// the menu is enabled again.
    /// </summary>
    static bool recieveRewardForInstall = false;

    /// <summary>
    /// Runs only when no reward has been claimed this run and the profile's buff is not from an
    /// invite. It confirms the latest invited-player message, if there is one.
    /// </summary>
    void CheckRewardForFriendInstall()
    {
        if (!recieveRewardForInstall && !R.profile.SocialFriends.ExpBuff.ByInvite)
        {
            var msg = R.messageBox.GetLatest<InvitedPlayerClientMessage>(false);
            if (msg != null)
            {
                recieveRewardForInstall = true;
                R.services.progressService.ConfirmRewardForInstallFromInvite(msg.Id);
            }
        }
    }

    void OnProfileUpdated(PlayerProfile profile)
    {
        CheckRewardForFriendInstall();

        if (R.sessionController)
        {
            R.sessionController.UpdateInvitedFriendsCount();
        }

        campaignNotification.Active = profile.Campaign.Changed;
        squadNotification.Active = HasSquadNotification(profile);

        // The altar badge shows when at least one bronze or gold chest is available. For example,
        // 0 bronze and 2 gold gives 2, so the badge is shown.
        var chestShopReward = profile.ChestShop.BronzeChestAvailableAmount + profile.ChestShop.GoldChestAvailableAmount;
        altarNotification.Active = chestShopReward > 0;
        var expBuffActive = B.gameSettings.friends.HasExperienceModifier(profile.SocialFriends.ExpBuff, R.time.TrustedTime);
        // The well badge shows only when nothing has been collected yet, the buff asks for a
        // notification and no experience modifier is active at the trusted time. Once something is
        // collected, the well highlight is shown.
        wellNotification.Active = profile.SocialFriends.ExpBuff.Collected == 0
            && profile.SocialFriends.ExpBuff.ShowNotification && !expBuffActive;
        wellHighlight.SetActive(profile.SocialFriends.ExpBuff.Collected != 0);

        priestessNotification.Active = B.gameSettings.spendHardCurrency.IsNewRewardAvailable(R.profile); 
        priestessAmber.SetActive(profile.SpendHardCurrency.CurrentAmount > 0);

        if (expBuffActive)
        {
            expBuffNotification.SetActive(true);
        }
        else
        {
            expBuffNotification.SetActive(false);
        }
    }

    void OnAddMessages(List<MessageToClient> messages)
    {
        RefreshArenaNotification();
        CheckRewardForFriendInstall();
    }

    void RefreshArenaNotification()
    {
        loveHouseNotification.Active = ArenaWindow.HasUnseenReplays();
    }

    /// <summary>
    /// Returns true as soon as any card could improve its gear or any hero could be created from
    /// soul gems. For gear, an item counts only when the card's level is at least the item's
    /// minimum level, the card is not already wearing all of that item, and the inventory holds the
    /// item or can craft it.
    /// </summary>
    public static bool HasSquadNotification(PlayerProfile profile)
    {
        foreach (var card in profile.Deck.Cards)
        {
            if (card.requiredEquipment == null)
                continue;

            foreach(var item in card.requiredEquipment.items)
            {
                if (card.Level < item.minLevel)
                    continue;
                if (card.IsWearingAllOfEquipmentItem(item))
                    continue;
                if (profile.Inventory.HasItem(item))
                    return true;
                if (profile.Inventory.CanCraftItem(item))
                    return true;
            }
        }

        foreach (var x in R.profile.Inventory.Items)
        {
            var soulItem = x.item as Balance.SoulGemItem;
            if (soulItem != null)
            {
                // At least one gem is always needed. For example, if the settings return 0 gems
                // for the hero's base stars, Max raises it to 1.
                var requireAmount = Mathf.Max(1, B.gameSettings.itemSettings.GetSoulGemsForCreateHero(soulItem.card.baseStars));
                // A hero can be created only from enough gems and only if no deck card already
                // uses that card.
                var canCreate = x.Amount >= requireAmount
                    && R.profile.Deck.Cards.Find(c => c.card == soulItem.card) == null;
                if (canCreate)
                    return true;
            }
        }

        return false;
    }

    void OnShopItemsRefreshed()
    {
        shopNotification.SetActive(R.profile.Shops.Common.WasRefreshed());
    }

    /// <summary>
    /// The back button does not close the menu; it asks the player to confirm before the
    /// application quits.
    /// </summary>
    protected override void DoClose()
    {
        MessageBox.ShowConfirmMessage(LC.T("exit_game_confirmation"),
            () => Application.Quit(),
            () => {}
        );
    }

    public static void OpenMainMenu()
    {
        SingletonComponent<GameGoTo>.Instance.MainMenu();
    }

    public void OnCampaign()
    {
        SingletonComponent<GameGoTo>.Instance.Campaign(Mode.Normal); //go to campaign normal
    }

    public void OnSquad()
    {
        SingletonComponent<GameGoTo>.Instance.Squad();
    }

    public void OnShop()
    {
        var window = SingletonComponent<GameGoTo>.Instance.Shop(R.profile.Shops.Common);
        // When the shop window closes, WasRefreshed is called again and the shop badge is hidden.
        window.onClose += () =>
        {
            R.profile.Shops.Common.WasRefreshed();
            shopNotification.SetActive(false);
        };
    }

    public void OnTreeOfLife()
    {
        SingletonComponent<GameGoTo>.Instance.TreeOfLife();
    }

    public void OnLoveHouse()
    {
        SingletonComponent<GameGoTo>.Instance.LoveHouse();
    }

    public void OnTravel()
    {
        SingletonComponent<GameGoTo>.Instance.Travel();
    }

    public void OnEggOfFate()
    {
        SingletonComponent<GameGoTo>.Instance.EggsOfFate();
    }

    public void OnChurch()
    {
        SingletonComponent<GameGoTo>.Instance.Church();
    }

    public void OnAltar()
    {
        SingletonComponent<GameGoTo>.Instance.Altar();
    }

    public void OnEnchanting()
    {
        SingletonComponent<GameGoTo>.Instance.Enchanting();
    }

    public void OnWell()
    {
        SingletonComponent<GameGoTo>.Instance.Well();
    }

    public void OnPriestess()
    {
        SingletonComponent<GameGoTo>.Instance.OnPriestess();
    }
}
