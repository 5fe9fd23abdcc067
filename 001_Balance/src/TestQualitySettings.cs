/*
 * Debug controls for Unity quality settings. The current level name refreshes every frame, and the
 * buttons step the level, limit texture size or reload the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestQualitySettings : MonoBehaviour
{
	public Text level;

	private void Update()
	{
		level.text = QualitySettings.names[QualitySettings.GetQualityLevel()];
	}

	public void UpQuality()
	{
		QualitySettings.IncreaseLevel();
	}

	public void DownQuality()
	{
		QualitySettings.DecreaseLevel();
	}

	public void SetTextureSize(int max)
	{
		// A limit of 0 keeps full-size textures, and each step up halves their resolution.
		QualitySettings.masterTextureLimit = max;
	}

	public void Reload()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
