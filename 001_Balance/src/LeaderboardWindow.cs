/*
 * Shows a scrollable leaderboard window with two kinds of table: arena rank tables fetched per
 * time period, and power tables fetched per leaderboard type. Fetched tables and the current
 * selections are kept in static fields, so they outlive a single window and are still there when
 * it is opened again. Show marks every cached table stale and creates the window only after the
 * first request succeeds. Each Refresh rebuilds the plate list from the cache, draws stale data at
 * once and asks the server again in the background. The window is also the scroller's delegate,
 * turning the plate list into cells with the player's own plate first.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardWindow : ControlModal, IEnhancedScrollerDelegate {
	[SerializeField]
	private Button dailyRating;
	[SerializeField]
	private Button realtimeRating;
	[SerializeField]
	private GameObject arenaPanel;
	[SerializeField]
	private GameObject powerPanel;
	[SerializeField]
	private Button totalPowerRating;
	[SerializeField]
	private Button totalStarsRating;
	[SerializeField]
	private Button arenaDeckRating;
	[SerializeField]
	private Button arenaRating;
	[SerializeField]
	private Button powerRating;
	[SerializeField]
	private RivalPlateControl playerPlate;
	[SerializeField]
	private RivalPlateControl rivalPlate;

	[SerializeField]
	protected EnhancedScroller scroller;
	[SerializeField]
	protected float playerPlateCellSize;
	[SerializeField]
	protected float rivalPlateCellSize;

	/// <summary>
	/// Static selection state: type picks the kind of table shown (Rank for arena, any other value
	/// for power), typePower picks which power table, and period picks the arena time period; all
	/// three keep their values after the window closes.
	/// </summary>
	static NetworkProtocol.Leaderboards.LeaderboardType type =
		NetworkProtocol.Leaderboards.LeaderboardType.Rank;
	static NetworkProtocol.Leaderboards.LeaderboardType typePower =
		NetworkProtocol.Leaderboards.LeaderboardType.TotalPower;
	static NetworkProtocol.Leaderboards.TimePeriod period =
		NetworkProtocol.Leaderboards.TimePeriod.RealTime;

	/// <summary>
	/// Cached tables, matched by period for arena tables and by type and period for power tables; a
	/// fresh response replaces the matching entry rather than adding a duplicate.
	/// </summary>
	[NonSerialized]
	static List<RivalsTable> leaderboards = new List<RivalsTable> ();
	[NonSerialized]
	static List<RivalsTableArena> arenaLeaderboards = new List<RivalsTableArena> ();

	/// <summary>
	/// Guards against overlapping requests; while set, any further request is dropped and its
	/// callback never runs. It is cleared when the request succeeds or fails.
	/// </summary>
	static bool requestInProgress;

	#region data
	private class RivalsTable {
		public NetworkProtocol.Leaderboards.LeaderboardType type;
		public NetworkProtocol.Leaderboards.TimePeriod period;
		public NetworkProtocol.Leaderboards.Leaderboard leaderboard;
		/// <summary>
		/// Set by InvalidateLeaderboards; the table is still drawn, but the next refresh that draws
		/// it also requests a fresh copy.
		/// </summary>
		public bool invalid;
	}

	private class RivalsTableArena {
		public NetworkProtocol.Leaderboards.TimePeriod period;
		public NetworkProtocol.Leaderboards.ArenaLeaderboard leaderboard;
		public bool invalid;
	}
	#endregion

	/// <summary>
	/// The window is created only inside the success callback, so a failed or dropped request
	/// leaves nothing on screen.
	/// </summary>
	public static void Show (LeaderboardWindow prefab) {
		InvalidateLeaderboards ();

		RequestLeaderboard (
			type,
			period,
			delegate {
				Scene.Instantiate (prefab);
			});
	}

	static void InvalidateLeaderboards () {
		foreach (RivalsTable leaderboard in leaderboards) {
			leaderboard.invalid = true;
		}

		foreach (RivalsTableArena arenaLeaderboard in arenaLeaderboards) {
			arenaLeaderboard.invalid = true;
		}
	}

	/// <summary>
	/// The Rank type goes to the arena endpoint and every other type to the general leaderboard
	/// endpoint; both ask for position 1 onward with rivalsInRequests as the count. Selection
	/// fields change only on success, so they never point at a table that was not stored.
	/// </summary>
	static void RequestLeaderboard (
		NetworkProtocol.Leaderboards.LeaderboardType t,
		NetworkProtocol.Leaderboards.TimePeriod p,
		Action action
	) {
		if (requestInProgress) {
			return;
		}
		requestInProgress = true;

		if (t == NetworkProtocol.Leaderboards.LeaderboardType.Rank) {
			var arenaCall = R.server.leaderboardsService.getArenaLeaderboard (
					R.session,
					1,
					B.gameSettings.arena.rivalsInRequests,
					t,
					p
				);
			arenaCall.OnException += OnRequestFailed;
			arenaCall.OnSuccess += delegate (NetworkProtocol.Server.GetArenaLeaderbordResponse response) {
					R.messageBox.AddAny (response.NewClientMessages);

					// Find returns null when nothing matches, and removing null does nothing, so
					// the first response for a period is simply added.
					arenaLeaderboards.Remove (
						arenaLeaderboards.Find (x => (x.period == p)));

					arenaLeaderboards.Add (new RivalsTableArena () {
						period = p,
						leaderboard = response.ArenaLeaderboard
					});

					// The flag is cleared before action runs, so a refresh started by action can
					// send its own request.
					requestInProgress = false;
					type = t;
					period = p;
					action ();
				};
		} else {
			// Power tables are always fetched for RealTime, whatever period was asked for, and the
			// period selection is left unchanged.
			p = NetworkProtocol.Leaderboards.TimePeriod.RealTime;
			var powerCall = R.server.leaderboardsService.getLeaderboard (
					R.session,
					1,
					B.gameSettings.arena.rivalsInRequests,
					t,
					p
				);
			powerCall.OnException += OnRequestFailed;
			powerCall.OnSuccess += delegate (NetworkProtocol.Server.GetLeaderboardResponse response) {
					leaderboards.Remove (
						leaderboards.Find (x => (x.period == p && x.type == t)));

					leaderboards.Add (new RivalsTable () {
						type = t,
						period = p,
						leaderboard = response.Leaderboard
					});

					requestInProgress = false;
					typePower = t;
					action ();
				};
		}
	}

	/// <summary>
	/// A failed request frees the next one; the error still goes on to the other handlers.
	/// </summary>
	static bool OnRequestFailed (Exception exception) {
		requestInProgress = false;
		return false;
	}

	abstract class RatingPlate {}

	class RatingPlayerPlate : RatingPlate {
		public NetworkProtocol.Rivals.ArenaRival rival;
		public int tendency;

		public NetworkProtocol.Leaderboards.Entry entry;
		public bool starsMode;
	}

	class RatingRivalPlate : RatingPlate {
		public NetworkProtocol.Rivals.ArenaRival rival;

		public NetworkProtocol.Leaderboards.Entry entry;
		public bool starsMode;
	}

	/// <summary>
	/// Rebuilt on each refresh: index 0 is the player's own plate and the rest are rivals in the
	/// server's order; the scroller reads it through the delegate methods.
	/// </summary>
	List<RatingPlate> ratingPlates;

	#region implemented abstract members of ModalWindow
	protected override void Awake () {
		base.Awake ();
		ratingPlates = new List<RatingPlate>();
	}

	void Start () {
		// The delegate must be set before the first Refresh, because ReloadData calls back into
		// GetNumberOfCells and GetCellView.
		scroller.Delegate = this;
		Refresh ();
	}
	#endregion

	void Refresh () {
		// Each button is disabled while its option is the current one, so the disabled button
		// marks the selection; arenaPanel shows only for Rank and powerPanel only for TotalPower.
		arenaRating.interactable = (type != NetworkProtocol.Leaderboards.LeaderboardType.Rank);
		powerRating.interactable = (type != NetworkProtocol.Leaderboards.LeaderboardType.TotalPower);

		arenaPanel.SetActive(!arenaRating.interactable);
		powerPanel.SetActive(!powerRating.interactable);

		dailyRating.interactable = (period != NetworkProtocol.Leaderboards.TimePeriod.Daily);
		realtimeRating.interactable = (period != NetworkProtocol.Leaderboards.TimePeriod.RealTime);

		totalPowerRating.interactable = (typePower != NetworkProtocol.Leaderboards.LeaderboardType.TotalPower);
		totalStarsRating.interactable = (typePower != NetworkProtocol.Leaderboards.LeaderboardType.TotalStars);
		arenaDeckRating.interactable = (typePower != NetworkProtocol.Leaderboards.LeaderboardType.ArenaDeckPower);

		if (type == NetworkProtocol.Leaderboards.LeaderboardType.Rank) {
			RefreshArena ();
		} else {
			RefreshPower ();
		}
	}

	void RefreshArena () {

		var arenaLeaderboard = arenaLeaderboards.Find (x => (x.period == period));

		// With no cached table nothing is drawn, and the window redraws after the request; the
		// `this` check skips the redraw if the window was destroyed in the meantime.
		if (arenaLeaderboard == null) {
				RequestLeaderboard (NetworkProtocol.Leaderboards.LeaderboardType.Rank, period, delegate {
					if (this) {
						Refresh ();
					}
				}
			);
		} else {
			ratingPlates.Clear ();

			var playerInfo = new NetworkProtocol.Rivals.ArenaRival () {
				PlayerInfo = new NetworkProtocol.PublicPlayerInfo() {
					Info = R.profile.PlayerInfo,
					Level = R.profile.Level
				},
				Rank = arenaLeaderboard.leaderboard.MyRank,
				BattleDeck = R.profile.Multiplayer.Arena.BattleDeck
			};

			// Tendency is passed only for the RealTime period; 0 hides the tendency marker on the
			// plate.
			ratingPlates.Add (new RatingPlayerPlate () {
				rival = playerInfo,
				tendency =  (period == NetworkProtocol.Leaderboards.TimePeriod.RealTime) ? arenaLeaderboard.leaderboard.Tendency : 0
			});

			foreach (var rival in arenaLeaderboard.leaderboard.Players) {
				ratingPlates.Add (new RatingRivalPlate () {
					rival = rival
				});
			}

			scroller.ReloadData (resetPosition: true);

			// A stale table is drawn at once and replaced when fresh data arrives.
			if (arenaLeaderboard.invalid) {
				RequestLeaderboard (type, period, delegate {
					if (this) {
						Refresh ();
					}
				});
			}
		}
	}

	void RefreshPower () {
		// The lookup matches type only; power tables are always stored with RealTime as their
		// period.
		var leaderboard = leaderboards.Find (x => (x.type == typePower));

		if (leaderboard == null) {
			RequestLeaderboard (typePower, period, delegate {
				if (this) {
					Refresh ();
				}
			});
		} else {
			ratingPlates.Clear ();

			var e = new NetworkProtocol.Leaderboards.Entry () {
				PlayerInfo = new NetworkProtocol.PublicPlayerInfo() {
					Info = R.profile.PlayerInfo,
					Level = R.profile.Level
				},
				Rank = leaderboard.leaderboard.MyRank,
				Score = leaderboard.leaderboard.MyScore
			};

			// Example: with TotalStars selected, tendency is 0 and every plate switches to stars
			// mode; with TotalPower, the server's tendency is shown and power mode is used.
			ratingPlates.Add (new RatingPlayerPlate () {
				entry = e,
				tendency = (typePower == NetworkProtocol.Leaderboards.LeaderboardType.TotalPower) ? leaderboard.leaderboard.Tendency : 0,
				starsMode = (typePower == NetworkProtocol.Leaderboards.LeaderboardType.TotalStars)
			});

			foreach (var l in leaderboard.leaderboard.Entries) {
				ratingPlates.Add (new RatingRivalPlate () {
					entry = l,
					starsMode = (typePower == NetworkProtocol.Leaderboards.LeaderboardType.TotalStars)
				});
			}

			scroller.ReloadData (resetPosition: true);

			if (leaderboard.invalid) {
				RequestLeaderboard (typePower, period, delegate {
					if (this) {
						Refresh ();
					}
				});
			}
		}
	}

	/// <summary>
	/// Called from UI controls with the enum's integer value; each handler stores the choice and
	/// redraws from the cache, fetching only when the cache lacks the table.
	/// </summary>
	public void OnChangePeriod (int value) {
		period = (NetworkProtocol.Leaderboards.TimePeriod) value;
		Refresh ();
	}

	public void OnChangeTypePower (int value) {
		typePower = (NetworkProtocol.Leaderboards.LeaderboardType) value;
		Refresh ();
	}

	public void OnChangeType (int value) {
		type = (NetworkProtocol.Leaderboards.LeaderboardType) value;
		Refresh ();
	}

	#region implemented abstract members of IEnhancedScrollerDelegate
	public int GetNumberOfCells (EnhancedScroller scroller) {
		return ratingPlates.Count;
	}

	/// <summary>
	/// The player plate and rival plates use different prefabs and heights; the size given here
	/// must match the prefab GetCellView picks for the same index.
	/// </summary>
	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex) {
		return (ratingPlates [dataIndex] is RatingPlayerPlate) ? playerPlateCellSize : rivalPlateCellSize;
	}

	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex) {
		if (ratingPlates [dataIndex] is RatingPlayerPlate) {
			RatingPlayerPlate playerPlate = (RatingPlayerPlate)ratingPlates [dataIndex];
			var cellView = scroller.GetCellView (this.playerPlate) as RivalPlateControl;

			// Arena plates carry a rival and power plates an entry; whichever is set decides which
			// setter fills the cell.
			if (playerPlate.rival != null) {
				cellView.rival = playerPlate.rival;
			} else {
				cellView.entry = playerPlate.entry;
			}

			// Tendency is set only on the player's cell.
			cellView.tendency = playerPlate.tendency;
			cellView.starsMode = playerPlate.starsMode;

			return cellView;
		} else {
			RatingRivalPlate rivalPlate = (RatingRivalPlate)ratingPlates [dataIndex];
			var cellView = scroller.GetCellView (this.rivalPlate) as RivalPlateControl;

			if (rivalPlate.rival != null) {
				cellView.rival = rivalPlate.rival;
			} else {
				cellView.entry = rivalPlate.entry;
			}

			cellView.starsMode = rivalPlate.starsMode;

			return cellView;
		}
	}
	#endregion
}
