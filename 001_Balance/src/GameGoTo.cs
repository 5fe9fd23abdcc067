/*
 * Opens game screens by target. GoToTarget maps each Target value to a method that opens a window,
 * a scene or the map, and returns the window where there is one. Gated methods compare the profile
 * level with an unlock level from game settings; below it they show a localized tooltip and return
 * null. Windows that need setup are initialized right after instantiation, so callers get them
 * ready to use. GoToLevel finds a campaign level on the stage map, checks that it is open, and
 * opens the map at it.
 */
using System;

using NetworkProtocol;

using Balance;

public class GameGoTo : SingletonComponent<GameGoTo>
{
    /// <summary>
    /// Every value has a case in GoToTarget; the default branch only catches values cast from other
    /// integers.
    /// </summary>
    public enum Target
    {
        MainMenu,
        CampaignNormal,
        CampaignElite,
        Travel,
        Squad,
        TreeOfLife,
        LoveHouse,
        Church,
        EggsOfFate,
        Altar,
        MailBox,
        Quests,
        DailyQuests,
        Inventory,
        Enchanting,
        Chat,
        AddEnergy,
        AddCrystals,
        AddCoins,
        TeamInfo,
        CommonShop,
        ArenaShop,
        CrusadeShop,
        DailyRewards
    };

    protected override void AwakeSingleton()
    {
    }

    /// <summary>
    /// Returns null for MainMenu, campaign and Travel targets, whose methods return nothing. It
    /// also returns null for gated targets below their unlock level, when energy cannot be bought,
    /// and for unsupported values, so callers must check for null.
    /// </summary>
    public ControlModal GoToTarget(Target target)
    {
        switch (target)
        {
            case Target.MainMenu:
                MainMenu();
                break;
            case Target.CampaignNormal:
                Campaign(NetworkProtocol.Campaign.Mode.Normal);
                break;
            case Target.CampaignElite:
                Campaign(NetworkProtocol.Campaign.Mode.Elite);
                break;
            case Target.Travel:
                Travel();
                break;
            case Target.Squad:
                return Squad();
            case Target.TreeOfLife:
                return TreeOfLife();
            case Target.LoveHouse:
                return LoveHouse();
            case Target.Church:
                return Church();
            case Target.EggsOfFate:
                return EggsOfFate();
            case Target.Altar:
                return Altar();
            case Target.MailBox:
                return MailBox();
            case Target.Quests:
                return Quests();
            case Target.DailyQuests:
                return DailyQuests();
            case Target.Inventory:
                return Inventory();
            case Target.Enchanting:
                return Enchanting();
            case Target.Chat:
                return Chat();
            case Target.AddEnergy:
                return AddEnegry();
            case Target.AddCrystals:
                return AddCrystals();
            case Target.AddCoins:
                return AddCoins();
            case Target.TeamInfo:
                return TeamInfo();
            case Target.CommonShop:
                // Each shop target passes the matching shop list from the profile to the same shop
                // window.
                return Shop(R.profile.Shops.Common);
            case Target.ArenaShop:
                return Shop(R.profile.Shops.Arena);
            case Target.CrusadeShop:
                return Shop(R.profile.Shops.Crusade);
            case Target.DailyRewards:
                return DailyRewards();
            default:
                Log.e("Unsupported goto target: {0}", target);
                break;
        }

        return null;
    }

