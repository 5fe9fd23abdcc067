/*
 * Creates one toggle plate per player icon when the window starts, and saves the picked icon's
 * index as the player's avatar.
 */
using UnityEngine;

/// <summary>
/// Окно выбора аватара.
/// </summary>
public class SelectAvatarWindow : ControlModal
{
    [SerializeField]
    protected AvatarIconToggle avatarIconSource;

    [SerializeField]
    protected AvatarIconToggle unlockedAvatarIconSource;

    /// <summary>
    /// The plate currently shown as selected; null when the current avatar has no plate.
    /// </summary>
    AvatarIconToggle selectedAvatar;

    protected void Start()
    {
        int profileIconId = R.profile.PlayerInfo.AvatarId;
        int profileLevel = R.profile.Level;

        int i = 0;
        // An icon's position in the list is its avatar id. i advances for every icon, including
        // skipped ones, so the ids stay aligned.
        foreach (var icon in B.resources.playerIcons)
        {
            AvatarIconToggle avatarPlate = null;
            // Icons before playerBasicIconFirsts always use the basic template. Later icons appear
            // only if they are unlocked at the player's level or already in use; otherwise they
            // are left out.
            if (i < B.resources.playerBasicIconFirsts)
            {
                avatarPlate = (AvatarIconToggle)Instantiate(avatarIconSource);
                avatarPlate.transform.SetParent(avatarIconSource.transform.parent, false);
            }
            else if (B.gameSettings.teamUpgradeSettings.IsAvatarUnlocked(i, profileLevel) || i == profileIconId)
            {
                avatarPlate = (AvatarIconToggle)Instantiate(unlockedAvatarIconSource);
                avatarPlate.transform.SetParent(unlockedAvatarIconSource.transform.parent, false);
            }

            if (avatarPlate)
            {
                avatarPlate.icon.sprite = icon;
                avatarPlate.gameObject.SetActive(true);

                if (i == profileIconId)
                {
                    selectedAvatar = avatarPlate;
                    avatarPlate.Toggle();
                }

                int currentId = i;
                avatarPlate.button.onClick.AddListener(() =>
                {
                    // Clicking the selected plate does nothing. Otherwise the old plate is turned
                    // off if it is still selected, the new one is turned on, and a copy of the
                    // player info with the new id is sent.
                    if (selectedAvatar != avatarPlate)
                    {
                        if (selectedAvatar != null && selectedAvatar.IsSelected())
                            selectedAvatar.Toggle();

                        selectedAvatar = avatarPlate;
                        avatarPlate.Toggle();

                        var copy = R.profile.PlayerInfo.Copy();
                        copy.AvatarId = currentId;
                        R.services.progressService.UpdatePlayerInfo(copy);
                    }
                });
            }
            i++;
        }
    }
}
