using System.Collections.Generic;

namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// Category records merged by their user fields, with the amounts of each category.
	/// </summary>
	internal class LineItem : LineItemBase
	{
		private Dictionary<string, LineItemAmounts> m_dictCategoryAmounts = new Dictionary<string, LineItemAmounts>();

		public LineItem(string strUserField1, string strUserField1Description, string strUserField2, string strUserField2Description,
			string strCostCode, string strCostType) : base()
		{
			SetProperty(m_strUserField1PropertyName, strUserField1);
			SetProperty(m_strUserField1DescriptionPropertyName, strUserField1Description);
			SetProperty(m_strUserField2PropertyName, strUserField2);
			SetProperty(m_strUserField2DescriptionPropertyName, strUserField2Description);
			SetProperty(m_strCostCodePropertyName, strCostCode);
			SetProperty(m_strCostTypePropertyName, strCostType);
		}

		/// <summary>
		/// The amounts keyed by category.
		/// </summary>
		public Dictionary<string, LineItemAmounts> CategoryAmounts
		{
			get
			{
				return m_dictCategoryAmounts;
			}
		}

		/// <summary>
		/// The category's amounts, created empty on first use.
		/// </summary>
		public LineItemAmounts GetLineItemAmountsForCategory(string strCategory)
		{
			LineItemAmounts lia;

			if (!m_dictCategoryAmounts.TryGetValue(strCategory, out lia))
			{
				lia = new LineItemAmounts();
				m_dictCategoryAmounts[strCategory] = lia;
			}

			return lia;
		}
	}
}