    /// <summary>
    /// Nothing opens when the level is null, is absent from the map, or is locked while
    /// goEvenIfNotAvailable is false; each case logs an error or shows a tooltip instead.
    /// </summary>
    public void GoToLevel(CampaignLevel level, bool goEvenIfNotAvailable = false)
    {
        if (level == null)
        {
            Log.e("Campaign level to go is not specified.");
            return;
        }

        // The mode follows the level's type: an EliteCampaignLevel selects elite, anything else
        // normal.
        var campaignMode = level is EliteCampaignLevel ? NetworkProtocol.Campaign.Mode.Elite
            : NetworkProtocol.Campaign.Mode.Normal;

        // stageEntry is the stage index. Within a stage, lastLevel counts every entry, while entry
        // counts only replayable ones.
        int stageEntry = 0;
        foreach (var stage in B.gameSettings.map.stages)
        {
            int entry = 0;
            int lastLevel = 0;
            foreach (var stageEntry_ in stage.entries)
            {
                // Non-replayable entries advance lastLevel but not entry, so the two indexes drift
                // apart; e.g. entries replayable, non-replayable, then the target give lastLevel 2
                // and entry 1 at the target.
                if (stageEntry_.replayable == false)
                {
                    lastLevel++;
                    continue;
                }

                // Only the level slot of the current mode is compared, so a normal level never
                // matches an entry's elite slot.
                var isTargetLevel = (campaignMode == NetworkProtocol.Campaign.Mode.Normal)
                    ? stageEntry_.normalLevel.Equals(level)
                    : stageEntry_.eliteLevel.Equals(level);

                if (isTargetLevel)
                {
                    // The profile is queried with lastLevel, the index over all entries. The map
                    // below is opened with entry, the index over replayable entries only.
                    if (!goEvenIfNotAvailable && !R.profile.GetCampaignLevel(stageEntry, lastLevel, campaignMode).Available)
                    {
                        GlobalTextTooltip.Show(LC.T("level_not_open"));
                        return;
                    }

                    Map.OpenCampaignMap(campaignMode, stageEntry, entry);
                    return;
                }

                lastLevel++;
                entry++;
            }
            stageEntry++;
        }

        // Reached only when no replayable entry on any stage matches.
        Log.e("Campaign level not found on stages.");
    }

    public void MainMenu()
    {
        LoadingManager.Instance.LoadSceneOnTopWithoutLoading("mainMenu");
    }

    /// <summary>
    /// Init receives the shop's items after instantiation. CommonShop reads them from
    /// R.services.Profile, whereas GoToTarget passes lists from R.profile.
    /// </summary>
    public ShopWindow Shop(NetworkProtocol.Shops.ShopItems shop)
    {
        var window = Scene.Instantiate<ShopWindow>(B.resources.windows.shopWindow);
        window.Init(shop);
        return window;
    }

    public ShopWindow CommonShop()
    {
        return Shop(R.services.Profile.Shops.Common);
    }

    public void Campaign(NetworkProtocol.Campaign.Mode mode)
    {
        Map.OpenCampaignMap(mode);
    }

    public MemberListWindow Squad()
    {
        return Scene.Instantiate<MemberListWindow>(B.resources.windows.memberListWindow);
    }

