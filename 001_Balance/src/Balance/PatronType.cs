/*
 * Five patrons; Count equals five and bounds random patron rolls.
 */
namespace Balance
{
	public enum PatronType
	{
		Wolf,
		Bear,
		Owl,
		Eagle,
		Bull,
		Count,
		Undefined
	}
}
