/*
 * Each method instantiates a copy of this window and turns on one section on the copy. For
 * example, BordelHelp turns on the bordel section. Other sections keep the state they have in the
 * template.
 */
using UnityEngine;

public class HelpWindow : ControlModal
{
	[SerializeField] private GameObject travel;
	[SerializeField] private GameObject bordel;
	[SerializeField] private GameObject alchemy;
	[SerializeField] private GameObject spider;
	[SerializeField] private GameObject well;

	public void EggsOfFateHelp()
	{
		var helpWindow = Scene.Instantiate(this);
		helpWindow.spider.SetActive(true);
	}

	public void BordelHelp()
	{
		var helpWindow = Scene.Instantiate(this);
		helpWindow.bordel.SetActive(true);
	}

	public void AclhemyHelp()
	{
		var helpWindow = Scene.Instantiate(this);
		helpWindow.alchemy.SetActive(true);
	}

	public void TravelHelp()
	{
		var helpWindow = Scene.Instantiate(this);
		helpWindow.travel.SetActive(true);
	}

	public void WellWindowHelp()
	{
		var helpWindow = Scene.Instantiate(this);
		helpWindow.well.SetActive(true);
	}
}
