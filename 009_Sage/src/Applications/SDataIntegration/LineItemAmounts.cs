namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// The amounts of one category on a line item, summed over the category records merged into it.
	/// </summary>
	internal class LineItemAmounts
	{
		public double Amount { get; set; }
	}
}
