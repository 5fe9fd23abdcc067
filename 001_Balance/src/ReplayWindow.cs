/*
 * Builds the replay list when the window wakes: each arena battle log message gets a clone of the
 * template row, newest first, and the template is then hidden. The largest message Id is saved as
 * last seen if it is newer than the stored one; for example, Ids 5, 9 and 7 with 8 stored send 9.
 */
using System;
using System.Linq;
using UnityEngine;

public class ReplayWindow : ControlModal {
	[SerializeField]
	private ReplayPlateControl replayControl;

	#region implemented abstract members of ModalWindow
	protected override void Awake () {
		base.Awake ();

		var replays = ((NetworkProtocol.Server.IGetClientMessage)R.messageBox).GetAll<NetworkProtocol.Server.ArenaBattleLogClientMessage> ();

		if (replays.Count > 1) {
			// Sorted by descending timestamp, so the newest battle comes first.
			replays.Sort ((x, y) => ((int)(y.Timestamp - x.Timestamp)));
		}

		foreach (var r in replays) {
			var rName = Instantiate (replayControl);
			rName.SetParent (replayControl.transform.parent);
			rName.Init (r);
		}

		replayControl.SetActive (false);

		if (replays.Count > 0) {
			long messageId = replays.FindMax (x => x.Id).Id;

			if (R.profile.Multiplayer.Arena.LastSeenReplayMessageId < messageId) {
				R.services.progressService.SetLastSeenReplayMessageId (messageId);
			}
		}
	}
	#endregion
}
