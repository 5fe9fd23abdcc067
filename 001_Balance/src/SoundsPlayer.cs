/*
 * Plays battle sounds in response to simulation events on its own AudioSource, which is added in
 * Awake. Each handler schedules sounds through the SoundManager singleton and then ends at once.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using NetworkProtocol;
using NetworkProtocol.Battle;
using Balance;
using UnityEngine;
using System.Linq;
using Spine;

public class SoundsPlayer : BattleEventAnimator
{
	AudioSource audioSource;

	protected override void Awake()
	{
		base.Awake();
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Two sounds for each attack: a random precharge sound after its own delay, and a random
	/// attack sound after the event's ticks, converted to animation time, plus the attack delay.
	/// </summary>
	[SimEventHandler]
	public IEnumerator Handle(AttackEvent ev)
	{
		var cardViewDetail = PlayerSimContext.cards[ev.attackerCardId].battleCard.cardViewDetail;
		SingletonComponent<SoundManager>.Instance.PlaySound(audioSource, cardViewDetail.prechargeSounds.RandomChoice(), cardViewDetail.prechargeSoundDelay, 1f);
		SingletonComponent<SoundManager>.Instance.PlaySound(audioSource, cardViewDetail.attackSounds.RandomChoice(), TickHelpers.TicksToAnimationTime(ev.ticks) + cardViewDetail.attackSoundDelay, 1f);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Handle(DeathEvent ev)
	{
		var cardViewDetail = PlayerSimContext.cards[ev.targetCardId].battleCard.cardViewDetail;
		SingletonComponent<SoundManager>.Instance.PlaySound(audioSource, cardViewDetail.deathSound, cardViewDetail.deathSoundDelay, 1f);
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Handle(PlaySoundEvent ev)
	{
		SingletonComponent<SoundManager>.Instance.PlaySound(audioSource, ev.sound, ev.delay, 1f);
		yield break;
	}

	/// <summary>
	/// Fades this player's audio source to silence over one second when the fight ends.
	/// </summary>
	[SimEventHandler]
	public IEnumerator Handle(FightFinishEvent ev)
	{
		audioSource.DOFade(0, 1f);
		yield break;
	}
}
