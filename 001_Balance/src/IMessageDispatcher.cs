/// <summary>
/// Shared enums for iOS dialogs, store errors, gallery formats, Game Center boards and sends,
/// damage kinds, picker modes, app stores and hero body parts. Every member has an explicit value,
/// so int casts depend on these numbers.
/// </summary>
public enum IOSDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4
}

public enum IOSTransactionErrorCode
{
	SKErrorUnknown = 0,
	SKErrorClientInvalid = 1,
	SKErrorPaymentCancelled = 2,
	SKErrorPaymentInvalid = 3,
	SKErrorPaymentNotAllowed = 4,
	SKErrorStoreProductNotAvailable = 5
}

public enum IOSGallaeryLoadImageFormat
{
	PNG = 0,
	JPEG = 1
}

public enum GCBoardTimeSpan
{
	/// <summary>
	/// Declared in descending order, so the explicit numbers set each int, not position.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GCCollectionType
{
	GLOBAL = 1,
	FRIENDS = 0
}

public enum GameCenterDataSendType
{
	RELIABLE = 0,
	UNRELIABLE = 1
}

public enum DamageType
{
	Common = 0,
	Poison = 1,
	Skill = 2,
	Vampirism = 3,
	Holy = 4,
	Mirror = 5,
	AOE = 6,
	Bleed = 7,
	Cursed = 8,
	Burn = 9,
	Plague = 10
}

/// <summary>
/// Starts at 1, so default(IOSDateTimePickerMode) is 0, which no member names.
/// </summary>
public enum IOSDateTimePickerMode
{
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountDownTimer = 4
}

public enum AppStore
{
	Generic = 0,
	GooglePlay = 1
}

public enum BattleHeroBodyPart
{
	WholeHero = 0,
	Head = 1,
	Chest = 2,
	Leg = 3
}
