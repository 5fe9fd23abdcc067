/*
 * An enhancement item whose saturation value sets both its saturation price and its description.
 */
namespace Balance
{
	public class EnhanceItem : Item
	{
		public int saturation;

		public override string Description
		{
			get
			{
				return LC.T("enchance_item_description", saturation);
			}
		}

		public override int saturationPrice { get { return saturation; } }
	}
}
