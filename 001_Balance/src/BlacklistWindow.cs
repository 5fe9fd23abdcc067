/*
 * Builds one plate per blocked chat player when the window starts, cloning the template plate into
 * the template's own parent. Each plate's remove action unblocks that player, destroys the plate
 * at once and refreshes the filtered private messages.
 */
using Balance;
using NetworkProtocol;
using UnityEngine;
using UnityEngine.UI;


public class BlacklistWindow : ControlModal
{
    [SerializeField]
    protected BlockedPlayerPlate blockedPlatePrefab;


    protected void Start()
    {
        foreach (var blockPlayer in R.profile.Chat.BlockList)
        {
            var plate = Instantiate(blockedPlatePrefab);
            var platePlayer = blockPlayer;
            plate.transform.SetParent(blockedPlatePrefab.transform.parent, false);
            plate.Init(platePlayer, () =>
            {
                    R.services.progressService.UnblockChatPlayer(platePlayer);
                    DestroyImmediate(plate.gameObject);
                    R.chat.UpdateFilteredPrivateMessages();
            });
            plate.SetActive(true);
        }
    }
}
