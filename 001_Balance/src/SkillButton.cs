/*
 * Mirrors a battle skill on its button each frame. The button is interactable and highlighted when
 * the skill can activate and hasn't been tried. The mana bar shows collected over required mana,
 * clamped to 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButton : MonoBehaviour
{
	[SerializeField]
	protected Image activatedIcon;
	public Image deathIcon;
	public Button button;
	public Image icon;
	public Slider hp;
	public Slider mana;
	public CardId cardId;
	public SkillId skillId;
	public BattleSkill skill;


	void Update()
	{
		if (skill != null)
		{
			Active = skill.isCanActivate && !skill.triedActivate;
			// E.g. 30 collected of 60 required gives 0.5. Overflow stays at 1.
			mana.value = (float)MathfExt.Clamp(skill.collectedMana / B.cardSettings.requiredMana, 0d, 1d);
		}
			
	}

	public void Death()
	{
		hp.gameObject.SetActive(false);
		mana.gameObject.SetActive(false);
		deathIcon.gameObject.SetActive(true);
		Active = false;
	}

	/// <summary>
	/// Write-only. It toggles interactability and the activated icon together.
	/// </summary>
	public bool Active
	{
		set
		{
			button.interactable = value;
			activatedIcon.gameObject.SetActive(value);
		}
	}
}
