/*
 * Popup that holds the text field where a skill's detailed description is written.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillInform: ControlWithBackButtonHandler {
    [SerializeField] public Text skillDescription;
}
