/*
 * One rival slot on the crusade map. Init stores the rival, its index and the plate prefab, and a
 * press opens that plate. Fighting from the plate opens squad selection over the player's deck,
 * and picking a squad starts the crusade battle for this index and closes the plate.
 */
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Rivals;
using UnityEngine;
using UnityEngine.UI;

public class CrusadeRivalControl : MonoBehaviour
{
	private CrusadeRival rival;

	private int index;

	private CrusadeRivalPlate crusadeRivalPlate;

	public void Init(CrusadeRival rival, int index, CrusadeRivalPlate crusadeRivalPlate)
	{
		this.rival = rival;
		this.index = index;
		this.crusadeRivalPlate = crusadeRivalPlate;
		// A slot with a null rival is made non-clickable, and StartBattle only logs for it.
		GetComponent<Button>().interactable = rival != null;
	}

	public void OnPressed()
	{
		StartBattle();
	}

	public void StartBattle()
	{
		if (rival == null)
		{
			LogModule<LogModuleConfigs.Global>.e("Empty Rival");
			return;
		}
		CrusadeRivalPlate ui = Scene.Instantiate(crusadeRivalPlate);
		ui.Init(rival, index);
		ui.onFight += delegate
		{
			SquadSelectWindow squadSelectWindow = Scene.Instantiate(B.resources.windows.squadSelectWindowPrefab);
			squadSelectWindow.SetTitleText(LC.T("crusade_squad_window_header"));
			Deck deck = R.profile.Deck.Copy();
			// Cards below the crusade level filter are dropped, then default states are set and
			// any saved crusade card states are applied over them.
			deck.Cards.RemoveAll((CardInstance c) => c.Level < B.gameSettings.crusade.levelFilter);
			deck.SetDefaultStates();
			if (R.profile.Multiplayer.Crusade.PlayerCardStates != null)
			{
				deck.ApplyStates(R.profile.Multiplayer.Crusade.PlayerCardStates);
			}
			squadSelectWindow.Init(deck, R.profile.Multiplayer.Crusade.LastBattleSquad, SquadSelectWindow.Options.ShowHp);
			squadSelectWindow.onSquadSelect += delegate(System.Collections.Generic.List<int> squad)
			{
				R.battleController.StartCrusadeBattle(squad, index);
				ui.Close();
			};
		};
	}
}