    /// <summary>
    /// Example: at level 9 with an unlock level of 10, the tooltip names 10 and nothing opens; at
    /// level 10 the window opens.
    /// </summary>
    public ChallengeWindow TreeOfLife()
    {
        if (R.profile.Level >= B.gameSettings.treeOfLifeUnlockLevel)
        {
            var window = Scene.Instantiate<ChallengeWindow>(B.resources.windows.treeOfLifeWindow);
            window.Init(Challenge.Type.TreeOfLife);

            return window;
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.treeOfLifeUnlockLevel));
            return null;
        }
    }

    public ArenaWindow LoveHouse()
    {
        if (R.profile.Level >= B.gameSettings.bardelUnlockLevel)
        {
            return Scene.Instantiate<ArenaWindow>(B.resources.windows.arenaWindow);
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.bardelUnlockLevel));
            return null;
        }
    }

    public void Travel()
    {
        if (R.profile.Level >= B.gameSettings.travelUnlockLevel)
        {
            CrusadeWindow.OpenCrusade();
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.travelUnlockLevel));
        }
    }

    public ChallengeWindow EggsOfFate()
    {
        if(R.profile.Level >= B.gameSettings.eggesUnlockLevel)
        {
            var window = Scene.Instantiate<ChallengeWindow>(B.resources.windows.eggsWindow);

            window.Init(Challenge.Type.EggsOfFate);

            return window;
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.eggesUnlockLevel));
        }

        return null;
    }

    public ChallengeWindow Church()
    {
        if(R.profile.Level >= B.gameSettings.churchUnlockLevel)
        {
            var window = Scene.Instantiate<ChallengeWindow>(B.resources.windows.churchWindow);

            window.Init(Challenge.Type.Church);

            return window;
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.churchUnlockLevel));
        }

        return null;
    }

    public AltarWindow Altar()
    {
        return Scene.Instantiate<AltarWindow>(B.resources.windows.altarWindow);
    }

    public MailBoxWindow MailBox()
    {
        return Scene.Instantiate<MailBoxWindow>(B.resources.windows.mailBoxWindow);
    }

    /// <summary>
    /// Quests and DailyQuests share one prefab; only the Init method called on it differs.
    /// </summary>
    public QuestWindow Quests()
    {
        var window = Scene.Instantiate<QuestWindow>(B.resources.windows.questWindow);

        window.InitQuests();

        return window;
    }

    public QuestWindow DailyQuests()
    {
        var window = Scene.Instantiate<QuestWindow>(B.resources.windows.questWindow);

        window.InitDaily();

        return window;
    }

    public InventoryWindow Inventory()
    {
        return Scene.Instantiate<InventoryWindow>(B.resources.windows.inventoryWindow);
    }

    public EnchantingWindow Enchanting()
    {
       return Scene.Instantiate<EnchantingWindow>(B.resources.windows.enchantingWindow);
    }

    /// <summary>
    /// Opens the same prefab that ActionLayout's OnFriendsBuffButton instantiates directly.
    /// </summary>
    public WellWindow Well()
    {
        return Scene.Instantiate<WellWindow>(B.resources.windows.wellWindow);
    }

    /// <summary>
    /// Gated by priestessUnlockLevel in the same way as the other level checks.
    /// </summary>
    public PriestessWindow OnPriestess()
    {
        if (R.profile.Level >= B.gameSettings.priestessUnlockLevel)
        {
            return Scene.Instantiate<PriestessWindow>(B.resources.windows.priestessWindow);
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.priestessUnlockLevel));
        }

        return null;
    }

    public ChatWindow Chat()
    {
        return Scene.Instantiate<ChatWindow>(B.resources.windows.chatWindow);
    }

    public BuyEnergyWindow AddEnegry()
    {
        // When energy cannot be bought, no window opens. Instead a VIP offer is requested with a
        // predicate that picks tiers allowing more restores than TodayEnergyBoughtTimes, plus
        // whether the player's current tier allows any restores at all.
        if (!R.profile.EnergyShop.CanBuyEnergy)
        {
            VipStatusOffers.OfferHigherVipStatusIfAvailable(b => b.restoreEnergyTimes > R.profile.EnergyShop.TodayEnergyBoughtTimes,
				B.gameSettings.vip[R.profile.VipStatus].restoreEnergyTimes > 0);
            return null;
        }
        
        return Scene.Instantiate<BuyEnergyWindow>(B.resources.windows.buyEnergyWindow);
    }

    /// <summary>
    /// Unlike the other windows, the store is opened through its prefab asset rather than
    /// Scene.Instantiate.
    /// </summary>
    public StoreWindow AddCrystals()
    {
        return B.resources.windows.storeWindow.asset.OpenStoreFromPrefab();
    }

    /// <summary>
    /// Gated by midasUnlockLevel: below it the player gets only the unlock tooltip and null.
    /// </summary>
    public ExchangeAmberToSilverWindow AddCoins()
    {
        if (R.profile.Level >= B.gameSettings.midasUnlockLevel)
        {
            return Scene.Instantiate<ExchangeAmberToSilverWindow>(B.resources.windows.exchangeAmberToCoinsWindow);
        }
        else
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", B.gameSettings.midasUnlockLevel));
        }

        return null;
    }

    /// <summary>
    /// The ticket count is passed to Init right after the window is created.
    /// </summary>
    public BuyTicketsWindow AddTickets(int tickets)
    {
        var window = Scene.Instantiate<BuyTicketsWindow>(B.resources.windows.buyTicketsWindow);
        window.Init(tickets);
        return window;
    }

    public ProfileWindow TeamInfo()
    {
        return Scene.Instantiate<ProfileWindow>(B.resources.windows.profileWindow);
    }

    public DailyRewardWindow DailyRewards()
    {
        return Scene.Instantiate<DailyRewardWindow>(B.resources.windows.dailyRewardWindow);
    }
}
