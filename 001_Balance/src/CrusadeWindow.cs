/*
 * The crusade map screen. Rivals from the profile are laid out over stage pages of rivalsInMap
 * slots each, with a rival control and a chest control in every slot. Refresh either asks the
 * server for the next rival or jumps to the page of the latest rival, and ReInit then draws the
 * active page. Chest claims, resets and difficulty changes go through progressService and redraw
 * through Refresh. The waitResponse flag lets only one rival request wait at a time.
 */
using System;
using System.Collections.Generic;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Cards;
using NetworkProtocol.Inventory;
using NetworkProtocol.Rivals;
using NetworkProtocol.Server;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class CrusadeWindow : MonoBehaviour
{
	[SerializeField]
	private CrusadeRivalPlate crusadeRivalPlate;

	[SerializeField]
	private RewardWindow rewardWindowPrefab;

	[SerializeField]
	private RewardsInform rewardInformPrefab;

	[SerializeField]
	private Button resetButton;

	[SerializeField]
	private Text resetButtonText;

	[SerializeField]
	private Button difficultyButton;

	[SerializeField]
	private Text difficultyButtonText;

	[SerializeField]
	private GameObject arrow;

	[SerializeField]
	private WindowYesNo restart;

	[SerializeField]
	private WindowYesNo reduce;

	/// <summary>
	/// Slots per page: page p holds rival indices p*rivalsInMap to p*rivalsInMap+rivalsInMap-1.
	/// </summary>
	[SerializeField]
	private int rivalsInMap = 5;

	[SerializeField]
	private GameObject[] stages;

	[SerializeField]
	private Button nextButton;

	[SerializeField]
	private Button prevButton;

	private RewardsInform rewardsInform;

	private int currentStage;

	/// <summary>
	/// Set while a rival request is pending; the success handler clears it only while this
	/// component still exists.
	/// </summary>
	private bool waitResponse;

	private GameObject stage
	{
		get
		{
			return stages[currentStage];
		}
	}

	public static void OpenCrusade()
	{
		SingletonComponent<LoadingManager>.Instance.LoadSceneOnTopWithoutLoading("crusade", null);
	}

	private void OnEnable()
	{
		Refresh();
	}

	/// <summary>
	/// Refresh runs on enable, and again when the scene is shown, after the game panel's drop-down
	/// menu is hidden.
	/// </summary>
	public void OnSceneEnable()
	{
		GamePanelMenu componentInChildren = Scene.ActiveScene.GetComponentInChildren<GamePanelMenu>();
		if (componentInChildren != null)
		{
			componentInChildren.HideDropDownMenu();
		}
		Refresh();
	}

	public void OnReedem()
	{
		ShopWindow shopWindow = Scene.Instantiate(B.resources.windows.shopWindow);
		shopWindow.Init(R.services.Profile.Shops.Crusade);
	}

	public void OnInfo()
	{
		B.resources.windows.helpWindow.asset.TravelHelp();
	}

	public void Reset()
	{
		// Resets left = VIP allowance minus resets used; an allowance of 3 with 1 used leaves 2.
		int resetsLeft = B.gameSettings.vip[R.profile.VipStatus].resetCrusadeAttempsTimes - R.profile.Multiplayer.Crusade.ResetAttempts;
		if (resetsLeft <= 0)
		{
			// With no resets left, an offer of a higher VIP status is shown for tiers that allow
			// more resets than already used; the second argument is whether the current tier
			// allows any at all.
			VipStatusOffers.OfferHigherVipStatusIfAvailable((Balance.GameSettings.VipStatus.Benefits b) => b.resetCrusadeAttempsTimes > R.profile.Multiplayer.Crusade.ResetAttempts, B.gameSettings.vip[R.profile.VipStatus].resetCrusadeAttempsTimes > 0);
			return;
		}
		WindowYesNo windowYesNo = Scene.Instantiate(restart);
		MessageBox.YesNo yesNo = new MessageBox.YesNo();
		// Cancel restarts on normal and confirm restarts on hard, matching the button labels set
		// below.
		yesNo.cancelAction = delegate
		{
			R.services.progressService.ResetCrusade(false);
			Refresh();
		};
		yesNo.confirmAction = delegate
		{
			R.services.progressService.ResetCrusade(true);
			Refresh();
		};
		yesNo.headerText = LC.T("restart_crusade_title");
		yesNo.messageText = LC.T("restart_crusade_description");
		yesNo.cancelBtnText = LC.T("difficulty_normal");
		yesNo.confirmBtnText = LC.T("difficulty_hard");
		yesNo.closeIsNotCancel = true;
		MessageBox.YesNo messageBox = yesNo;
		windowYesNo.Init(messageBox);
		// A hard restart can be picked only after the crusade was fully completed once.
		windowYesNo.confirmBtn.interactable = R.profile.Multiplayer.Crusade.IsFullyCompletedOnce;
	}

	public void CheatReset()
	{
		R.services.cheatService.ResetCrusade();
	}

	public void OnChangeDifficulty()
	{
		// Acts only in hard mode; answering no does nothing.
		if (R.profile.Multiplayer.Crusade.HardMode)
		{
			WindowYesNo windowYesNo = Scene.Instantiate(reduce);
			MessageBox.YesNo yesNo = new MessageBox.YesNo();
			yesNo.messageText = LC.T("reduce_crusade_description");
			yesNo.cancelBtnText = LC.T("no");
			yesNo.confirmBtnText = LC.T("yes");
			yesNo.cancelAction = delegate
			{
			};
			yesNo.confirmAction = delegate
			{
				R.services.progressService.ReduceCrusadeDifficulty();
				Refresh();
			};
			MessageBox.YesNo messageBox = yesNo;
			windowYesNo.Init(messageBox);
		}
	}

	private void Refresh()
	{
		difficultyButton.gameObject.SetActive(R.profile.Multiplayer.Crusade.HardMode);
		difficultyButtonText.text = ((!R.profile.Multiplayer.Crusade.HardMode) ? LC.T("difficulty_normal") : LC.T("difficulty_hard"));
		List<CrusadeRival> rivals = R.profile.Multiplayer.Crusade.Rivals;
		// Asks for a rival when the list is empty, or when the last rival is passed and rewarded
		// while fewer than travelOpponentsCount are known. For example, with a limit of 15 and 4
		// rivals whose last is passed and rewarded, a fifth is requested; while the last chest is
		// unclaimed, nothing is requested.
		if (rivals.Count == 0 || (rivals.Last().IsPassed && rivals.Last().RewardReceived && rivals.Count < B.gameSettings.crusade.travelOpponentsCount))
		{
			// The page is drawn from current data first; the response handler then sets the page
			// and draws it again.
			ReInit();
			GetRival();
		}
		else
		{
			SetCurrentStage();
			ReInit();
		}
	}

	/// <summary>
	/// Finds the page of the last rival: with 5 per page, last index 7 gives page 1.
	/// </summary>
	private void SetCurrentStage()
	{
		int lastRivalIndex = R.profile.Multiplayer.Crusade.Rivals.Count - 1;
		if (R.profile.Multiplayer.Crusade.Rivals.Last().IsPassed && !R.profile.Multiplayer.Crusade.Rivals.Last().RewardReceived)
		{
			lastRivalIndex = Mathf.Max(lastRivalIndex, 0);
		}
		currentStage = lastRivalIndex / rivalsInMap;
	}

	public void OnNextStage()
	{
		currentStage = Mathf.Clamp(currentStage + 1, 0, stages.Length);
		ReInit();
	}

	public void OnPrevStage()
	{
		currentStage = Mathf.Clamp(currentStage - 1, 0, stages.Length);
		ReInit();
	}

	private void ReInit()
	{
		for (int i = 0; i < stages.Length; i++)
		{
			stages[i].SetActive(i == currentStage);
		}
		List<CrusadeRival> rivals = R.profile.Multiplayer.Crusade.Rivals;
		int resetsLeft = B.gameSettings.vip[R.profile.VipStatus].resetCrusadeAttempsTimes - R.profile.Multiplayer.Crusade.ResetAttempts;
		resetButtonText.text = LC.T("chance_left", resetsLeft);
		// Next is shown only if a further page exists and holds at least one rival; on page 0 with
		// 5 per page that needs more than 5 rivals.
		nextButton.SetActive(currentStage < stages.Length - 1 && (currentStage + 1) * rivalsInMap < rivals.Count);
		prevButton.SetActive(currentStage > 0);
		arrow.SetActive(false);
		// rewardControls[j] is read for every rival slot j, so a stage needs at least as many
		// chest controls as rival controls, in matching child order.
		CrusadeRivalControl[] rivalControls = stage.GetComponentsInChildren<CrusadeRivalControl>();
		CrusadeRewardControl[] rewardControls = stage.GetComponentsInChildren<CrusadeRewardControl>();
		for (int j = 0; j < rivalControls.Length; j++)
		{
			int rivalIndex = rivalsInMap * currentStage + j;
			bool hasRival = rivalIndex < rivals.Count;
			rivalControls[j].Init((!hasRival) ? null : rivals[rivalIndex], rivalIndex, crusadeRivalPlate);
			if (hasRival)
			{
				CrusadeRival crusadeRival = rivals[rivalIndex];
				// Passed but unclaimed: the chest can open and the arrow points at it. When
				// several slots match, the later slot sets the arrow.
				if (!crusadeRival.RewardReceived && crusadeRival.IsPassed)
				{
					arrow.transform.position = rewardControls[j].transform.position;
					arrow.SetActive(true);
					rewardControls[j].Init(CrusadeRewardControl.State.CanOpen, OpenChest);
				}
				else if (!crusadeRival.IsPassed)
				{
					arrow.SetActive(true);
					arrow.transform.position = rivalControls[j].transform.position;
					rewardControls[j].Init(CrusadeRewardControl.State.Closed, null);
				}
				// A claimed chest: touching it replaces any open reward popup with one listing
				// this slot's rewards, captured in per-slot locals.
				if (crusadeRival.RewardReceived && crusadeRival.IsPassed)
				{
					rewardControls[j].Init(CrusadeRewardControl.State.Opened, null);
					List<Currency> rewardCurrencies = crusadeRival.RewardCurrencies;
					List<ItemInstance> rewardItems = crusadeRival.RewardItems;
					if (rewardItems != null || rewardCurrencies != null)
					{
						rewardControls[j].onTouchAction = delegate(bool touched)
						{
							if (rewardsInform != null)
							{
								UnityEngine.Object.Destroy(rewardsInform.gameObject);
								rewardsInform = null;
							}
							if (touched)
							{
								rewardsInform = Scene.Instantiate(rewardInformPrefab);
								rewardsInform.Init(rewardCurrencies, rewardItems);
							}
						};
					}
				}
			}
			else
			{
				// Slots beyond the known rivals get a closed chest; OpenChest is passed, but
				// CrusadeRewardControl ignores it in the Closed state.
				rewardControls[j].Init(CrusadeRewardControl.State.Closed, OpenChest);
			}
		}
	}

	private void OpenChest()
	{
		// The profile snapshot is taken before the claim; the closing Refresh may then request the
		// next rival.
		R.profile.MakeSnapshot("default");
		Scene.Instantiate(rewardWindowPrefab).Init(LC.T("crusade_reward_window_caption"), R.services.progressService.GetCrusadeReward());
		Refresh();
	}

	private void GetRival()
	{
		if (!waitResponse)
		{
			waitResponse = true;
			// The request index is the current rival count, which is the position of the next
			// rival.
			R.server.multiplayerService.getCrusadeRival(R.session, R.profile.Multiplayer.Crusade.Rivals.Count).OnSuccess += delegate(List<MessageToClient> nm)
			{
				R.messageBox.AddEnsure<CrusadeRivalClientMessage>(nm);
				// The profile is updated even if this window was destroyed; the page redraw and
				// the flag reset run only while the component is alive.
				R.services.progressService.SetCrusadeOpponent(R.messageBox.GetLatest<CrusadeRivalClientMessage>(true).Id);
				if ((bool)this)
				{
					SetCurrentStage();
					ReInit();
					waitResponse = false;
				}
			};
		}
	}

	private void GetRivals()
	{
		if (!waitResponse)
		{
			waitResponse = true;
			R.server.multiplayerService.getCrusadeRivals(R.session).OnSuccess += delegate(List<MessageToClient> nm)
			{
				R.messageBox.AddEnsure<CrusadeRivalsClientMessage>(nm);
				R.services.progressService.SetCrusadeOpponents(R.messageBox.GetLatest<CrusadeRivalsClientMessage>(true).Id);
				if ((bool)this)
				{
					SetCurrentStage();
					ReInit();
					waitResponse = false;
				}
			};
		}
	}

	public void OnCheatProgressNext()
	{
		// Does nothing unless CheatManager.Enabled is true.
		if (CheatManager.Enabled)
		{
			R.services.cheatService.OpenNextCrusadeLevel();
			Refresh();
		}
	}
}
