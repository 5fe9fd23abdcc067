/*
 * Holds references to the client's UI windows, tutorial prefabs, icon sets and colours in one
 * balance object. Lookup helpers map stat types, card tags and player ids to sprites, clamping
 * indexes where the tables might be shorter. MarkAssetRefsAsDoNotUnload uses reflection over the
 * Windows and Tutorials groups to flag every AssetRef field they hold, so adding a new AssetRef
 * field to either class includes it automatically.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FullInspector;
using UnityEngine;

namespace Balance
{
	public class ResourcesSettings : BalanceObject<ResourcesSettings>
	{
		
		public Windows windows;
		public Tutorials tutorials;
		public Prefabs prefabs;
		
		public AssetRef<Sprite>[] rankIcons;
		public AssetRef<Sprite>[] primaryStatIcons;
		public AssetRef<Sprite>[] playerIcons;
		public int playerBasicIconFirsts;

		public CardTag[] cardTags;
		public AssetRef<Sprite>[] cardTagIcons;

		public Color[] rarityColors;

		
		public LoadingHints loadingHints;
		
		
		/// <summary>
		/// Indexes the icon array directly by the enum's numeric value, so the array must follow
		/// the enum's order and length.
		/// </summary>
		public Sprite GetIconForPrimaryStat(PrimaryStatType type)
		{
			return primaryStatIcons[(int)type];
		}
		
		/// <summary>
		/// An unknown tag makes FindIndex return -1, which the clamp turns into 0, so the first
		/// icon is used. A tag positioned past the end of cardTagIcons gets the last icon.
		/// </summary>
		public Sprite GetIconForCardTag(CardTag tag)
		{
			return cardTagIcons[Mathf.Clamp(cardTags.FindIndex(x => x == tag), 0, cardTagIcons.Length - 1)];
		}

		/// <summary>
		/// Out-of-range ids, negative or too large, fall back to the first or last player icon.
		/// </summary>
		public Sprite GetPlayerIcon(int id)
		{
			return playerIcons[Mathf.Clamp(id, 0, playerIcons.Length - 1)];
		}

		/// <summary>
		/// The flags are set as a side effect inside GetAssetRefs while it walks each object. Both
		/// windows and tutorials must be non-null, because GetAssetRefs calls GetType on its
		/// argument.
		/// </summary>
		public void MarkAssetRefsAsDoNotUnload()
		{
			var set = new HashSet<AssetRef>();
			
			set.UnionWith(GetAssetRefs(windows));
			set.UnionWith(GetAssetRefs(tutorials));
		}

		/// <summary>
		/// GetFields with no arguments returns only public fields. A field is taken when its
		/// declared type is AssetRef or derives from it, and null values are skipped. Every
		/// non-null reference found has DoNotUnload set to true and is added to the returned set,
		/// which removes duplicates.
		/// </summary>
		private static HashSet<AssetRef> GetAssetRefs(object obj)
		{
			var set = new HashSet<AssetRef>();
			foreach (var field in obj.GetType().GetFields())
			{
				if (!typeof(AssetRef).IsAssignableFrom(field.FieldType)) continue;
				var assetRef = field.GetValue(obj) as AssetRef;
				if (assetRef != null)
				{
					set.Add(assetRef);
					assetRef.DoNotUnload = true;
				}
			}

			return set;
		}
		

		[Serializable]
		public class Windows
		{
			public AssetRef<MemberListWindow> memberListWindow;
			public AssetRef<MemberListCardControl> memberListInStockPlate;
			public AssetRef<MemberListCardControl> memberListSummonPlate;
			public AssetRef<MemberListCardControl> memberListUndraftedPlate;
			public AssetRef<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView> memberListUndraftedHeaderPlate;

			public AssetRef<LootInfoControl> lootInfoControl;

			public AssetRef<HeroWindow> heroWindow;
			public AssetRef<HeroSoulgemWindow> heroSoulGemWindow;
			public AssetRef<HeroImageWindow> heroImageWindowPrefab;
			public AssetRef<HeroEquipmentWindow> heroEquipmentWindowPrefab;
			public AssetRef<HeroEquipmentItemWindow> heroEquipmentItemWindowPrefab;
			public AssetRef<HeroEvolutionWindow> heroEvolutionWindowPrefab;
			public AssetRef<GameObject> heroWindowLevelUpAnimation;

			public AssetRef<HeroEquipmentFormulaWindow> formulaWindowPrefab;

			public AssetRef<ArenaWindow> arenaWindow;
			public AssetRef<ShopWindow> shopWindow;
			public AssetRef<ChallengeWindow> treeOfLifeWindow;
			public AssetRef<ChallengeWindow> churchWindow;
			public AssetRef<ChallengeWindow> eggsWindow;
			public AssetRef<AltarWindow> altarWindow;
			public AssetRef<QuestWindow> questWindow;
			public AssetRef<MailBoxWindow> mailBoxWindow;
			public AssetRef<InventoryWindow> inventoryWindow;
			public AssetRef<EnchantingWindow> enchantingWindow;
			public AssetRef<SelectPersWindow> enchantingSelectPersWindow;

			public AssetRef<ChatWindow> chatWindow;

			public AssetRef<StoreWindow> storeWindow;
			public AssetRef<ExchangeAmberToSilverWindow> exchangeAmberToCoinsWindow;
			public AssetRef<BuyEnergyWindow> buyEnergyWindow;
			public AssetRef<ProfileWindow> profileWindow;
			public AssetRef<BuyTicketsWindow> buyTicketsWindow;
			public AssetRef<SquadLevelUpWindow> squadLevelUpWindow;
			public AssetRef<NewInGameWindow> newInGameWindow;
			public AssetRef<HelpWindow> helpWindow;
			public AssetRef<NotEnoughMoneyWindow> notEnoughMoneyWindow;
			public AssetRef<RefreshShopWindow> refreshShopWindow;

			public AssetRef<EditNameWindow> inputPlayerNamePrefab;
			public AssetRef<LeaderboardWindow> leaderboardWindow;
			public AssetRef<ReplayWindow> replayWindow;
			public AssetRef<LevelCompleteWindow> battleCompleteWindowPrefab;
			public AssetRef<LevelCompleteByTripsWindow> battleByTripsCompleteWindowPrefab;
			public AssetRef<LevelArenaCompleteWindow> arenaBattleCompleteWindowPrefab;
			public AssetRef<LevelCompleteWindow> crusadeBattleCompleteWindowPrefab;
			public AssetRef<LevelEggsCompleteWindow> eggsBattleCompleteWindowPrefab;
			public AssetRef<ReplayPreviewWindow> replayCompleteWindowPrefab;
			public AssetRef<Retention2DActionWindow> retention2DActionWindowPrefab;
			public AssetRef<DailyRewardWindow> dailyRewardWindow;
			public AssetRef<HeroPackSaleWindow> heroPackSaleWindowPrefab;
			public AssetRef<MiniSubscriptionSaleWindow> miniSubscriptionSaleWindowPrefab;
			public AssetRef<ReceiptAltarWindow> receiptAltarWindowPrefab;
			public AssetRef<SellItemsWindow> sellItemsWindowPrefab;
			public AssetRef<SquadSelectWindow> squadSelectWindowPrefab;
			public AssetRef<CraftPartItemWindow> craftPartItemPrefab;
			public AssetRef<AddExperienceWindow> addExpWindowPrefab;
			public AssetRef<SellItemWindow> sellItemWindowPrefab;
			public AssetRef<ItemInfoWindow> itemInfoWindowPrefab;
			public AssetRef<SelectAvatarWindow> selectAvatarWindowPrefab;
			public AssetRef<ParametersWindow> parametersWindowPrefab;
			public AssetRef<SupportWindow> supportWindowPrefab;
			public AssetRef<WindowEditText> replayTextMessageWindow;
			public AssetRef<LoadLinkedProfileWindow> loadLinkedProfileWindow;
			public AssetRef<FriendWindow> friendsWindow;
			public AssetRef<SocialFriendsWindow> socialFriendsWindow;
			public AssetRef<SocialFriendPlateControl> socialFriendPlate;
			public AssetRef<WellWindow> wellWindow;
			public AssetRef<RewardWindow> rewardWindow;
			public AssetRef<CardInform> cardInform;
			public AssetRef<SocialFriendsNeedConnectionWindow> needConnectToSocialNetwork;

			public AssetRef<PriestessWindow> priestessWindow;
			public AssetRef<PriestessChestInfo> priestessChestInfo;
			public AssetRef<PriestessChestInfo> priestessChestInfoShort;
		}

		[Serializable]
		public class Tutorials
		{
			public AssetRef<ReceiptAltarWindow> receiptAltarWindow;

			public AssetRef<GameObject> arrowPrefab;
			public AssetRef<GameObject> inputBlocker;

			public AssetRef<CutSceneControl> cutSceneControlPrefab;
			public AssetRef<PersonageSayControl> personageSayControlPrefab;
			public AssetRef<NewPersAnimation> newPersAnimationPrefab;
			public AssetRef<GameObject> skipTutorsArrowPrefab;
			public AssetRef<GameObject> glowPrefab;
			public float waitBeforeRacastCheckTime = 3f;

		}

		
		
		[Serializable]
		public class Prefabs
		{
			[SerializeField] private AssetRef<Animator> notificationAnimation;

			/// <summary>
			/// Reads the prefab through the global B.resources.prefabs rather than this instance.
			/// It starts the "notification_idle" state on layer 0 at a random normalized time
			/// between 0 and 1, so several notification icons don't pulse in step. It then attaches
			/// the copy to the given icon.
			/// </summary>
			public void AnimateNotification(NotificationIcon iconToAnimate)
			{
				var anim = UnityEngine.Object.Instantiate(B.resources.prefabs.notificationAnimation.asset);
				anim.Play("notification_idle", 0, UnityEngine.Random.value);
				anim.SetParent(iconToAnimate);
			}
		}

		
		
		
		public class LoadingHints
		{
			public int hintCounts;
			public float hintTime;
		}
	}
}
