/*
 * Battle tuning data loaded as a balance object: fight length, hero movement and size, battlefield
 * layout, attack ranges, tick timings and debug switches. It keeps one asset reference per battle
 * background and turns a Background descriptor into a scene instance by switching on its type. The
 * default and arena background descriptors are built lazily on first read and kept out of
 * serialization. Hero width and scale conversions both go through heroScaleToWidth.
 */
using NetworkProtocol;
using System;
using UnityEngine;

namespace Balance
{
	public class BattleSettings : BalanceObject<BattleSettings>
	{
		public int fightTimeSec = 90;

		public int heroWalkSpeed = 50;
		public int heroWalkSpeedY = 10;
		public double heroSize = 1;
		/// <summary>
		/// Multiplier that GetHeroWidth applies to bosses in place of the regular 1.2 factor.
		/// </summary>
		public double bossScale = 1.5;

		/// <summary>
		/// Base width per unit of scale, used by both GetHeroWidth and GetHeroScale.
		/// </summary>
		public double heroScaleToWidth = 10;
		public double heroSmoothWalkSpeed = 5;

		/// <summary>
		/// Width is heroScaleToWidth times scale times a size factor: bossScale for bosses,
		/// otherwise a fixed 1.2. With defaults, scale 1 gives 15 for a boss and 12 for a regular
		/// hero.
		/// </summary>
		public double GetHeroWidth(double scale, bool boss)
		{
			return heroScaleToWidth * scale * (boss ? bossScale : 1.2);
		}
		/// <summary>
		/// Divides only by heroScaleToWidth and leaves out the boss or 1.2 factor, so a regular
		/// hero width of 12 maps back to scale 1.2, not 1.
		/// </summary>
		public double GetHeroScale(double width)
		{
			return width / heroScaleToWidth;
		}

		[UnityEngine.Header("Backgrounds")]
		public AssetRef<BattleBackground> forestBack;
		public AssetRef<BattleBackground> prisonBack;
		public AssetRef<BattleBackground> barnBack;
		public AssetRef<BattleBackground> tavernBack;
		public AssetRef<BattleBackground> chapelBack;
		public AssetRef<BattleBackground> grottoBack;
		public AssetRef<BattleBackground> millBack;
		public AssetRef<BattleBackground> swampBack;
		public AssetRef<BattleBackground> bardelBack;
		public AssetRef<BattleBackground> treeOfLifeBack;
		public AssetRef<BattleBackground> spiderBack;
		public AssetRef<BattleBackground> shipBack;
		public AssetRef<BattleBackground> twoTreeBack;
		public AssetRef<BattleBackground> marqueeBack;
		public AssetRef<BattleBackground> fortressBack;
		
		public AssetRef<BattleBackground> crusade1Back;
		public AssetRef<BattleBackground> crusade2Back;
		public AssetRef<BattleBackground> crusade3Back;
		public AssetRef<BattleBackground> crusade4Back;

		/// <summary>
		/// Not serialized, so it is null after loading; DefaultBackground builds it on first read
		/// and then reuses it.
		/// </summary>
		[NonSerialized]
		Background defaultBackground;
		public Background DefaultBackground
		{
			get { return defaultBackground ?? (defaultBackground = new Background { type = BattleBackgroundType.Forest }); }
		}

		/// <summary>
		/// Same lazy pattern as defaultBackground, built with the Bardel type and returned by
		/// ArenaBackground.
		/// </summary>
		[NonSerialized]
		Background arenaBackground;

		public Background ArenaBackground
		{
			get { return arenaBackground ?? (arenaBackground = new Background { type = BattleBackgroundType.Bardel }); }
		}

