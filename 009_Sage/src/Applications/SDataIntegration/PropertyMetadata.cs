namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// The rules one property of a PropertyHolder is checked against. Zero maxima mean no limit.
	/// </summary>
	public class PropertyMetadata
	{
		public enum PropertyType
		{
			PT_UNDEFINED,
			PT_STRING,
			PT_DATE,
			PT_NUMERIC
		}

		public string		m_strName;
		public int			m_nMinimumLength = 0;
		public int			m_nMaximumLength = 0;
		public int			m_nMaximumFractionalDigits = 2;
		public double		m_dMinimumValue = 0.0;
		public double		m_dMaximumValue = 0.0;
		public PropertyType	m_eType = PropertyType.PT_UNDEFINED;
		public string		m_strChildElementName = "";
		public bool			m_bRequired = false;

		/// <summary>
		/// A string property of any length, not required, without a child element.
		/// </summary>
		public PropertyMetadata(string strName)
		{
			m_strName = strName;
			m_eType = PropertyType.PT_STRING;
		}
	}
}
