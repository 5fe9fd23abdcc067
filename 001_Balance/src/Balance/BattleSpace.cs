/*
 * Enumerations for how a skill picks targets: which units by side or by lowest or highest HP or
 * power, which field line, and which range band.
 */
namespace Balance
{
	public enum SkillTarget
	{
		Self,
		OneEnemy,
		AllEnemy,
		OneAlly,
		AllAlly,
		MinHpAlly,
		MinHpEnemy,
		MaxHpAlly,
		MaxHpEnemy,
		MinPowerEnemy,
		MinPowerAlly,
		MaxPowerEnemy,
		MaxPowerAlly,
		MinPersentHpAlly
	}

	public enum SkillTargetArea
	{
		Any,
		FirstLine,
		LastLine,
		LastLineIfHasOthers
	}

	public enum SkillTargetRange
	{
		All,
		Melee,
		MeleeMiddle,
		Middle,
		MiddleLong,
		Long
	}

}
