namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// A name and value pair, such as an element attribute.
	/// </summary>
	public class Property
	{
		public Property(string strName, string strValue)
		{
			Name = strName;
			Value = strValue;
		}

		public string Name { get; set; }
		public string Value { get; set; }
	}
}
