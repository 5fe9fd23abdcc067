/*
 * Opens a text-edit prompt prefilled with the current player name and capped at the team-name
 * length limit. Confirming sends a copy of the player info with the new name to the progress
 * service.
 */
using System;
using NetworkProtocol;


public class EditNameWindow : WindowEditText
{
    public void Init(Action<string> onNameChanged = null, Action onCanceled = null)
    {
        var msgBox = new MessageBox.YesNo();
        onTextConfirm += onNameChanged;
        msgBox.cancelAction = onCanceled;
        // A null name becomes an empty string, so the edit field starts blank.
        var defValue = R.profile.PlayerInfo.Name == null ? string.Empty : R.profile.PlayerInfo.Name;
        base.Init(msgBox, defValue, true);
        SetTextLimit(B.gameSettings.maxTeamNameLength);
        onTextConfirm += name =>
        {
            var copy = R.profile.PlayerInfo.Copy();
            copy.Name = name;
            R.services.progressService.UpdatePlayerInfo(copy);
            if(onNameChanged != null)
                onNameChanged(name);
        };
    }
}
