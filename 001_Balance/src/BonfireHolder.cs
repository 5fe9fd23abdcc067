/*
 * Shows one campaign stage node in one of three visual states and opens the battle-start window
 * for its level when pressed. Init must run first: it stores the level and window prefab that
 * OnPressed uses, turns on the matching state object and sets whether the button can be clicked.
 * BonfireHolder has no members.
 */
using UnityEngine;
using UnityEngine.UI;
using Balance;
using NetworkProtocol.Campaign;
using DG.Tweening;
using NetworkProtocol;

public class Bonfire : MonoBehaviour
{
    [SerializeField]
    private GameObject notAvailable; 

    [SerializeField]
    private GameObject available; 

    [SerializeField]
    private GameObject completed; 

    [SerializeField]
    private Button button;

    StartBattleWindow startBattleWindowPrefab;
    StageLevel level;

    /// <summary>
    /// Exactly one of the three state objects ends up active. The button is clickable only for
    /// available stages, or for completed ones while CheatManager is enabled.
    /// </summary>
    public void Init(StageLevel level, StartBattleWindow startBattleWindowPrefab, State state)
    {
        this.level = level;
        this.startBattleWindowPrefab = startBattleWindowPrefab;

        this.notAvailable.SetActive(state == State.notAvailable);
        this.available.SetActive(state == State.available);
        this.completed.SetActive(state == State.completed);

        button.interactable = state == State.available || (CheatManager.Enabled && state == State.completed);
    }
    public enum State
    {
        notAvailable,
        available,
        completed
    }


    public void OnPressed()
    {
        // Before Init, or with no prefab given, a press does nothing.
        if (startBattleWindowPrefab == null)
        {
            return;
        }

        var window = Scene.Instantiate(startBattleWindowPrefab);
        window.Init(level);
    }
}

public class BonfireHolder : MonoBehaviour
{
}
