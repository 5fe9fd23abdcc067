/*
 * Fills one skill row of a stat breakdown through a SkillIconControl, then writes the skill
 * caption and the formatted added value.
 */
using Balance;
using NetworkProtocol.Cards;
using UnityEngine;
using UnityEngine.UI;

public class StatInfoSkillIcon : MonoBehaviour {

    [SerializeField] protected SkillIconControl skillIcon;
    [SerializeField] protected Text skillName;
    [SerializeField] protected Text addedValue;

    public void Init(SkillInstance skillInstance, string addedValue, string enhancedValue)
    {
        skillIcon.Init(skillInstance);
        this.skillName.text = skillInstance.skill.caption;
        this.addedValue.text = addedValue;
    }
}
