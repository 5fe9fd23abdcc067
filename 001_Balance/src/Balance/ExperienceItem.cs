/*
 * An item that grants experience, shown in its description; it cannot be crafted.
 */
namespace Balance
{
	public class ExperienceItem : Item
	{
		public int exp;

		public override string Description
		{
			get
			{
				return LC.T("experience_item_description", exp);
			}
		}

		public override bool CanBeCrafted { get { return false; } }
	}
}