		/// <summary>
		/// Creates a scene instance of the prefab that matches back.type, with one case per
		/// background field; types without a case fall back to the forest prefab. A null back
		/// throws before the switch runs.
		/// </summary>
		public BattleBackground InstantiateBackround(Background back)
		{
			BattleBackground backObject = null;

			switch(back.type)
			{
				case BattleBackgroundType.Forest:
					backObject = Scene.Instantiate<BattleBackground>(forestBack.asset);
					break;
				case BattleBackgroundType.Prison:
					backObject = Scene.Instantiate<BattleBackground>(prisonBack.asset);
					break;
				case BattleBackgroundType.Barn:
					backObject = Scene.Instantiate<BattleBackground>(barnBack.asset);
					break;
				case BattleBackgroundType.Tavern:
					backObject = Scene.Instantiate<BattleBackground>(tavernBack.asset);
					break;
				case BattleBackgroundType.Grotto:
					backObject = Scene.Instantiate<BattleBackground>(grottoBack.asset);
					break;
				case BattleBackgroundType.Mill:
					backObject = Scene.Instantiate<BattleBackground>(millBack.asset);
					break;
				case BattleBackgroundType.Swamp:
					backObject = Scene.Instantiate<BattleBackground>(swampBack.asset);
					break;
				case BattleBackgroundType.Chapel:
					backObject = Scene.Instantiate<BattleBackground>(chapelBack.asset);
					break;
				case BattleBackgroundType.Bardel:
					backObject = Scene.Instantiate<BattleBackground>(bardelBack.asset);
					break;
				case BattleBackgroundType.TreeOfLife:
					backObject = Scene.Instantiate<BattleBackground>(treeOfLifeBack.asset);
					break;
				case BattleBackgroundType.Spider:
					backObject = Scene.Instantiate<BattleBackground>(spiderBack.asset);
					break;
				case BattleBackgroundType.Ship:
					backObject = Scene.Instantiate<BattleBackground>(shipBack.asset);
					break;
				case BattleBackgroundType.TwoTree:
					backObject = Scene.Instantiate<BattleBackground>(twoTreeBack.asset);
					break;
				case BattleBackgroundType.Marquee:
					backObject = Scene.Instantiate<BattleBackground>(marqueeBack.asset);
					break;
				case BattleBackgroundType.Crusade1:
					backObject = Scene.Instantiate<BattleBackground>(crusade1Back.asset);
					break;
				case BattleBackgroundType.Crusade2:
					backObject = Scene.Instantiate<BattleBackground>(crusade2Back.asset);
					break;
				case BattleBackgroundType.Crusade3:
					backObject = Scene.Instantiate<BattleBackground>(crusade3Back.asset);
					break;
				case BattleBackgroundType.Crusade4:
					backObject = Scene.Instantiate<BattleBackground>(crusade4Back.asset);
					break;
				case BattleBackgroundType.Fortress:
					backObject = Scene.Instantiate<BattleBackground>(fortressBack.asset);
					break;
				default:
					// Unlisted types reuse the forest prefab, which is also the type
					// DefaultBackground describes.
					backObject = Scene.Instantiate<BattleBackground>(forestBack.asset);
					break;
			}
			return backObject;
		}

		[DeveloperField]
		public int heightOffset;

		[DeveloperField]
		public int battleFieldWidth = 200;

		[DeveloperField]
		public int battleFieldHeight = 100;

		[DeveloperField]
		public int cardHeight = 7;

		[DeveloperField]
		public int cardDeltaHeight = 2;

		[DeveloperField]
		public double heroesStartOffScreenShift = 20f;

		/// <summary>
		/// Space only adds a 100-pixel gap above this field in the Unity inspector; it does not
		/// change the value.
		/// </summary>
		[UnityEngine.Space(100)]
		public int pushBackHeroSpeed;

		public int maxRangedHeroEagerness = 20;

		public AoeDamageByRangeAndLevelFormula aoeDamage;
		public SkillLevelVsOponentLevel skillChanceProbability;

		public int meleeRange = 3;
		public int middleRange = 50;
		public int longRange = 90;

		[DeveloperField]
		public int rangeForSameBattleLine = 6;

		[DeveloperField]
		public int rangeAccuracy = 2;

		public int patronRollTicks = 1000;
		public int switchSegmentFadeInTicks = 1000;
		public int switchSegmentFadeOutTicks = 1000;
		public int additionalDamageDelayTicks = 300;
		public int aoeRange = 30;

		public RangeOrdering rangeOrdering;

		public double cloneTime = 0.2;

		public bool activeSkillCheatActivation;

		[UnityEngine.SerializeField]
		bool skillDebug = false;

		public bool IsSkillDebug
		{
			get { return false; }
		}

		[UnityEngine.SerializeField]
		bool disableDamage = false;

		public bool IsDamageDisabled
		{
			get { return false; }
		}

		[UnityEngine.SerializeField]
		bool logsEnabled = false;

		/// <summary>
		/// Needs both a debug build and the serialized switch, so the switch has no effect in a
		/// release build.
		/// </summary>
		public bool LogsEnabled { get { return UnityEngine.Debug.isDebugBuild && logsEnabled; /* Releases should be always without logs */ } }

		[DeveloperField]
		public float battleFinishDelay = 2f;

		[DeveloperField]
		public int stateChangeTicks = 1000;

	}
}
