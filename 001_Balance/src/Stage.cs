using NetworkProtocol.Campaign;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map of one campaign stage (the view of Balance.Stage): a marker per level in entry order;
/// the arrow stands at the last level open in the mode.
/// </summary>
public class Stage : MonoBehaviour
{
	[SerializeField] protected MapObjectView[] levels;
	[SerializeField] protected Slider starsSliderPrefab;
	[SerializeField] protected CardIcon cardIconPrefab;

	public void Init(Mode mode, int stageIndex, StartBattleWindow startBattleWindowPrefab, RectTransform arrow)
	{
		bool isPrevAvailable = true;
		for (int i = 0; i < B.gameSettings.map.stages[stageIndex].entries.Length; i++)
		{
			var level = R.profile.GetCampaignLevel(stageIndex, i, mode);
			levels[i].Init(level, startBattleWindowPrefab, starsSliderPrefab, cardIconPrefab, isPrevAvailable);
			if (level.Available)
				arrow.position = levels[i].transform.position;
			isPrevAvailable = level.Available;
		}
		for (int i = B.gameSettings.map.stages[stageIndex].entries.Length; i < levels.Length; i++)
			levels[i].gameObject.SetActive(false);
	}

	public void HighlightLevel(GameObject highlightPrefab, int levelIndex)
	{
		Instantiate(highlightPrefab, levels[levelIndex].transform);
	}
}
