using System;
using NetworkProtocol.Rivals;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An arena rival in the list, with the button to fight it.
/// </summary>
public class ArenaRivalPlate : MonoBehaviour
{
	[SerializeField] protected RivalPlateControl rivalPlate;
	[SerializeField] protected Button fightButton;

	public event Action onFight = delegate { };

	public bool fightInteractible
	{
		set { fightButton.interactable = value; }
	}

	public void Init(ArenaRival rival)
	{
		rivalPlate.rival = rival;
		fightButton.onClick.AddListener(() => onFight());
	}
}
