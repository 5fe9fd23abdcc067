/*
 * Turns damage, coin and popup-text events into short effects over the target hero. For damage, a
 * bang plays on common damage and a flash on crits, and the handler waits for both to end. Coin
 * and popup handlers start their effect and return at once. GetEffect supplies popup objects from
 * the scene pool and keeps digit and text popups in two lists, reusing any whose object is
 * inactive.
 */
using static Balance.GameSettings.VisualSettings;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowDamageAnimator : BattleEventAnimator
{
	[HideInInspector]
	public double minDamage = double.MaxValue;

	[HideInInspector]
	public double maxDamage = double.MinValue;

	[SerializeField]
	protected float popupEffectTime = 1f;

	[SerializeField]
	protected UpdateHpHeroEffect digitEffectPrefab;

	[SerializeField]
	protected UpdateHpHeroEffect textEffectPrefab;

	[SerializeField]
	protected UpdateHpHeroEffect missEffectPrefab;

	[SerializeField]
	protected UpdateHpHeroEffect critEffectPrefab;

	[SerializeField]
	protected UpdateHpHeroEffect coinsEffectPrefab;

	[SerializeField]
	protected CommonHeroEffect bangEffectPrefab;

	[SerializeField]
	protected float bangEffectTime = 0.2f;

	[SerializeField]
	protected int minFontSize;

	[SerializeField]
	protected int maxFontSize;

	[SerializeField]
	protected CommonHeroEffect critHeroEffectPrefab;

	[SerializeField]
	protected float critHeroEffectTime = 0.8f;

	/// <summary>
	/// Text and digit popups handed out by GetEffect; an entry whose object is inactive is free for
	/// reuse.
	/// </summary>
	private List<UpdateHpHeroEffect> popUpEffectsTexts = new List<UpdateHpHeroEffect>();

	private List<UpdateHpHeroEffect> popUpEffectsDigits = new List<UpdateHpHeroEffect>();

	[SimEventHandler]
	public IEnumerator Animate(OnRecieveDamageEvent ev)
	{
		Coroutine bangCoroutine = null;
		Coroutine critCoroutine = null;
		if (ev.type == DamageType.Common)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			bangCoroutine = bangEffectPrefab.Animate(target, bangEffectTime);
		}
		if (ev.crit)
		{
			BattleHero targetCrit = PlayerSimContext.cards[ev.targetCardId];
			critCoroutine = critHeroEffectPrefab.Animate(targetCrit, critHeroEffectTime);
		}
		if (bangCoroutine != null)
		{
			yield return bangCoroutine;
		}
		if (critCoroutine != null)
		{
			yield return critCoroutine;
		}
	}

	[SimEventHandler]
	public IEnumerator Animate(CoinsRewardEvent ev)
	{
		// A zero reward shows nothing.
		if (ev.coins != 0)
		{
			BattleHero target = PlayerSimContext.cards[ev.cardId];
			// Coin popups are fresh clones, not taken from the pool or the lists.
			UpdateHpHeroEffect effect = Scene.Instantiate(coinsEffectPrefab);
			effect.Text = ev.coins.ToString();
			effect.AnimateInstance(target, popupEffectTime);
		}
		yield break;
	}

	[SimEventHandler]
	public IEnumerator Animate(ShowPopupTextEvent ev)
	{
		UpdateHpHeroEffect effect = GetEffect(ev);
		// Null means the hero already shows the same miss or text, so nothing new is shown.
		if (effect != null)
		{
			BattleHero target = PlayerSimContext.cards[ev.targetCardId];
			GameObjectExtensions.SetActive(effect, true);
			// Colour depends on the text type and on whether the target is an enemy.
			effect.FontColor = B.gameSettings.visual.GetColor(ev.textType, target.battleCard.IsEnemy);
			effect.Text = ev.text;
			effect.AnimateInstance(target, popupEffectTime);
		}
		yield break;
	}

	/// <summary>
	/// Picks the popup object for an event: miss and crit use their own prefabs, positive values
	/// use digit popups, and anything else uses text popups. Example: a value of 35 with an
	/// ordinary text type yields a free digit popup from the list, or a new pooled one that is then
	/// tracked.
	/// </summary>
	public UpdateHpHeroEffect GetEffect(ShowPopupTextEvent ev)
	{
		BattleHero targetHero = PlayerSimContext.cards[ev.targetCardId];
		if (ev.textType == BattleTextType.Miss)
		{
			// Only one miss popup at a time per hero.
			if (targetHero.FindStackableEffect(missEffectPrefab) != null)
			{
				return null;
			}
			UpdateHpHeroEffect missEffect = Scene.poolManager.Get(missEffectPrefab);
			missEffect.SetPrefabRef(missEffectPrefab);
			return missEffect;
		}
		if (ev.textType == BattleTextType.CriticalDamage)
		{
			UpdateHpHeroEffect critEffect = Scene.poolManager.Get(critEffectPrefab);
			critEffect.SetPrefabRef(critEffectPrefab);
			return critEffect;
		}
		if (ev.value > 0.0)
		{
			UpdateHpHeroEffect digitEffect = popUpEffectsDigits.Find((UpdateHpHeroEffect x) => !x.gameObject.activeSelf);
			if (digitEffect == null)
			{
				digitEffect = Scene.poolManager.Get(digitEffectPrefab);
				popUpEffectsDigits.Add(digitEffect);
				digitEffect.SetPrefabRef(digitEffectPrefab);
			}
			return digitEffect;
		}
		// Skipped only when the same text is already on this hero, so different texts can stack.
		if (targetHero.FindStackableEffect(textEffectPrefab, (BattleHeroEffect eff) => eff is UpdateHpHeroEffect && (eff as UpdateHpHeroEffect).Text == ev.text) != null)
		{
			return null;
		}
		UpdateHpHeroEffect textEffect = popUpEffectsTexts.Find((UpdateHpHeroEffect x) => !x.gameObject.activeSelf);
		if (textEffect == null)
		{
			textEffect = Scene.poolManager.Get(textEffectPrefab);
			popUpEffectsTexts.Add(textEffect);
			textEffect.SetPrefabRef(textEffectPrefab);
		}
		return textEffect;
	}
}
