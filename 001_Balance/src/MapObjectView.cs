/*
 * Represents one campaign level on a stage. Init sets the level button's state and adds a star
 * slider for available levels. For available elite levels it also shows a card icon with the
 * level's soul gem. Pressing the button either explains why the level is closed or opens a
 * start-battle window for that level.
 */
using Balance;
using DG.Tweening;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;

public class MapObjectView : MonoBehaviour
{
    [SerializeField]
    private Transform starsSliderPosition;
    [SerializeField]
    private Transform iconPosition;

    public Button    button;

    private StartBattleWindow startBattleWindowPrefab;

    private NetworkProtocol.Campaign.StageLevel level;
    private Slider       starsSlider;
    private CardIcon     cardIcon;

    // received from network
    private bool        isAvailable;
    public void InitForButton()
    {
        button.interactable = false;
    }

    public void Init(NetworkProtocol.Campaign.StageLevel level, StartBattleWindow startBattleWindowPrefab, Slider starsSliderPrefab, CardIcon cardIconPrefab, bool isPrevAvailable)
    {
        this.level = level;
        var levelRef = level.LevelRef;

        isAvailable = level.Available;

        this.startBattleWindowPrefab = startBattleWindowPrefab;
        // Reads as isAvailable || (elite && isPrevAvailable), so an unavailable elite level that
        // follows an available one stays pressable and shows its tooltip.
        button.interactable = isAvailable || levelRef.Mode == NetworkProtocol.Campaign.Mode.Elite && isPrevAvailable;

        if (isAvailable)
        {
            // The slider and icon are created on the first Init and reused by later calls.
            if (starsSlider == null)
            {
                starsSlider = Scene.Instantiate(starsSliderPrefab);
                starsSlider.transform.SetParent(starsSliderPosition, false);
            }

            starsSlider.value = level.Stars;
        }

        if (cardIcon == null)
        {
            cardIcon = Scene.Instantiate(cardIconPrefab);
            cardIcon.transform.SetParent(iconPosition, false);
        }

        EliteCampaignLevel eliteLevel = levelRef.mapEntry.eliteLevel;
        if (eliteLevel != null && eliteLevel.soulGem != null)
        {
            cardIcon.icon.sprite = eliteLevel.soulGem.card.detail.icon;
        }

        cardIcon.gameObject.SetActive(levelRef.Mode == NetworkProtocol.Campaign.Mode.Elite && isAvailable);
    }

    public void OnPressed()
    {
        if (!level.Available)
        {
            if (level.LevelRef.Mode == NetworkProtocol.Campaign.Mode.Elite)
                GlobalTextTooltip.Show(LC.T("unlock_when_finish_normal_mode"));
            else
                GlobalTextTooltip.Show(LC.T("level_not_open"));
            return;
        }

        // If Init stored no prefab, the press does nothing.
        if (startBattleWindowPrefab == null)
            return;

        var startBattleWindow = Scene.Instantiate(startBattleWindowPrefab);
        startBattleWindow.Init(level);
    }
}
