/*
 * Balance singleton holding audio asset references for menu and battle music, currency gain and
 * spend sounds, level-up and battle results, with a start position for each music track.
 */
using UnityEngine;

namespace Balance
{
	public class AudioClips : SingletonBalanceObject<AudioClips>
	{
		public AssetRef<AudioClip> menuMusic;
		public float menuMusicStartPosition;

		public AssetRef<AudioClip> battleMusic;
		public float battleMusicStartPosition;

		public AssetRef<AudioClip> receiveCrystals;
		public AssetRef<AudioClip> spendCrystals;
		public AssetRef<AudioClip> spendCoins;

		public AssetRef<AudioClip> levelUp;
		public AssetRef<AudioClip> battleWin;
		public AssetRef<AudioClip> battleLose;
	}
}
