/*
 * Gathers a player's whole progress into one object and moves it to and from the Thrift wire
 * format. That progress covers player info, level, experience, currency, cards, campaigns, shops,
 * social, tutorial and battle state, plus a random seed. Each of the thirty properties raises an
 * __isset flag when assigned. Write emits flagged, non-null fields in ID order 1 to 30, and Read
 * rebuilds them by ID, with nested structs reading themselves from the same protocol. The
 * companion partial class reads Level, Experience, Campaign, EliteCampaign and Inventory, and its
 * RandomGenerator advances CurrentRandomSeed through the setter, so the new seed is flagged and
 * written back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace NetworkProtocol
{
  [Serializable]
  public partial class PlayerProfile : TAbstractBase, TBase
  {
    /// <summary>
    /// Nested objects are held by reference. Read replaces each one with a fresh instance rather
    /// than filling the existing one, so references handed out earlier keep their old data.
    /// </summary>
    private PlayerInfo _playerInfo;
    /// <summary>
    /// Level, Experience and CurrentRandomSeed are the only value-type fields, so for them the
    /// __isset flag is the sole record of having been set. The other fields are also treated as
    /// absent when null.
    /// </summary>
    private int _level;
    private int _experience;
    private VipStatus _vipStatus;
    private Cards.Deck _deck;
    private Inventory.Inventory _inventory;
    private Wallet _wallet;
    private Energy _energy;
    private Campaign.Info _campaign;
    private Campaign.Info _eliteCampaign;
    private Quests.Info _quests;
    private Profiles.DailyRewards _dailyRewards;
    private Multiplayer.Info _multiplayer;
    private Shops.Shops _shops;
    private Shops.ChestShop _chestShop;
    private Shops.EnergyShop _energyShop;
    private Sales.Sales _sales;
    private Challenges.Info _challenges;
    private SocialFriendsData _socialFriends;
    private Chat.Info _chat;
    private Midas.Midas _midas;
    private TimeZone _timeZone;
    private Tutorials.Info _tutorials;
    private Profiles.ProfileStatistics _statistics;
    private LocalNotifications _localNotifications;
    private ServerNotifications _serverNotifications;
    private SpendHardCurrencyInfo _spendHardCurrency;
    private SkillPoints _skillPoints;
    private Battle.BattleInfo _currentBattle;
    /// <summary>
    /// Seed consumed by RandomGenerator in the companion partial class, which passes the current
    /// value to System.Random and stores that value plus one. Starting at 5, one use seeds the
    /// generator with 5 and leaves 6 here.
    /// </summary>
    private int _currentRandomSeed;

    [UnityEngine.SerializeField]
    public PlayerInfo PlayerInfo
    {
      get { return _playerInfo; }
      // Assigning null still raises the flag. Write then skips the field because of its null
      // check, so a cleared nested struct is simply omitted from the stream.
      set { __isset.playerInfo = true; _playerInfo = value; }
    }

    [UnityEngine.SerializeField]
    public int Level
    {
      get { return _level; }
      // Level and Experience are read together by GetExperienceDelta, which adds the team
      // experience of every level from a past level up to this one. For example, with Level 5 and
      // a past level of 3, it adds the amounts for levels 3 and 4.
      set { __isset.level = true; _level = value; }
    }

    [UnityEngine.SerializeField]
    public int Experience
    {
      get { return _experience; }
      set { __isset.experience = true; _experience = value; }
    }

    [UnityEngine.SerializeField]
    public VipStatus VipStatus
    {
      get { return _vipStatus; }
      set { __isset.vipStatus = true; _vipStatus = value; }
    }

    [UnityEngine.SerializeField]
    public Cards.Deck Deck
    {
      get { return _deck; }
      set { __isset.deck = true; _deck = value; }
    }

    [UnityEngine.SerializeField]
    public Inventory.Inventory Inventory
    {
      get { return _inventory; }
      // TicketsCount asks this inventory for the amount of CommonItems.Ticket, so with a null
      // Inventory that property throws NullReferenceException.
      set { __isset.inventory = true; _inventory = value; }
    }

    [UnityEngine.SerializeField]
    public Wallet Wallet
    {
      get { return _wallet; }
      set { __isset.wallet = true; _wallet = value; }
    }

    [UnityEngine.SerializeField]
    public Energy Energy
    {
      get { return _energy; }
      set { __isset.energy = true; _energy = value; }
    }

    [UnityEngine.SerializeField]
    public Campaign.Info Campaign
    {
      get { return _campaign; }
      // Campaign and EliteCampaign share the Campaign.Info type. CampaignMode returns Campaign for
      // Mode.Normal and EliteCampaign for any other mode, and GetCampaignLevel indexes whichever
      // one it returns with a LevelBalanceRef.
      set { __isset.campaign = true; _campaign = value; }
    }

    [UnityEngine.SerializeField]
    public Campaign.Info EliteCampaign
    {
      get { return _eliteCampaign; }
      set { __isset.eliteCampaign = true; _eliteCampaign = value; }
    }

    [UnityEngine.SerializeField]
    public Quests.Info Quests
    {
      get { return _quests; }
      set { __isset.quests = true; _quests = value; }
    }

    [UnityEngine.SerializeField]
    public Profiles.DailyRewards DailyRewards
    {
      get { return _dailyRewards; }
      set { __isset.dailyRewards = true; _dailyRewards = value; }
    }

    [UnityEngine.SerializeField]
    public Multiplayer.Info Multiplayer
    {
      get { return _multiplayer; }
      set { __isset.multiplayer = true; _multiplayer = value; }
    }

    [UnityEngine.SerializeField]
    public Shops.Shops Shops
    {
      get { return _shops; }
      set { __isset.shops = true; _shops = value; }
    }

    [UnityEngine.SerializeField]
    public Shops.ChestShop ChestShop
    {
      get { return _chestShop; }
      set { __isset.chestShop = true; _chestShop = value; }
    }

    [UnityEngine.SerializeField]
    public Shops.EnergyShop EnergyShop
    {
      get { return _energyShop; }
      set { __isset.energyShop = true; _energyShop = value; }
    }

    [UnityEngine.SerializeField]
    public Sales.Sales Sales
    {
      get { return _sales; }
      set { __isset.sales = true; _sales = value; }
    }

    [UnityEngine.SerializeField]
    public Challenges.Info Challenges
    {
      get { return _challenges; }
      set { __isset.challenges = true; _challenges = value; }
    }

    [UnityEngine.SerializeField]
    public SocialFriendsData SocialFriends
    {
      get { return _socialFriends; }
      set { __isset.socialFriends = true; _socialFriends = value; }
    }

    [UnityEngine.SerializeField]
    public Chat.Info Chat
    {
      get { return _chat; }
      set { __isset.chat = true; _chat = value; }
    }

    [UnityEngine.SerializeField]
    public Midas.Midas Midas
    {
      get { return _midas; }
      set { __isset.midas = true; _midas = value; }
    }

    [UnityEngine.SerializeField]
    public TimeZone TimeZone
    {
      get { return _timeZone; }
      set { __isset.timeZone = true; _timeZone = value; }
    }

    [UnityEngine.SerializeField]
    public Tutorials.Info Tutorials
    {
      get { return _tutorials; }
      set { __isset.tutorials = true; _tutorials = value; }
    }

    [UnityEngine.SerializeField]
    public Profiles.ProfileStatistics Statistics
    {
      get { return _statistics; }
      set { __isset.statistics = true; _statistics = value; }
    }

    [UnityEngine.SerializeField]
    public LocalNotifications LocalNotifications
    {
      get { return _localNotifications; }
      set { __isset.localNotifications = true; _localNotifications = value; }
    }

    [UnityEngine.SerializeField]
    public ServerNotifications ServerNotifications
    {
      get { return _serverNotifications; }
      set { __isset.serverNotifications = true; _serverNotifications = value; }
    }

    [UnityEngine.SerializeField]
    public SpendHardCurrencyInfo SpendHardCurrency
    {
      get { return _spendHardCurrency; }
      set { __isset.spendHardCurrency = true; _spendHardCurrency = value; }
    }

    [UnityEngine.SerializeField]
    public SkillPoints SkillPoints
    {
      get { return _skillPoints; }
      set { __isset.skillPoints = true; _skillPoints = value; }
    }

    [UnityEngine.SerializeField]
    public Battle.BattleInfo CurrentBattle
    {
      get { return _currentBattle; }
      set { __isset.currentBattle = true; _currentBattle = value; }
    }

    [UnityEngine.SerializeField]
    public int CurrentRandomSeed
    {
      get { return _currentRandomSeed; }
      // An unflagged seed is still 0, and RandomGenerator would start from that value. Its ++ runs
      // through this setter, so the first draw also raises the flag.
      set { __isset.currentRandomSeed = true; _currentRandomSeed = value; }
    }


    /// <summary>
    /// Thirty flags, one per property, raised by the setters and never lowered in this class.
    /// [NonSerialized] keeps them out of .NET binary serialization.
    /// </summary>
    [NonSerialized]
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool playerInfo;
      public bool level;
      public bool experience;
      public bool vipStatus;
      public bool deck;
      public bool inventory;
      public bool wallet;
      public bool energy;
      public bool campaign;
      public bool eliteCampaign;
      public bool quests;
      public bool dailyRewards;
      public bool multiplayer;
      public bool shops;
      public bool chestShop;
      public bool energyShop;
      public bool sales;
      public bool challenges;
      public bool socialFriends;
      public bool chat;
      public bool midas;
      public bool timeZone;
      public bool tutorials;
      public bool statistics;
      public bool localNotifications;
      public bool serverNotifications;
      public bool spendHardCurrency;
      public bool skillPoints;
      public bool currentBattle;
      public bool currentRandomSeed;
    }

    /// <summary>
    /// Starts with every flag false and every field at its default, so Write on a fresh profile
    /// emits only the struct's begin, the Stop marker and the end.
    /// </summary>
    public PlayerProfile() {
    }

    /// <summary>
    /// Delegates to TSerializer.Copy. MakeSnapshot in the companion partial class stores these
    /// copies by name.
    /// </summary>
    public PlayerProfile Copy()
    {
      return Thrift.Unity.Transport.TSerializer.Copy<PlayerProfile>(this);
    }

    /// <summary>
    /// Reads fields until Stop. IDs missing from the stream keep their current values, so reading
    /// into a reused profile can mix old and new state, while reading into a new instance leaves
    /// missing fields unflagged.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // IDs 1 to 30 map to the properties in declaration order, and each case checks the wire
        // type before reading.
        switch (field.ID)
        {
          case 1:
            // The struct is assigned through the property before its own Read runs, so the flag is
            // raised as soon as the field is seen. The nested Read then consumes everything up to
            // that struct's own Stop and end.
            if (field.Type == TType.Struct) {
              PlayerInfo = new PlayerInfo();
              PlayerInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Level must arrive as I32. A different type is skipped, so the stream stays aligned
            // and Level keeps its old value.
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Experience = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              VipStatus = new VipStatus();
              VipStatus.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Deck = new Cards.Deck();
              Deck.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // Inventory arrives as a whole new object, which TicketsCount then queries. If field
              // 6 is missing or has the wrong type, the previous Inventory stays.
              Inventory = new Inventory.Inventory();
              Inventory.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Wallet = new Wallet();
              Wallet.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              Energy = new Energy();
              Energy.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              // Field 9 fills Campaign and field 10 fills EliteCampaign. Both are Campaign.Info,
              // so only the ID tells them apart.
              Campaign = new Campaign.Info();
              Campaign.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              EliteCampaign = new Campaign.Info();
              EliteCampaign.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              Quests = new Quests.Info();
              Quests.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              DailyRewards = new Profiles.DailyRewards();
              DailyRewards.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              Multiplayer = new Multiplayer.Info();
              Multiplayer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              Shops = new Shops.Shops();
              Shops.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              ChestShop = new Shops.ChestShop();
              ChestShop.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              EnergyShop = new Shops.EnergyShop();
              EnergyShop.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              Sales = new Sales.Sales();
              Sales.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              Challenges = new Challenges.Info();
              Challenges.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              SocialFriends = new SocialFriendsData();
              SocialFriends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              Chat = new Chat.Info();
              Chat.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              Midas = new Midas.Midas();
              Midas.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Struct) {
              TimeZone = new TimeZone();
              TimeZone.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              Tutorials = new Tutorials.Info();
              Tutorials.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Struct) {
              Statistics = new Profiles.ProfileStatistics();
              Statistics.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Struct) {
              LocalNotifications = new LocalNotifications();
              LocalNotifications.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              ServerNotifications = new ServerNotifications();
              ServerNotifications.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Struct) {
              SpendHardCurrency = new SpendHardCurrencyInfo();
              SpendHardCurrency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Struct) {
              SkillPoints = new SkillPoints();
              SkillPoints.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.Struct) {
              CurrentBattle = new Battle.BattleInfo();
              CurrentBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.I32) {
              // Restoring the seed through the setter keeps its flag on, so the same value is
              // written back if nothing draws from RandomGenerator in between.
              CurrentRandomSeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1 to 30 is skipped whole, so extra fields from a sender do not break
          // reading here.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field, whether it was read or skipped, before asking for the next one.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order and finishes with Stop, the marker Read loops until. One
    /// TField is reused, with its name, type and ID overwritten before each WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A struct field needs both its flag and a non-null value. The nested Write then emits its
      // own begin, fields, Stop and end inside this field.
      if (PlayerInfo != null && __isset.playerInfo) {
        field.Name = "playerInfo";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Ints have no null to test, so a flagged Level of 0 is written while an unflagged one is
      // left out.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      // Experience follows the same rule as Level. When it is absent here, the receiving profile's
      // Experience is 0, and GetExperienceDelta subtracts from that value.
      if (__isset.experience) {
        field.Name = "experience";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Experience);
        oprot.WriteFieldEnd();
      }
      if (VipStatus != null && __isset.vipStatus) {
        field.Name = "vipStatus";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        VipStatus.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Deck != null && __isset.deck) {
        field.Name = "deck";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Deck.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && __isset.inventory) {
        field.Name = "inventory";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Inventory.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Wallet != null && __isset.wallet) {
        field.Name = "wallet";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Wallet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Energy != null && __isset.energy) {
        field.Name = "energy";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Energy.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Campaign != null && __isset.campaign) {
        field.Name = "campaign";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Campaign.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Campaign and EliteCampaign go out under IDs 9 and 10 although they share a type. Swapping
      // the IDs would swap the two modes that CampaignMode selects between.
      if (EliteCampaign != null && __isset.eliteCampaign) {
        field.Name = "eliteCampaign";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        EliteCampaign.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Quests != null && __isset.quests) {
        field.Name = "quests";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        Quests.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DailyRewards != null && __isset.dailyRewards) {
        field.Name = "dailyRewards";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        DailyRewards.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Multiplayer != null && __isset.multiplayer) {
        field.Name = "multiplayer";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        Multiplayer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Shops != null && __isset.shops) {
        field.Name = "shops";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        Shops.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ChestShop != null && __isset.chestShop) {
        field.Name = "chestShop";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        ChestShop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EnergyShop != null && __isset.energyShop) {
        field.Name = "energyShop";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        EnergyShop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Sales != null && __isset.sales) {
        field.Name = "sales";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Sales.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Challenges != null && __isset.challenges) {
        field.Name = "challenges";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        Challenges.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SocialFriends != null && __isset.socialFriends) {
        field.Name = "socialFriends";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        SocialFriends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Chat != null && __isset.chat) {
        field.Name = "chat";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        Chat.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Midas != null && __isset.midas) {
        field.Name = "midas";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        Midas.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TimeZone != null && __isset.timeZone) {
        field.Name = "timeZone";
        field.Type = TType.Struct;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        TimeZone.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Tutorials != null && __isset.tutorials) {
        field.Name = "tutorials";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        Tutorials.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Statistics != null && __isset.statistics) {
        field.Name = "statistics";
        field.Type = TType.Struct;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        Statistics.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalNotifications != null && __isset.localNotifications) {
        field.Name = "localNotifications";
        field.Type = TType.Struct;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        LocalNotifications.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerNotifications != null && __isset.serverNotifications) {
        field.Name = "serverNotifications";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        ServerNotifications.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SpendHardCurrency != null && __isset.spendHardCurrency) {
        field.Name = "spendHardCurrency";
        field.Type = TType.Struct;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        SpendHardCurrency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SkillPoints != null && __isset.skillPoints) {
        field.Name = "skillPoints";
        field.Type = TType.Struct;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        SkillPoints.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A null battle is omitted even when flagged, so the receiving side sees no field 29 at all.
      if (CurrentBattle != null && __isset.currentBattle) {
        field.Name = "currentBattle";
        field.Type = TType.Struct;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        CurrentBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged. A profile that has drawn a RandomGenerator always has this flag,
      // so the advanced seed travels with it.
      if (__isset.currentRandomSeed) {
        field.Name = "currentRandomSeed";
        field.Type = TType.I32;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentRandomSeed);
        oprot.WriteFieldEnd();
      }
      // Stop marks the end of the field list. Read on the other side keeps asking for fields until
      // it meets this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all thirty values with Object.Equals: two nulls match, one null fails, and nested
    /// structs use their own Equals. Ints are boxed and compared by value. Neither the flags nor
    /// the snapshots kept by the companion partial class take part.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PlayerProfile;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(PlayerInfo, other.PlayerInfo)
        && System.Object.Equals(Level, other.Level)
        && System.Object.Equals(Experience, other.Experience)
        && System.Object.Equals(VipStatus, other.VipStatus)
        && System.Object.Equals(Deck, other.Deck)
        && System.Object.Equals(Inventory, other.Inventory)
        && System.Object.Equals(Wallet, other.Wallet)
        && System.Object.Equals(Energy, other.Energy)
        && System.Object.Equals(Campaign, other.Campaign)
        && System.Object.Equals(EliteCampaign, other.EliteCampaign)
        && System.Object.Equals(Quests, other.Quests)
        && System.Object.Equals(DailyRewards, other.DailyRewards)
        && System.Object.Equals(Multiplayer, other.Multiplayer)
        && System.Object.Equals(Shops, other.Shops)
        && System.Object.Equals(ChestShop, other.ChestShop)
        && System.Object.Equals(EnergyShop, other.EnergyShop)
        && System.Object.Equals(Sales, other.Sales)
        && System.Object.Equals(Challenges, other.Challenges)
        && System.Object.Equals(SocialFriends, other.SocialFriends)
        && System.Object.Equals(Chat, other.Chat)
        && System.Object.Equals(Midas, other.Midas)
        && System.Object.Equals(TimeZone, other.TimeZone)
        && System.Object.Equals(Tutorials, other.Tutorials)
        && System.Object.Equals(Statistics, other.Statistics)
        && System.Object.Equals(LocalNotifications, other.LocalNotifications)
        && System.Object.Equals(ServerNotifications, other.ServerNotifications)
        && System.Object.Equals(SpendHardCurrency, other.SpendHardCurrency)
        && System.Object.Equals(SkillPoints, other.SkillPoints)
        && System.Object.Equals(CurrentBattle, other.CurrentBattle)
        && System.Object.Equals(CurrentRandomSeed, other.CurrentRandomSeed);
    }

    /// <summary>
    /// Folds the thirty fields in ID order: multiply by 397, then XOR in the next field's hash,
    /// using 0 for an unflagged or null field. Ints hash to themselves, so with only Level 2 and
    /// Experience 10 set, the value after field 3 is (2 * 397) ^ 10 = 784. The final result is then
    /// 784 * 397^27 in wrapping arithmetic.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the repeated multiplication by 397 wrap around instead of throwing when the
      // surrounding build checks overflow.
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.playerInfo && PlayerInfo != null) ? PlayerInfo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.level) ? Level.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.experience) ? Experience.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.vipStatus && VipStatus != null) ? VipStatus.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.deck && Deck != null) ? Deck.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.inventory && Inventory != null) ? Inventory.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.wallet && Wallet != null) ? Wallet.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.energy && Energy != null) ? Energy.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.campaign && Campaign != null) ? Campaign.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.eliteCampaign && EliteCampaign != null) ? EliteCampaign.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.quests && Quests != null) ? Quests.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.dailyRewards && DailyRewards != null) ? DailyRewards.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.multiplayer && Multiplayer != null) ? Multiplayer.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.shops && Shops != null) ? Shops.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.chestShop && ChestShop != null) ? ChestShop.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.energyShop && EnergyShop != null) ? EnergyShop.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.sales && Sales != null) ? Sales.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.challenges && Challenges != null) ? Challenges.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.socialFriends && SocialFriends != null) ? SocialFriends.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.chat && Chat != null) ? Chat.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.midas && Midas != null) ? Midas.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.timeZone && TimeZone != null) ? TimeZone.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.tutorials && Tutorials != null) ? Tutorials.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.statistics && Statistics != null) ? Statistics.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.localNotifications && LocalNotifications != null) ? LocalNotifications.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.serverNotifications && ServerNotifications != null) ? ServerNotifications.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.spendHardCurrency && SpendHardCurrency != null) ? SpendHardCurrency.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.skillPoints && SkillPoints != null) ? SkillPoints.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((__isset.currentBattle && CurrentBattle != null) ? CurrentBattle.GetHashCode() : 0);
        // The seed is folded in last and is never multiplied by 397 afterwards, so a profile with
        // only the seed set to 7 hashes to exactly 7.
        hashcode = (hashcode * 397) ^ ((__isset.currentRandomSeed) ? CurrentRandomSeed.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Lists flagged fields in ID order and skips null structs. Nested values print through their
    /// own ToString via StringBuilder.Append(object), and __first puts a comma and space before
    /// every entry except the first.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("PlayerProfile(");
      bool __first = true;
      if (PlayerInfo != null && __isset.playerInfo) { __sb.Append(__first ? "" : ", ").Append("PlayerInfo: "); __sb.Append(PlayerInfo); __first = false; }
      // Level and Experience print whenever flagged, including 0. With only those two set, to 3
      // and 120, the result is PlayerProfile(Level: 3, Experience: 120).
      if (__isset.level) { __sb.Append(__first ? "" : ", ").Append("Level: "); __sb.Append(Level); __first = false; }
      if (__isset.experience) { __sb.Append(__first ? "" : ", ").Append("Experience: "); __sb.Append(Experience); __first = false; }
      if (VipStatus != null && __isset.vipStatus) { __sb.Append(__first ? "" : ", ").Append("VipStatus: "); __sb.Append(VipStatus); __first = false; }
      if (Deck != null && __isset.deck) { __sb.Append(__first ? "" : ", ").Append("Deck: "); __sb.Append(Deck); __first = false; }
      if (Inventory != null && __isset.inventory) { __sb.Append(__first ? "" : ", ").Append("Inventory: "); __sb.Append(Inventory); __first = false; }
      if (Wallet != null && __isset.wallet) { __sb.Append(__first ? "" : ", ").Append("Wallet: "); __sb.Append(Wallet); __first = false; }
      if (Energy != null && __isset.energy) { __sb.Append(__first ? "" : ", ").Append("Energy: "); __sb.Append(Energy); __first = false; }
      if (Campaign != null && __isset.campaign) { __sb.Append(__first ? "" : ", ").Append("Campaign: "); __sb.Append(Campaign); __first = false; }
      if (EliteCampaign != null && __isset.eliteCampaign) { __sb.Append(__first ? "" : ", ").Append("EliteCampaign: "); __sb.Append(EliteCampaign); __first = false; }
      if (Quests != null && __isset.quests) { __sb.Append(__first ? "" : ", ").Append("Quests: "); __sb.Append(Quests); __first = false; }
      if (DailyRewards != null && __isset.dailyRewards) { __sb.Append(__first ? "" : ", ").Append("DailyRewards: "); __sb.Append(DailyRewards); __first = false; }
      if (Multiplayer != null && __isset.multiplayer) { __sb.Append(__first ? "" : ", ").Append("Multiplayer: "); __sb.Append(Multiplayer); __first = false; }
      if (Shops != null && __isset.shops) { __sb.Append(__first ? "" : ", ").Append("Shops: "); __sb.Append(Shops); __first = false; }
      if (ChestShop != null && __isset.chestShop) { __sb.Append(__first ? "" : ", ").Append("ChestShop: "); __sb.Append(ChestShop); __first = false; }
      if (EnergyShop != null && __isset.energyShop) { __sb.Append(__first ? "" : ", ").Append("EnergyShop: "); __sb.Append(EnergyShop); __first = false; }
      if (Sales != null && __isset.sales) { __sb.Append(__first ? "" : ", ").Append("Sales: "); __sb.Append(Sales); __first = false; }
      if (Challenges != null && __isset.challenges) { __sb.Append(__first ? "" : ", ").Append("Challenges: "); __sb.Append(Challenges); __first = false; }
      if (SocialFriends != null && __isset.socialFriends) { __sb.Append(__first ? "" : ", ").Append("SocialFriends: "); __sb.Append(SocialFriends); __first = false; }
      if (Chat != null && __isset.chat) { __sb.Append(__first ? "" : ", ").Append("Chat: "); __sb.Append(Chat); __first = false; }
      if (Midas != null && __isset.midas) { __sb.Append(__first ? "" : ", ").Append("Midas: "); __sb.Append(Midas); __first = false; }
      if (TimeZone != null && __isset.timeZone) { __sb.Append(__first ? "" : ", ").Append("TimeZone: "); __sb.Append(TimeZone); __first = false; }
      if (Tutorials != null && __isset.tutorials) { __sb.Append(__first ? "" : ", ").Append("Tutorials: "); __sb.Append(Tutorials); __first = false; }
      if (Statistics != null && __isset.statistics) { __sb.Append(__first ? "" : ", ").Append("Statistics: "); __sb.Append(Statistics); __first = false; }
      if (LocalNotifications != null && __isset.localNotifications) { __sb.Append(__first ? "" : ", ").Append("LocalNotifications: "); __sb.Append(LocalNotifications); __first = false; }
      if (ServerNotifications != null && __isset.serverNotifications) { __sb.Append(__first ? "" : ", ").Append("ServerNotifications: "); __sb.Append(ServerNotifications); __first = false; }
      if (SpendHardCurrency != null && __isset.spendHardCurrency) { __sb.Append(__first ? "" : ", ").Append("SpendHardCurrency: "); __sb.Append(SpendHardCurrency); __first = false; }
      if (SkillPoints != null && __isset.skillPoints) { __sb.Append(__first ? "" : ", ").Append("SkillPoints: "); __sb.Append(SkillPoints); __first = false; }
      if (CurrentBattle != null && __isset.currentBattle) { __sb.Append(__first ? "" : ", ").Append("CurrentBattle: "); __sb.Append(CurrentBattle); __first = false; }
      // The seed is printed as a number once flagged, so it appears after any use of
      // RandomGenerator.
      if (__isset.currentRandomSeed) { __sb.Append(__first ? "" : ", ").Append("CurrentRandomSeed: "); __sb.Append(CurrentRandomSeed); __first = false; }
      // The closing parenthesis is added even when no field qualified, which gives
      // PlayerProfile().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
