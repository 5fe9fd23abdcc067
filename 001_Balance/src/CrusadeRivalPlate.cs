/*
 * A modal plate describing one opponent, filled by one of two Init overloads. Crusade rivals get a
 * progress counter and a fight button; once passed, their squad shows zero HP and the fight button
 * is hidden. Arena rivals get a view with progress, close and fight hidden. OnFight raises the
 * onFight event that CrusadeRivalControl listens to.
 */
using System;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Rivals;
using UnityEngine;
using UnityEngine.UI;

public class CrusadeRivalPlate : ControlModal
{
	[SerializeField]
	protected Text name;

	[SerializeField]
	protected Text power;

	[SerializeField]
	protected Text progress;

	[SerializeField]
	protected Text level;

	[SerializeField]
	protected Image icon;

	[SerializeField]
	protected Button fightButton;

	[SerializeField]
	protected SquadPlate squad;

	[SerializeField]
	protected Text uuid;

	[SerializeField]
	protected GameObject buttonClose;

	public event Action onFight;

	public void Init(CrusadeRival rival, int index)
	{
		name.text = rival.PlayerInfo.Info.Name;
		level.text = rival.PlayerInfo.Level.ToString();
		icon.sprite = B.resources.GetPlayerIcon(rival.PlayerInfo.Info.AvatarId);
		// Progress is one-based: index 2 of 10 opponents shows 3/10.
		progress.text = string.Format("{0}/{1}", index + 1, B.gameSettings.crusade.travelOpponentsCount);
		// The power and uuid texts are optional; the bool cast skips them when unassigned or
		// destroyed.
		if ((bool)power)
		{
			// Power stays blank for decks flagged Facilited.
			power.text = ((!rival.BattleDeck.Facilited) ? rival.BattleDeck.Power.ToString() : string.Empty);
		}
		if ((bool)uuid)
		{
			uuid.text = StringExtensions.TrimWithEllipse(rival.PlayerInfo.Uuid, 6);
		}
		Deck deck = rival.BattleDeck.Copy();
		// For a passed rival, every card of the copied deck has its HP set to 0 before display.
		if (rival.IsPassed)
		{
			deck.SetDefaultStates();
			foreach (Deck.Card cardsWithState in deck.CardsWithStates)
			{
				cardsWithState.state.Hp = 0;
			}
		}
		squad.Init(deck);
		fightButton.gameObject.SetActive(!rival.IsPassed);
	}

	public void Init(ArenaRival rival)
	{
		progress.SetActive(false);
		buttonClose.SetActive(false);
		fightButton.SetActive(false);
		name.text = rival.PlayerInfo.Info.Name;
		level.text = rival.PlayerInfo.Level.ToString();
		icon.sprite = B.resources.GetPlayerIcon(rival.PlayerInfo.Info.AvatarId);
		if ((bool)power)
		{
			power.text = rival.BattleDeck.Power.ToString();
		}
		if ((bool)uuid)
		{
			uuid.text = StringExtensions.TrimWithEllipse(rival.PlayerInfo.Uuid, 6);
		}
		squad.Init(rival.BattleDeck);
	}

	public void OnFight()
	{
		if (this.onFight != null)
		{
			this.onFight();
		}
	}
}
