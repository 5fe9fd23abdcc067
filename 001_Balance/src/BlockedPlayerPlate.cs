/*
 * Shows one blocked player's avatar, level and name, and attaches an optional remove callback to
 * the plate's button.
 */
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;


public class BlockedPlayerPlate : MonoBehaviour
{
    [SerializeField]
    protected Image avatar;

    [SerializeField]
    protected Text level;

    [SerializeField]
    protected Text playerName;

    [SerializeField]
    protected CustomButton removeButton;


    public void Init(PublicPlayerInfo info, UnityEngine.Events.UnityAction onRemove)
    {
        avatar.sprite = B.resources.GetPlayerIcon(info.Info.AvatarId);
        level.text = info.Level.ToString();
        playerName.text = info.Info.Name;

        // A null callback leaves the button without a listener; each Init call adds another
        // listener rather than replacing earlier ones.
        if(onRemove != null)
            removeButton.onClick.AddListener(onRemove);
    }
}
