/*
 * Fills one skill row of a stat breakdown by setting the skill's sprite and caption directly and
 * writing the formatted added value. An empty enhancement string hides its label, which is the
 * case for every row StatInfoControl creates.
 */
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class StatInfoSkillIcon : MonoBehaviour
{
	[SerializeField] protected Image icon;
	[SerializeField] protected Text name;
	[SerializeField] protected Text addedValue;
	[SerializeField] protected Text enhancedValue;

	public void Init(SkillInstance skillInstance, string addedValue, string enhancedValue)
	{
		icon.sprite = skillInstance.skill.icon;
		name.text = skillInstance.skill.caption;
		this.addedValue.text = addedValue;
		
		if (string.IsNullOrEmpty(enhancedValue))
		{
			this.enhancedValue.gameObject.SetActive(false);
		}
		else
		{
			this.enhancedValue.text = enhancedValue;
		}
	}
}
