/*
 * Holds the visual and audio presentation of a card and checks it when balance data is
 * deserialized. FullSerializer runs CardViewDetailValidator as the processor for CardViewDetail.
 * The validator rejects entries that lack a hero prefab or whose prefab Animator is disabled.
 */
using UnityEngine;
using FullInspector;
using System;
using FullSerializer;

namespace Balance
{
	public class CardViewDetailValidator : BalanceValidatorProcessor<CardViewDetail>
	{
		protected override void OnValidate(CardViewDetail instance)
		{
			if (!instance.heroPrefab)
			{
				ThrowException("Hero does not have a prefab: " + instance.name);
			}
			// This reads the Animator component on the prefab asset, so the prefab has to carry
			// one.
			if (!instance.heroPrefab.asset.GetComponent<Animator>().enabled)
			{
				ThrowException("Hero has disabled animator: " + instance.name);
			}
		}
	}

	[fsObject(Processor = typeof(CardViewDetailValidator))]
	public class CardViewDetail : BalanceObject<CardViewDetail>
	{
		public enum Type
		{
			Hero,
			Enemy,
			Creature
		}

		public Type type;

		/// <summary>
		/// The inspector shows icon for heroes and enemies, and image only for heroes.
		/// </summary>
		[InspectorHideIf("type", Type.Creature)]
		public AssetRef<Sprite> icon;

		[InspectorShowIf("type", Type.Hero)]
		public AssetRef<Sprite> image;

		public AssetRef<HeroAnimationPlayer> heroPrefab;

		public AssetRef<AudioClip>[] prechargeSounds;
		public float prechargeSoundDelay;

		public AssetRef<AudioClip>[] attackSounds;
		public float attackSoundDelay;

		public AssetRef<AudioClip> deathSound;
		public float deathSoundDelay;
		public int uiHpBarOffset;
		public Vector3 offset;
		public float scale = 1f;
	}
}
