/*
 * Builds localized text about what a player's level unlocks (game modes, features and higher
 * challenge difficulties) and shows it in a modal's Text field. GetModeInfos puts the unlock
 * entries from the game settings into one list sorted by unlock level. GetNewInGameText writes one
 * line for each entry unlocked between an old and a new profile level. GetNextInGameText reports
 * the nearest entry still above the current level, and SetText puts a string on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Balance;
using UnityEngine;
using UnityEngine.UI;

public class NewInGameWindow : ControlModal
{
	/// <summary>
	/// One unlock entry: level is the player level that unlocks it, and difficultyLevel is set only
	/// for Difficulty entries, where it is the 1-based position of the challenge level.
	/// </summary>
	private class ModeInfo
	{
		public enum Type
		{
			Mode,
			Feature,
			Difficulty
		}

		public int level;

		public Type type;

		public string caption;

		public int difficultyLevel;

		public string GetNextLevelInfo()
		{
			switch (type)
			{
				case Type.Mode:
					return LC.T("squad_level_up_next_mode", this.caption);
				case Type.Difficulty:
					return LC.T("squad_level_up_next_difficulty", this.difficultyLevel, this.caption);
				case Type.Feature:
					return LC.T("squad_level_up_next_feature", this.caption);
			}
			// Reached only for a type outside the three cases, giving no text.
			return "";
		}

		public void WritToStringBuilder(StringBuilder sb)
		{
			switch (type)
			{
				case Type.Mode:
					sb.AppendLine(LC.T("newingame_mode_unlocked", this.caption));
					break;
				case Type.Difficulty:
					sb.AppendLine(LC.T("newingame_difficulty_unlocked", this.difficultyLevel, this.caption));
					break;
				case Type.Feature:
					sb.AppendLine(LC.T("newingame_feature_unlocked", this.caption));
					break;
			}
		}
	}

	[SerializeField]
	protected Text text;

	public void SetText(string text)
	{
		this.text.text = text;
	}

	public static string GetNewInGameText(NetworkProtocol.PlayerProfile oldProfile, NetworkProtocol.PlayerProfile newProfile)
	{
		int prevLevel = oldProfile.Level;
		int newLevel = newProfile.Level;


		// The lower bound is prevLevel + 1, so an entry unlocked at the old level itself is not
		// matched again; going from level 4 to 6 passes bounds 5 and 6 to MathfExt.IsBetween.
		System.Func<int, bool> predicate = (int unlockLevel) => {
			return MathfExt.IsBetween(unlockLevel, prevLevel + 1, newLevel);
		};

		StringBuilder stringBuilder = new StringBuilder();
		var infos = GetModeInfos();
		foreach (var info in infos)
		{
			if (predicate(info.level))
			{
				info.WritToStringBuilder(stringBuilder);
			}
		}
		string text = stringBuilder.ToString();
		// AppendLine leaves a line break after the last entry, and trimming removes it; the result
		// is empty when no entry matched.
		text = text.TrimEnd(Environment.NewLine.ToCharArray());
		return text;
	}

	public static string GetNextInGameText(NetworkProtocol.PlayerProfile profile)
	{
		int level = profile.Level;
		// Because GetModeInfos sorts by level, the first match is the nearest unlock above the
		// current level; null means nothing is left to unlock.
		var nextInfo = GetModeInfos().Find((ModeInfo x) =>
		{
			return x.level > level;
		});
		if (nextInfo != null)
		{
			return LC.T("squad_level_up_next_level", nextInfo.level, nextInfo.GetNextLevelInfo());
		}
		return LC.T("squad_level_up_no_features");
	}

	private static List<ModeInfo> GetModeInfos()
	{
		List<ModeInfo> modeInfos = new List<ModeInfo>();
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.bardelUnlockLevel,
			type = ModeInfo.Type.Mode,
			caption = LC.T("line_name_arena")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.churchUnlockLevel,
			type = ModeInfo.Type.Mode,
			caption = LC.T("line_name_church")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.priestessUnlockLevel,
			type = ModeInfo.Type.Feature,
			caption = LC.T("line_name_priestess")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.eggesUnlockLevel,
			type = ModeInfo.Type.Mode,
			caption = LC.T("line_name_eggs")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.travelUnlockLevel,
			type = ModeInfo.Type.Mode,
			caption = LC.T("line_name_crusade")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.treeOfLifeUnlockLevel,
			type = ModeInfo.Type.Mode,
			caption = LC.T("line_name_tree")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.midasUnlockLevel,
			type = ModeInfo.Type.Feature,
			caption = LC.T("midas_add_coins")
		});
		modeInfos.Add(new ModeInfo
		{
			level = B.gameSettings.map.stages[0].GetUnlockLevel(NetworkProtocol.Campaign.Mode.Elite),
			type = ModeInfo.Type.Mode,
			caption = LC.T("special_raid_button")
		});
		// Only the first challenge of each type adds difficulty entries; a later challenge with a
		// repeated type is skipped whole.
		HashSet<Challenge.Type> seenTypes = new HashSet<Challenge.Type>();
		foreach (Challenge challenge in B.gameSettings.challenges)
		{
			if (!seenTypes.Contains(challenge.type))
			{
				seenTypes.Add(challenge.type);
				// Types without a case below keep this empty caption.
				string caption = string.Empty;
				switch (challenge.type)
				{
					case Challenge.Type.Church:
						caption = LC.T("line_name_church");
						break;
					case Challenge.Type.EggsOfFate:
						caption = LC.T("line_name_eggs");
						break;
					case Challenge.Type.TreeOfLife:
						caption = LC.T("line_name_tree");
						break;
				}
				int difficulty = 0;
				foreach (Challenge.ChalangeEntry level in challenge.levels)
				{
					difficulty++;
					// Entries count from 1 and the first is skipped, so a challenge with three
					// levels adds difficulties 2 and 3, each at its own unlockAtLevel.
					if (difficulty != 1)
					{
						modeInfos.Add(new ModeInfo
						{
							level = level.unlockAtLevel,
							type = ModeInfo.Type.Difficulty,
							caption = caption,
							difficultyLevel = difficulty
						});
					}
				}
			}
		}
		// Ascending by unlock level, which GetNextInGameText relies on; List.Sort is not stable,
		// so entries sharing a level may come out in any order.
		modeInfos.Sort((ModeInfo x, ModeInfo y) => {
			return x.level - y.level;
		});
		return modeInfos;
	}
}
