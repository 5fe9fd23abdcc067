/*
 * Singleton whose presence switches cheats on: Enabled is true exactly when an instance exists. On
 * wake and on each level load, it shows a battle background button only when a BattleField is in
 * the scene. Each frame, it maps the number keys 0 to 3 to ActivateSkill and the plus and minus
 * keys to time scale.
 */
using UnityEngine;
using Balance;
using UnityEngine.UI;

public class CheatManager : SingletonComponent<CheatManager>
{
    public static bool Enabled
    {
        get
        {
            return CheatManager.Instance != null;
        }
    }

    public Button changeBattleBackButton;

    protected override void AwakeSingleton()
    {
        // Calls the level-load handler directly, so the scene already open at wake also gets its
        // cheats; ActivateSkill starts at a value that none of the number keys produce.
        OnLevelWasLoaded(0);
        ActivateSkill = (SkillId)(-1);
    }

    void OnLevelWasLoaded(int level)
    {
        SetBattleCheats();
    }

    void SetBattleCheats()
    {
        BattleField bf = FindObjectOfType<BattleField>();
        if (bf != null)
        {
            changeBattleBackButton.gameObject.SetActive(true);

            // Clearing listeners first stops repeated level loads from stacking click handlers.
            changeBattleBackButton.onClick.RemoveAllListeners();
            changeBattleBackButton.onClick.AddListener(() =>
                {
                    System.Random rnd = new System.Random();

                    // Next(19) gives types 0 to 18, and Next(2) mirrors the background half the
                    // time.
                    bf.SetBattleground(
                        new Background()
                        {
                            type = (BattleBackgroundType)rnd.Next(19),
                            mirrrored = rnd.Next(2) == 1
                        });
                });
        }
        else
        {
            changeBattleBackButton.gameObject.SetActive(false);
        }

    }

    public SkillId ActivateSkill { get; private set; }

    void Update()
    {
        // The else chain takes only the first of the number keys pressed in a frame.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            ActivateSkill = 0;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            ActivateSkill = 1;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            ActivateSkill = 2;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            ActivateSkill = 3;
        }

        if (Input.GetKeyDown(KeyCode.Plus))
        {
            Time.timeScale += 0.2f;
        }
        if (Input.GetKeyDown(KeyCode.Minus))
        {
            Time.timeScale -= 0.2f;
        }
    }
}
