/*
 * Scroller cell that shows one player: name, level, avatar, place, and score or deck power, plus
 * an optional rank-change marker. Assigning rival (arena data) or entry (leaderboard data) fills
 * the whole plate and passes through playerInfo. The tendency and starsMode properties are
 * write-only switches applied afterwards.
 */
using System;
using EnhancedUI.EnhancedScroller;
using NetworkProtocol;
using NetworkProtocol.Rivals;
using NetworkProtocol.Leaderboards;
using UnityEngine;
using UnityEngine.UI;

public class RivalPlateControl : EnhancedScrollerCellView {
	[SerializeField]
	private Text name;
	[SerializeField]
	private GameObject powerObj;
	[SerializeField]
	private Text power;
	[SerializeField]
	private GameObject starsObj;
	[SerializeField]
	private Text stars;
	[SerializeField]
	private Text level;
	[SerializeField]
	private Text place;
	[SerializeField]
	private GameObject tendencyObj;
	[SerializeField]
	private Text tendencyText;
	[SerializeField]
	private GameObject tendencyUp;
	[SerializeField]
	private GameObject tendencyDown;
	[SerializeField]
	private Text uuid;
	[SerializeField]
	private Image icon;
	[SerializeField]
	private GameObject[] placeIcons;

	[NonSerialized]
	private ArenaRival _rival;
	public ArenaRival rival {
		get { return _rival; }
		set {
			_rival = value;
			playerInfo = _rival.PlayerInfo;

			power.text = _rival.BattleDeck == null ? "0" : _rival.BattleDeck.Power.ToString ();
			// A rank of zero or below shows "--". Place icon i is active only when i equals the
			// rank, so rank 1 lights placeIcons[1], and ranks beyond the array show no icon.
			place.text = (_rival.Rank <= 0) ? "--" : _rival.Rank.ToString ();

			for (int i = 0; i < placeIcons.Length; ++i) {
				placeIcons[i].SetActive (i == _rival.Rank);
			}

			icon.sprite = B.resources.GetPlayerIcon (_rival.PlayerInfo.Info.AvatarId);
		}
	}

	[NonSerialized]
	private Entry _entry;
	public Entry entry {
		get { return _entry; }
		set {
			_entry = value;
			playerInfo = _entry.PlayerInfo;

			// The score fills the power text and, when the plate has a stars text, that text too;
			// starsMode decides which one is visible.
			power.text = _entry.Score.ToString ();

			if (stars) {
				stars.text = power.text;
			}
			place.text = (_entry.Rank <= 0) ? "--" : _entry.Rank.ToString ();

			for (int i = 0; i < placeIcons.Length; ++i) {
				placeIcons[i].SetActive (i == _entry.Rank);
			}

			icon.sprite = B.resources.GetPlayerIcon (_entry.PlayerInfo.Info.AvatarId);
		}
	}

	[NonSerialized]
	private PublicPlayerInfo _playerInfo;
	public PublicPlayerInfo playerInfo {
		get { return _playerInfo; }
		set {
			_playerInfo = value;
			name.text = _playerInfo.Info.Name;
			level.text = _playerInfo.Level.ToString ();
			icon.sprite = B.resources.GetPlayerIcon (_playerInfo.Info.AvatarId);

			// Optional fields such as uuid are checked with Unity's object test and skipped when
			// the prefab does not assign them.
			if (uuid) {
				uuid.text = _playerInfo.Uuid.TrimWithEllipse (6);
			}
		}
	}

	/// <summary>
	/// Zero hides the marker. Example: -3 shows "3" in red with the down arrow, and 4 shows "4" in
	/// green with the up arrow.
	/// </summary>
	public int tendency {
		set {
			if (tendencyObj) {
				tendencyObj.SetActive (value != 0);
			}

			if (tendencyText) {
				tendencyText.SetActive (value != 0);
				tendencyText.text = Mathf.Abs (value).ToString ();
				tendencyText.color = (value <= 0) ? Color.red : Color.green;
			}

			if (tendencyUp && tendencyDown) {
				tendencyUp.SetActive (value > 0);
				tendencyDown.SetActive (value < 0);
			}
		}
	}

	public bool starsMode {
		set {
			starsObj.SetActive (value);
			powerObj.SetActive (!value);
		}
	}
}
