/*
 * Fills a battle-victory modal. For each player card it spawns an icon whose experience bar moves
 * from the pre-battle snapshot of the profile to the live profile. It sums the experience gained
 * and works out the largest per-card base gain and the friend-buff bonus for the reward labels.
 * Enemy cards are grouped by card name into one icon each, plus a plate counting how many of that
 * name were in the result. The serialized template objects are cloned, parented beside themselves,
 * then hidden. Closing unloads the current scene and returns to menu music.
 */
using NetworkProtocol;
using NetworkProtocol.Battle;
using NetworkProtocol.Cards;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelEggsCompleteWindow : ControlModal
{
	[SerializeField]
	protected CardIconLevelComplete battleIcon;
	[SerializeField]
	protected CardIconButton enemyIcon;
	[SerializeField]
	protected Text rewardsText;
	[SerializeField]
	protected CardInform cardInformPrefab;
	[SerializeField]
	protected GameObject killedPlatePrefab;
	[SerializeField]
	protected Text cardExp;
	[SerializeField]
	protected Text cardExpBonus;
	[SerializeField]
	protected Image expBonusImage;
	[SerializeField]
	protected Image expImage;
	
	CardInform cardInform; 

	public void Init (BattleInfo battleInfo, BattleResult battleResult, bool canRestart = true)
	{
		// The profile before the battle is a snapshot if one exists, otherwise the live profile;
		// in that case the before and after values are equal and the bars show no gain.
		List<CardInstance> playerCards = battleInfo != null ? battleInfo.PlayerCards : null;
		var profile = R.profile.GetSnapshot () ?? R.profile;
		if (Scene.ActiveSceneName == "battle")
		{
			SingletonComponent<MusicManager>.Instance.FadeCurrentMusicToRelativeVolume(0.2f, 0.3f);
		}
		SingletonComponent<SoundManager>.Instance.PlaySound (Balance.SingletonBalanceObject<Balance.AudioClips>.Instance.battleWin, 0f, 1f);
		int totalExperience = 0;
		int playerExpBonus = 0;
		
		if (playerCards != null 
			&& this.battleIcon != null) 
		{
			bool bonusSoundPlayed = false;
			foreach (CardInstance playerCard in playerCards) 
			{
				CardIconLevelComplete cardIconLevelComplete = Scene.Instantiate (this.battleIcon);
				
				var cardStateAfterBattle = battleResult.AllCardStates.Find(x => x.NetworkId == playerCard.NetworkId);
				// A card missing from the result's card states is shown with zero hp.
				if(cardStateAfterBattle == null)
				{
					cardStateAfterBattle = new CardState();
					cardStateAfterBattle.Hp = 0;
				}
				
				var cardNow = R.profile.Deck.GetCardInstance(playerCard.NetworkId);
				var cardBefore = profile.Deck.GetCardInstance(playerCard.NetworkId);
				
				cardIconLevelComplete.icon.Init(cardNow, cardStateAfterBattle);

				cardIconLevelComplete.expSlider.maxValue = 1f;
				// On a level change the bar restarts from 0 and runs up to the new fraction;
				// otherwise it moves between the two fractions, e.g. 30/100 before and 80/100 now
				// gives 0.3 to 0.8.
				if (profile != null && cardNow.Level != cardBefore.Level)
				{
					bonusSoundPlayed = true;
					cardIconLevelComplete.Init(0, (float)cardNow.Exp/cardNow.requiredExperience, true);
                }
                else
				{
					cardIconLevelComplete.Init((float)cardBefore.Exp/cardBefore.requiredExperience, (float)cardNow.Exp/cardNow.requiredExperience);
				}

				var delta = cardNow.GetExpirienceDelta(cardBefore.Exp, cardBefore.Level);
                cardIconLevelComplete.transform.SetParent (this.battleIcon.transform.parent, false);
				totalExperience += delta;
				// playerExpBonus keeps the largest per-card base gain. With an active friend buff
				// the delta is divided by the buff's modifier to strip it, e.g. a delta of 150
				// with modifier 1.5 counts as 100.
				if(playerExpBonus < (B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime) ? (int)(delta / B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff)) : delta))
				{
					if(B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
					{
						playerExpBonus = (int)
							(cardNow.GetExpirienceDelta(
								cardBefore.Exp, 
								cardBefore.Level) /
							B.gameSettings.friends.
								GetExperienceModifier(R.profile.SocialFriends.ExpBuff));
					}
					else
					{
						playerExpBonus = cardNow.GetExpirienceDelta(cardBefore.Exp, cardBefore.Level);
					}
				}
			}
			
			if(bonusSoundPlayed)
			{
				SingletonComponent<SoundManager>.Instance.PlaySound (Balance.SingletonBalanceObject<Balance.AudioClips>.Instance.levelUp, 0f, 1f);
			}
		}
		if (this.battleIcon != null) 
		{
			this.battleIcon.gameObject.SetActive (false);
		}
		this.rewardsText.text = totalExperience.ToString ();
		if(this.cardExp != null &&this.expImage != null)
		{
			this.cardExp.text = LC.T("get_exp_each" , playerExpBonus);
			// With no base gain, the experience labels and their images are hidden.
			if(playerExpBonus == 0)
			{
				this.cardExp.SetActive(false);
				this.expImage.SetActive(false);
				if(this.cardExpBonus != null)
				{
					this.cardExpBonus.SetActive(false);
					this.expBonusImage.SetActive(false);
				}
			}		
		}	
		if(this.cardExpBonus != null)
		{
			if(B.gameSettings.friends.HasExperienceModifier(R.profile.SocialFriends.ExpBuff, R.time.TrustedTime))
			{
				this.cardExpBonus.SetActive(true);
				this.expBonusImage.SetActive(true);
				var expBonusModifier = B.gameSettings.friends.GetExperienceModifier(R.profile.SocialFriends.ExpBuff);
				// The bonus line shows only the buff's extra share of the base gain, e.g. base 100
				// with modifier 1.5 gives (int)(150 - 100) = 50.
				this.cardExpBonus.text = LC.T("get_exp_bonus" , (int)(playerExpBonus*expBonusModifier - playerExpBonus));
				if(playerExpBonus == 0)
				{
					this.cardExpBonus.SetActive(false);
					this.expBonusImage.SetActive(false);
				}
			}
			else
			{
				this.cardExpBonus.SetActive(false);
				this.expBonusImage.SetActive(false);
			}
		}

		Dictionary<string, CardInstance> cards = new Dictionary<string, CardInstance>();
		Dictionary<string, int> deads = new Dictionary<string, int>();
		// cards keeps the last instance seen for each card name and deads counts occurrences per
		// name, so three enemies with the same name give one icon and a plate reading 3.
		foreach (CardInstance card in battleResult.enemyCards)
		{
			cards[card.card.name] = card;
			if (deads.Keys.Contains(card.card.name))
			{
				deads[card.card.name]++;
			}
			else
			{
				deads[card.card.name] = 1;
			}
		}
		foreach (var card in cards)
		{
			CardIconButton icon = Scene.Instantiate(enemyIcon);
			icon.Init(card.Value, null);
			icon.transform.SetParent(enemyIcon.transform.parent, false);
			var cardInstance = card.Value;	
			CardInform.AddCardInfoAction(cardInstance, icon.button, cardInformPrefab);

			// Count plates go under the plate template's own parent, a row separate from the enemy
			// icons.
			var killed = Scene.Instantiate(killedPlatePrefab);
			killed.transform.SetParent(killedPlatePrefab.transform.parent, false);
			var killedText = killed.GetComponentInChildren<Text>();
			killedText.text = deads[card.Key].ToString();
		}
		// The templates are hidden after cloning so only the spawned copies remain visible.
		this.enemyIcon.gameObject.SetActive(false);
		killedPlatePrefab.SetActive(false);
	}

	protected override void DoClose() 
	{
		// Coroutines are stopped before the base close; then the battle scene is unloaded and menu
		// music restarts.
		StopAllCoroutines();
		base.DoClose();
		SingletonComponent<LoadingManager>.Instance.UnloadCurrentScene();
		SingletonComponent<GameAudio>.Instance.PlayMenuMusic ();
	}
}
