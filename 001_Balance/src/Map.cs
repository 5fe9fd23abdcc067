/*
 * Drives the campaign map scene. Static fields hold the chosen mode, a stage index per mode, a
 * level to highlight and the scene to return to, so they outlive Map instances and scene reloads.
 * OpenCampaignMap sets that state, then either refreshes the map already shown or loads the map
 * scene on top of the caller. Refresh rebuilds the mode buttons, stage arrows, caption and stage
 * view from that state. PerformBack re-shows modals hidden by HideOpenWindows or returns to the
 * recorded scene. OnSceneEnable may advance one stage when the next-stage arrow newly appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Balance;
using NetworkProtocol;
using NetworkProtocol.Campaign;
using Campaign = NetworkProtocol.Campaign;
using DG.Tweening;
using NetworkProtocol.Cards;

public class Map : MonoBehaviour
{
    const string kMapSceneName = "map";

    private Balance.Map map;

    [SerializeField]
    protected StartBattleWindow startBattleWindowPrefab;
    [SerializeField]
    protected CutSceneControl cutSceneWindowPrefab;
    [SerializeField]
    protected GameObject hightlightLevelPrefab;
    [SerializeField]
    protected GameObject nextStage;
    [SerializeField]
    protected GameObject prevStage;
    [SerializeField]
    protected GameObject arrow;
    [SerializeField]
    protected GamePanelMenu gamePanel;
    [SerializeField]
    protected GameObject hightlightNormal;
    [SerializeField]
    protected GameObject hightlightElite;
    [SerializeField]
    protected Button normal;
    [SerializeField]
    protected Button elite;
    [SerializeField]
    protected Text caption;		
    private Stage stage;

    private static Campaign.Mode mode;
    private static bool preventAutoSwitchNextStage;
    private static HighlightLevelIndex highlightLevel;

    [SerializeField]
    int gamePanelSortingOrder = 60;

    /// <summary>
    /// Remembers the viewed stage separately for normal and elite mode, so switching modes returns
    /// each mode to its own stage.
    /// </summary>
    class ActiveStage
    {
        int normalStageIndex;
        int eliteStageIndex;

        public void Reset()
        {
            normalStageIndex = R.profile.Campaign.LastStage;
            eliteStageIndex = R.profile.EliteCampaign.LastStage;

            // Steps back from the last stage until the player's level meets that stage's unlock
            // level; stage 0 is never checked. E.g. with last stage 4 unlocking at 20, stage 3 at
            // 15 and player level 17, the result is 3.
            while(normalStageIndex > 0 && R.profile.Level < B.gameSettings.map.stages[normalStageIndex].GetUnlockLevel(Campaign.Mode.Normal))
                normalStageIndex--;

            while(eliteStageIndex > 0 && R.profile.Level < B.gameSettings.map.stages[eliteStageIndex].GetUnlockLevel(Campaign.Mode.Elite))
                eliteStageIndex--;
        }

        public void SetActiveStage(Campaign.Mode mode, int stageIndex)
        {
            if (mode == Campaign.Mode.Normal)
                normalStageIndex = stageIndex;
            else
                eliteStageIndex = stageIndex;
        }

        public int GetActiveStage(Campaign.Mode mode)
        {
            if (mode == Campaign.Mode.Normal)
                return normalStageIndex;
            else
                return eliteStageIndex;
        }
    }

    /// <summary>
    /// A level to mark on the map; it applies only while its mode and stage match the ones shown.
    /// </summary>
    class HighlightLevelIndex
    {
        public HighlightLevelIndex (Campaign.Mode mode, int stageIndex, int levelIndex)
        {
            this.mode = mode;
            this.stageIndex = stageIndex;
            this.levelIndex = levelIndex;
        }

        public Campaign.Mode mode { get; private set; }
        public int stageIndex { get; private set; }
        public int levelIndex { get; private set; }
    }

    static ActiveStage stageIndex = new ActiveStage();
    static string backSceneName = null;

    public static void OpenCampaignMap(Campaign.Mode value)
    {
        stageIndex.Reset();
        highlightLevel = null;
        OpenCampaignMap(value, stageIndex.GetActiveStage(value), -1);
    }

    static bool CheckStageAvailable(Campaign.Mode value, int stageIndex)
    {
        // Only elite mode is gated, by the unlock level of the elite campaign's current stage; a
        // tooltip names the level needed.
        if (value == Campaign.Mode.Elite)
        {
            int lastAvailableStage = R.profile.EliteCampaign.CurrentStage;
            int unlockLevel = B.gameSettings.map.stages[lastAvailableStage].GetUnlockLevel(value);
            if (R.profile.Level < unlockLevel)
            {
                GlobalTextTooltip.Show(LC.T("unlock_at_level", unlockLevel));
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Deactivates every modal in the active scene, inactive ones included, so PerformBack can
    /// reactivate them.
    /// </summary>
    static void HideOpenWindows()
    {
        var currentModals = Scene.ActiveScene.GetComponentsInChildren<ControlModal>(true);
        foreach (var c in currentModals)
            c.SetActive(false);
    }

    public static bool PerformBack()
    {
        if (Scene.ActiveSceneName != kMapSceneName)
            return false;

        var currentModals = Scene.ActiveScene.GetComponentsInChildren<ControlModal>(true);
        // If the map scene holds any modals, inactive ones included, all of them are reactivated,
        // the highlight is cleared, the map refreshes and the back press is consumed.
        if (currentModals != null && currentModals.Length > 0)
        {
            foreach (var c in currentModals)
                c.SetActive(true);
            highlightLevel = null;
            FindObjectOfType<Map>().Refresh();
            return true;
        }
        else if (backSceneName != null)
        {
            // Otherwise the scene recorded when the map opened is restored. The record is cleared
            // whether or not that succeeds, so a second back returns false.
            var result = Scene.TrySetAsLatestScene(backSceneName);
            if (result)
                Scene.EnableLatestScene();
            backSceneName = null;
            return result;
        }
        else
            return false;
    }

    public static void OpenCampaignMap(Campaign.Mode value, int stageIndex, int highlightLevel = -1)
    {
        if (!CheckStageAvailable(value, stageIndex))
            return;

        mode = value;
        Map.stageIndex.SetActiveStage(mode, stageIndex);
        if (highlightLevel != -1)
            Map.highlightLevel = new HighlightLevelIndex(value, stageIndex, highlightLevel);
        else
            Map.highlightLevel = null;

        // Stops OnSceneEnable from auto-advancing past the stage requested here.
        preventAutoSwitchNextStage = true;

        if (Scene.ActiveSceneName == kMapSceneName)
        { 
            HideOpenWindows();
            FindObjectOfType<Map>().Refresh();
        }
        else
        {
            // Recorded for PerformBack before the map loads on top of the current scene.
            backSceneName = Scene.ActiveSceneName;
            SingletonComponent<LoadingManager>.Instance.LoadSceneOnTopWithoutLoading(kMapSceneName);
        }
    }

    public void OnSwitchMode(int value)
    {
        Campaign.Mode newMode = (Campaign.Mode)value;
        if (!CheckStageAvailable(newMode, stageIndex.GetActiveStage(newMode)))
            return;

        mode = newMode;
        Refresh();
    }

    bool HasNextStage()
    {
        int stage = stageIndex.GetActiveStage(mode);
        // Normal mode follows the normal campaign only. Elite mode has a next stage when the elite
        // campaign says so, or when the normal campaign has one and the latest elite level is this
        // stage's final level with at least one star.
        bool hasNormalStage = R.profile.Campaign.HasNextStage(stage);
        
        if (mode == Campaign.Mode.Normal)
            return hasNormalStage;
        
        if (R.profile.EliteCampaign.HasNextStage(stage))
            return true;
        
        if (!hasNormalStage)
            return false;

        int stageEndLevelIndex = B.gameSettings.map.stages[stageIndex.GetActiveStage (mode)].GetLastStageLevelIndex (mode);
        var lastAvailableLevel = R.profile.EliteCampaign.LastLevel;
        int lastAvailableLevelIndex = lastAvailableLevel.LevelRef.Level;

        return stageEndLevelIndex == lastAvailableLevelIndex && lastAvailableLevel.Stars > 0;
    }

    private void Refresh()
    {
        gamePanel.GetComponent<Canvas>().sortingOrder = gamePanelSortingOrder;
        normal.interactable = mode != Campaign.Mode.Normal;
        elite.interactable = mode != Campaign.Mode.Elite;

        hightlightNormal.SetActive(mode == Campaign.Mode.Normal);
        hightlightElite.SetActive(mode == Campaign.Mode.Elite);

        var campaign = (mode == Campaign.Mode.Normal) ? R.profile.Campaign : R.profile.EliteCampaign;
        nextStage.SetActive(HasNextStage());
        prevStage.SetActive(campaign.HasPrevStage(stageIndex.GetActiveStage(mode)));

        map = B.gameSettings.map;
        if (stage != null)
        {
            // The old stage view is destroyed immediately so that only one view exists once the
            // new one is instantiated.
            DestroyImmediate(stage.gameObject);
        }

        caption.text = Balance.Stage.GetCaption (stageIndex.GetActiveStage (mode));

        stage = Scene.Instantiate(map.stages[stageIndex.GetActiveStage(mode)].view.asset);
        stage.transform.SetParent(transform, false);
        stage.Init(mode, stageIndex.GetActiveStage(mode), startBattleWindowPrefab, arrow.GetComponent<RectTransform>());
       	// As first sibling, the stage is drawn behind the map's other UI children.
       	stage.transform.SetAsFirstSibling();

        // A highlight request hides the progress arrow and the drop-down menu. The marker is drawn
        // only when the mode and stage match the request.
        if (highlightLevel != null)
        {
            // disable game progress info
            arrow.SetActive(false);

            if (highlightLevel.mode == mode && highlightLevel.stageIndex == stageIndex.GetActiveStage(mode))
                stage.HighlightLevel(hightlightLevelPrefab, highlightLevel.levelIndex);
        }

        gamePanel.SetDropDownMenuVisible(highlightLevel == null);
    }

    void ShowCutScene(int stage)
    {
        // The intro plays only while the stage's first level has no stars and the stage defines an
        // intro.
        if ((R.profile.GetCampaignLevel(stage, 0, mode).Stars == 0) &&
            map.stages[stage].intro != null)
        {
            var cutSceneWindow = Scene.Instantiate(cutSceneWindowPrefab);
            cutSceneWindow.Init(map.stages[stage].intro);
        }
    }

    public void OnSceneEnable()
    {
        gamePanel.HideDropDownMenu();
        // The arrow state is read before Refresh. The auto-advance fires only when the next-stage
        // arrow turns on during this enable, OpenCampaignMap has not suppressed it, and the player
        // meets the next stage's unlock level. The suppression lasts for one enable only.
        bool wasNextStageActive = nextStage.activeSelf;
        Refresh ();

        bool isNextStageActive = nextStage.activeSelf && !preventAutoSwitchNextStage;
        if (isNextStageActive && (isNextStageActive != wasNextStageActive) && R.profile.Level >= NextStageUnlockLevel)
        { 
            OnNextStage();
        }
        preventAutoSwitchNextStage = false;
    }

    int NextStageUnlockLevel
    {
        // The index is clamped to the last stage, so on the final stage this reads that stage's
        // own unlock level; e.g. with five stages and index 4, stage 4 is read.
        get { return map.stages[Mathf.Min(map.stages.Length - 1, stageIndex.GetActiveStage(mode) + 1)].GetUnlockLevel(mode); }
    }

    public void OnNextStage()
    { 
        // Advances only when the player's level reaches the next stage's unlock level; otherwise a
        // tooltip shows the level needed.
        int unlockLevel = NextStageUnlockLevel;
        if (R.profile.Level < unlockLevel)            
        {
            GlobalTextTooltip.Show(LC.T("unlock_at_level", unlockLevel));
            return;
        }

        stageIndex.SetActiveStage(mode, stageIndex.GetActiveStage(mode) + 1);
        Refresh();
    }

    public void OnPrevStage()
    {
        // There is no lower bound here; Refresh shows prevStage only when the campaign reports a
        // previous stage.
        stageIndex.SetActiveStage(mode, stageIndex.GetActiveStage(mode) - 1);
        Refresh();
    }

    public void OnCheatProgressNext()
    {
        // Works only with cheats enabled; the mode is sent as its integer value.
        if (CheatManager.Enabled)
        {
            R.services.cheatService.OpenNextCampaignLevel((int)mode);
            Refresh();
        }
    }
}
