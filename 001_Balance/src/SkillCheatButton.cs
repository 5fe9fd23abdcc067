/*
 * Cheat on a child of a skill button that fires the parent SkillButton's click after rapid
 * repeated taps, but only while a BattleField is in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCheatButton : CheatComponent
{
    SkillButton skillButton;
    float time = 0;
    int taps = 0;

    // Use this for initialization
    void Start()
    {
        skillButton = GetComponentInParent<SkillButton>();

        if (skillButton != null)
        {
            Button button = this.GetComponent<Button>();

            button.onClick.AddListener(() =>
                {
                    // A click within 0.3 seconds of the last one raises taps, and a slower click
                    // leaves taps unchanged. Starting from a reset, three quick clicks reach 2:
                    // the first sets time and the next two count.
                    if (Time.realtimeSinceStartup - time < 0.3f)
                    {
                        taps++;
                    }

                    time = Time.realtimeSinceStartup;
                    
                    if(taps >= 2)
                    {
                        taps = 0;
                        time = 0;

                        BattleField bf = FindObjectOfType<BattleField>();
                        if(bf != null)
                        {
                            skillButton.button.onClick.Invoke();
                        }
                    }
                    
                });
        }
    }
}
