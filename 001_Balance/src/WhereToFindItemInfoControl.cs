/*
 * Lists the replayable campaign levels whose normal or elite level meets a condition, with one
 * clone of this template per level. The public Init walks every stage and entry and skips levels
 * already shown by initialized siblings. It returns the total count, including those siblings. The
 * private Init fills each clone's captions and stage view, and RefreshState sets the button and
 * the elite attempt ticks from the profile's campaign data. RefreshState runs on Init and on every
 * enable. OnOpenCampaign refuses levels that are not reached yet, and otherwise runs the callback
 * and opens the map.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol.Campaign;
using UnityEngine;
using UnityEngine.UI;

public class WhereToFindItemInfoControl : MonoBehaviour
{
	[SerializeField] protected Image[] ticks;
	[SerializeField] protected GameObject ticksParent;
	[SerializeField] protected Text stageCaption;
	[SerializeField] protected Text levelCaption;
	[SerializeField] protected Transform stageParent;
	[SerializeField] protected Image targetIcon;
	[SerializeField] protected Button openButton;
	[SerializeField] protected Image pillagePlate;

	private bool initialized;
	private LevelInfo levelInfo;
	private Action onGoToAction;

	private struct LevelInfo
	{
		public int stage;
		public int level;
		public int fullLevelIndex;
		public Mode mode;
	}

	public int Init(Func<CampaignLevel, bool> condition, Action onGoToAction)
	{
		// Seeded from initialized siblings, so repeated calls add no duplicates. Contains compares
		// the struct fields by value.
		var founds = new List<LevelInfo>();

		foreach (Transform elem in transform.parent)
		{
			var control = elem.gameObject.GetComponent<WhereToFindItemInfoControl>();
			
			if (control && control.initialized) founds.Add(control.levelInfo);
		}

		// Active while cloning so the clones are active; the template is hidden again afterwards.
		gameObject.SetActive(true);

		var stage = 0;
		
		foreach (var stageObj in B.gameSettings.map.stages)
		{
			// Non-replayable entries advance only fullLevelIndex. For entries A, B (not
			// replayable) and C, A gets level 0 and index 0, and C gets level 1 and index 2.
			var levelOnStage = 0;
			var fullLevelIndex = 0;
			
			foreach (var level in stageObj.entries)
			{
				if (level.replayable == false)
				{
					fullLevelIndex++;
					continue;
				}
				
				if (condition(level.normalLevel))
				{
					var levelInfo = new LevelInfo
					{
						level = levelOnStage,
						fullLevelIndex = fullLevelIndex,
						stage = stage,
						mode = Mode.Normal
					};
					
					if (!founds.Contains(levelInfo))
					{
						var obj = Instantiate(this);
						obj.Init(levelInfo, stageObj, level, onGoToAction);
						obj.transform.SetParent(transform.parent, false);

						founds.Add(levelInfo);
					}
				}

				if (condition(level.eliteLevel))
				{
					var levelInfo = new LevelInfo
					{
						level = levelOnStage,
						fullLevelIndex = fullLevelIndex,
						stage = stage,
						mode = Mode.Elite
					};
					
					if (!founds.Contains(levelInfo))
					{
						var obj = Instantiate(this);
						obj.Init(levelInfo, stageObj, level, onGoToAction);
						obj.transform.SetParent(transform.parent, false);

						founds.Add(levelInfo);
					}
				}

				levelOnStage++;
				fullLevelIndex++;
			}
			
			stage++;
		}

		gameObject.SetActive(false);
		
		return founds.Count;
	}

	private void Init(LevelInfo levelInfo, Balance.Stage stageObj, MapEntry levelObj, Action onGoToAction)
	{
		initialized = true;
		this.levelInfo = levelInfo;
		this.onGoToAction = onGoToAction;
		// Chapter numbers are shown starting from one.
		stageCaption.text = LC.T("window_chapter_caption", levelInfo.stage + 1);
		levelCaption.text = MapEntry.Caption(levelInfo.stage, levelInfo.fullLevelIndex);

		if (pillagePlate != null)
		{
			pillagePlate.SetActive(levelInfo.mode == Mode.Elite);
		}

		RefreshState();
		
		var levelN = levelInfo.level;
		// Stage view objects, inactive ones included, are indexed by the replayable position
		// levelInfo.level.
		var levels = stageObj.view.asset.gameObject.GetComponentsInChildren<MapObjectView>(true);
		
		if (levelN < levels.Length)
		{
			var levelObj2 = levels[levelN];
			var ins = Scene.Instantiate(levelObj2);
			ins.transform.SetParent(stageParent, false);
			ins.InitForButton();
			targetIcon.SetActive(false);
		}
		else
		{
			Log.e("Can't find level");
		}
	}
	
	public void OnOpenCampaign()
	{
		// && binds tighter than ||, so a level is blocked when its button is disabled or its stage
		// lies past the last campaign level's stage.
		if (!openButton.interactable || levelInfo.mode == Mode.Normal && R.profile.Campaign.LastLevel.LevelRef.Stage < levelInfo.stage
		    || levelInfo.mode == Mode.Elite && R.profile.Campaign.LastLevel.LevelRef.Stage < levelInfo.stage)
		{
			GlobalTextTooltip.Show(LC.T("level_not_open"));

			return;
		}
		
		onGoToAction?.Invoke();

		// The map is opened with the replayable index, not fullLevelIndex.
		Map.OpenCampaignMap(levelInfo.mode, levelInfo.stage, levelInfo.level);
	}

	
	
	private void OnEnable()
	{
		RefreshState();
	}

	private void RefreshState()
	{
		// Clones that have not been set up and the template itself skip the refresh.
		if (!initialized)
		{
			return;
		}

		var campaignLevel =
			R.profile.GetCampaignLevel(levelInfo.stage, levelInfo.fullLevelIndex, levelInfo.mode);
		
		openButton.interactable = campaignLevel.Available;

		if (ticks != null && ticks.Length > 0)
		{
			// Ticks appear only for available elite levels. Tick i shows when i is below Attempts,
			// so 2 attempts show the first two.
			ticksParent.SetActive(levelInfo.mode == Mode.Elite && campaignLevel.Available);
			
			for (var i = 0; i < ticks.Length; i++)
			{
				if (ticks[i] == null) continue;
				
				ticks[i].SetActive(i < campaignLevel.Attempts);
			}
		}
	}
}
