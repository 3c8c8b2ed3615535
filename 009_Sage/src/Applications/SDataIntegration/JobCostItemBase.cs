/*
 * Holds named string properties for an XML element and writes the element out with its attributes,
 * its properties, raw child XML and nested holders. Each subclass supplies a metadata list that
 * sets the output order, the required properties, the length limits and the validation.
 * LineItemBase fills a shared static list of six user, cost code and cost type properties on first
 * construction, and several of its accessors read the same two user fields. CategoryRecord copies
 * that list, adds its own fields and sets the two user fields and their descriptions when it is
 * built.
 */
using System;
using System.Collections;

using STOJobCost;

namespace Sage.Applications.SDataIntegration
{
	public abstract class PropertyHolder
	{
		/// <summary>
		/// Tag name written by XML. LineItemBase passes an empty string here.
		/// </summary>
		private string					m_strElementName;
		/// <summary>
		/// Raw markup placed after the properties. It is not escaped.
		/// </summary>
		private string					m_strChildXML;
		/// <summary>
		/// Property name/value pairs written as single-quoted attributes on the opening tag, in the
		/// order they were added.
		/// </summary>
		private ArrayList				m_alElementAttributes = new ArrayList();
		/// <summary>
		/// Property name to string value. A value is present only if one of the SetProperty
		/// overloads stored it.
		/// </summary>
		private Hashtable				m_htProperties = new Hashtable();
		/// <summary>
		/// Nested holders whose XML is appended after ChildXML, in the order they were added.
		/// </summary>
		private ArrayList				m_alChildren = new ArrayList();
	
		// PMABs need to declare a PropertyMetadataArrayList.
		public abstract PropertyMetadataArrayList GetPropertyMetadataArrayList();

		public PropertyHolder(string strElementName)
		{
			m_strElementName = strElementName;
		}

		public string ElementName
		{
			get
			{
				return m_strElementName;
			}

			set
			{
				m_strElementName = value;
			}
		}

		public string ChildXML
		{
			set
			{
				m_strChildXML = value;
			}

			get
			{
				return m_strChildXML;
			}
		}

		public void AddElementAttribute(string strName, string strValue)
		{
			m_alElementAttributes.Add(new Property(strName, strValue));
		}

		/// <summary>
		/// With bTruncate, the property must exist in the metadata, or a JobCostException is
		/// thrown. The value is cut to the maximum length: a maximum of 5 turns "ABCDEFG" into
		/// "ABCDE". Validation then runs on the shortened value. Without bTruncate, a value over
		/// the limit goes to ValidatePropertyValue unchanged.
		/// </summary>
		public void SetProperty(string strName, string strValue, bool bTruncate)
		{
			PropertyMetadataArrayList pmalPropertyMetadata = GetPropertyMetadataArrayList();

			if (bTruncate)
			{
				PropertyMetadata pmPropertyMetadata = pmalPropertyMetadata.GetPropertyMetadata(strName);

				if (pmPropertyMetadata == null)
				{
					throw new JobCostException(string.Format("Could not get information on non-existent property '{0}' on '{1}' element", strName, m_strElementName));
				}

				int nMaximumLength = pmPropertyMetadata.m_nMaximumLength;

				if (strValue.Length > nMaximumLength)
				{
					strValue = strValue.Substring(0, nMaximumLength);
				}
			}

			// Validate the property.

			pmalPropertyMetadata.ValidatePropertyValue(strName, strValue, m_strElementName);

			// Assigning through the indexer replaces any earlier value for the same name instead
			// of adding a duplicate.
			m_htProperties[strName] = strValue;
		}

		public void SetProperty(string strName, string strValue)
		{
			SetProperty(strName, strValue, false);
		}

		/// <summary>
		/// Only "" is skipped; any other value, including null, goes through SetProperty.
		/// </summary>
		public void SetPropertyIfNotEmpty(string strName, string strValue)
		{
			if (strValue != "")
			{
				SetProperty(strName, strValue);
			}
		}

		public void SetProperty(string strName, double dValue)
		{
			PropertyMetadataArrayList pmalPropertyMetadata = GetPropertyMetadataArrayList();

			PropertyMetadata pmPropertyMetadata = pmalPropertyMetadata.GetPropertyMetadata(strName);

			// Builds a format string from the fractional-digit limit. A limit of 2 gives "{0:F2}",
			// so 3.14159 is stored as "3.14".
			string strFormatter = string.Format("{{0:F{0}}}", pmPropertyMetadata.m_nMaximumFractionalDigits);

			// Invariant culture keeps '.' as the decimal separator whatever the machine's locale.
			string strValue = string.Format(System.Globalization.CultureInfo.InvariantCulture, strFormatter, dValue);
			m_htProperties[strName] = strValue;
		}

		/// <summary>
		/// Unset properties read back as "", so callers cannot tell an unset property from one set
		/// to "".
		/// </summary>
		public string GetProperty(string strName)
		{
			string strValue = (string) m_htProperties[strName];

			if (strValue == null)
			{
				return "";
			}

			return strValue;
		}

		/// <summary>
		/// Returns values in the same order as the names passed; unset names give "".
		/// </summary>
		public string[] GetProperties(params string[] saNames)
		{
			string[] saValues = new string[saNames.Length];

			int nIndex = 0;

			foreach (string strName in saNames)
			{
				saValues[nIndex++] = GetProperty(strName);
			}

			return saValues;
		}

		public void AddChild(PropertyHolder child)
		{
			m_alChildren.Add(child);			
		}

		/// <summary>
		/// Returns the stored value escaped for XML text content.
		/// </summary>
		public string GetPropertyXML(string strPropertyName)
		{
			// The spec doesn't really mention escaping the data.  It's better to be safe than sorry.
			string strValue = JobCostUtilities.EscapeXML((string)m_htProperties[strPropertyName]);
			return strValue;
		}

		public string XML
		{
			get
			{
				// Builds the opening tag. For example, name "Item" with attribute id=1 gives
				// "<Item id='1'>\n".
				string strModelName = string.Format("<{0}", m_strElementName);

				foreach(Property pElementAttribute in m_alElementAttributes)
				{
					string strAttributeXML = string.Format(" {0}='{1}'", pElementAttribute.Name, JobCostUtilities.EscapeXML(pElementAttribute.Value));
					strModelName += strAttributeXML;
				}

				strModelName += ">\n";

				PropertyMetadataArrayList pmalPropertyMetadata = GetPropertyMetadataArrayList();
				// Properties are written in metadata order, not the order they were set, and only
				// those that were set. A required property that was never set makes the whole call
				// throw.
				foreach (PropertyMetadata pmProperty in pmalPropertyMetadata)
				{
					if (m_htProperties.Contains(pmProperty.m_strName))
					{
						string strPropertyXML;

						// An empty child element name gives <Name>value</Name>; otherwise the
						// value is wrapped once more as <Name><Child>value</Child></Name>.
						if (pmProperty.m_strChildElementName == "")
						{
							// Properties don't have to have a child element.

							strPropertyXML = string.Format("<{0}>{1}</{0}>\n", pmProperty.m_strName, GetPropertyXML(pmProperty.m_strName));
						}
						else
						{
							strPropertyXML = string.Format("<{0}><{1}>{2}</{1}></{0}>\n", pmProperty.m_strName, pmProperty.m_strChildElementName, GetPropertyXML(pmProperty.m_strName));
						}

						strModelName += strPropertyXML;
					}
					else
					{
						if (pmProperty.m_bRequired)
						{
							string strError = string.Format("'{0}' element missing required '{1}' property", m_strElementName, pmProperty.m_strName);
							
							throw new JobCostException(strError);
						}
					}
				}

				// If ChildXML was never set it is null, and string concatenation treats null as
				// empty, so nothing is added.
				strModelName += m_strChildXML;

				// Each child builds its own XML recursively, so any child missing a required
				// property also makes this call throw.
				foreach (PropertyHolder child in m_alChildren)
				{
					strModelName += child.XML;
				}

				string strEndModelName = string.Format("</{0}>\n", m_strElementName);
				strModelName += strEndModelName;

				return strModelName;
			}
		}
	}

	internal class LineItemBase : PropertyHolder
	{
		/// <summary>
		/// One list shared by every LineItemBase instance. A subclass that overrides
		/// GetPropertyMetadataArrayList uses its own list instead.
		/// </summary>
		private static PropertyMetadataArrayList m_pmalPropertyMetadata = new PropertyMetadataArrayList();

		public const string m_strUserField1PropertyName = "UserField1";
		public const string m_strUserField1DescriptionPropertyName = "UserField1Desc";
		public const string m_strUserField2PropertyName = "UserField2";
		public const string m_strUserField2DescriptionPropertyName = "UserField2Desc";
		public const string m_strCostCodePropertyName = "CostCode";
		public const string m_strCostTypePropertyName = "CostType";

		public LineItemBase() : base("")
		{
			// The list is filled only by the first construction; later instances find it non-empty
			// and reuse it.
			if (m_pmalPropertyMetadata.Count == 0)
			{
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUserField1PropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUserField1DescriptionPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUserField2PropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUserField2DescriptionPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strCostCodePropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strCostTypePropertyName));
			}
		}

		public override PropertyMetadataArrayList GetPropertyMetadataArrayList()
		{
			return m_pmalPropertyMetadata;
		}

		public string CostCode
		{
			get
			{
				return GetProperty(m_strCostCodePropertyName);
			}
		}

		public string CostType
		{
			get
			{
				return GetProperty(m_strCostTypePropertyName);
			}
		}

		/// <summary>
		/// SOVLineItem, BudgetPhase and ChangeOrderNumber all read UserField1, and JobID and
		/// ChangeOrderPhase read UserField2. Which meaning applies depends on the kind of record,
		/// and all of them share the same stored value.
		/// </summary>
		public static string SOVLineItemPropertyName
		{
			get
			{
				return m_strUserField1PropertyName;
			}
		}
	
		public string SOVLineItem
		{
			get
			{
				return GetProperty(SOVLineItemPropertyName);
			}
		}

		public static string SOVLineItemDescriptionPropertyName
		{
			get
			{
				return m_strUserField1DescriptionPropertyName;
			}
		}

		public string SOVLineItemDescription
		{
			get
			{
				return GetProperty(SOVLineItemDescriptionPropertyName);
			}
		}

		public static string JobIDPropertyName
		{
			get
			{
				return m_strUserField2PropertyName;
			}
		}

		public string JobID
		{
			get
			{
				return GetProperty(JobIDPropertyName);
			}
		}

		public static string JobIDDescriptionPropertyName
		{
			get
			{
				return m_strUserField2DescriptionPropertyName;
			}
		}

		public string JobIDDescription
		{
			get
			{
				return GetProperty(JobIDDescriptionPropertyName);
			}
		}

		public static string BudgetPhasePropertyName
		{
			get
			{
				return m_strUserField1PropertyName;
			}
		}

		public string BudgetPhase
		{
			get
			{
				return GetProperty(BudgetPhasePropertyName);
			}
		}

		public static string BudgetPhaseDescriptionPropertyName
		{
			get
			{
				return m_strUserField1DescriptionPropertyName;
			}
		}

		public string BudgetPhaseDescription
		{
			get
			{
				return GetProperty(BudgetPhaseDescriptionPropertyName);
			}
		}

		public static string ChangeOrderNumberPropertyName
		{
			get
			{
				return m_strUserField1PropertyName;
			}
		}

		public string ChangeOrderNumber
		{
			get
			{
				return GetProperty(ChangeOrderNumberPropertyName);
			}
		}

		public static string ChangeOrderDescriptionPropertyName
		{
			get
			{
				return m_strUserField1DescriptionPropertyName;
			}
		}

		public string ChangeOrderDescription
		{
			get
			{
				return GetProperty(ChangeOrderDescriptionPropertyName);
			}
		}

		public static string ChangeOrderPhasePropertyName
		{
			get
			{
				return m_strUserField2PropertyName;
			}
		}

		public string ChangeOrderPhase
		{
			get
			{
				return GetProperty(ChangeOrderPhasePropertyName);
			}
		}

		public static string ChangeOrderPhaseDescriptionPropertyName
		{
			get
			{
				return m_strUserField2DescriptionPropertyName;
			}
		}

		public string ChangeOrderPhaseDescription
		{
			get
			{
				return GetProperty(ChangeOrderPhaseDescriptionPropertyName);
			}
		}
	}

	internal class CategoryRecord : LineItemBase
	{
		private static PropertyMetadataArrayList m_pmalPropertyMetadata = new PropertyMetadataArrayList();

		public const string m_strPhaseDescriptionPropertyName = "PhaseDescription";
		public const string m_strFileGenerationDatePropertyName = "FileGenerationDate";
		public const string m_strItemQuantityPropertyName = "ItemQuantity";
		public const string m_strUnitDescriptionPropertyName = "UnitDescription";
		public const string m_strAmountPropertyName = "Amount";
		public const string m_strAdditionalAmountPropertyName = "AdditionalAmount";
		public const string m_strHoursPropertyName = "Hours";

		/// <summary>
		/// base() runs first, so LineItemBase's list is filled before it is copied here.
		/// </summary>
		public CategoryRecord(string strUserField1, string strUserField1Description, string strUserField2, string strUserField2Description) : base()
		{
			if (m_pmalPropertyMetadata.Count == 0)
			{
				// The base call skips this class's override and returns LineItemBase's shared
				// list, so the inherited six entries come first in output order.
				foreach (PropertyMetadata pmProperty in base.GetPropertyMetadataArrayList())
				{
					m_pmalPropertyMetadata.Add(pmProperty);
				}

				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strPhaseDescriptionPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strFileGenerationDatePropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strItemQuantityPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strUnitDescriptionPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strAmountPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strAdditionalAmountPropertyName));
				m_pmalPropertyMetadata.Add(new PropertyMetadata(m_strHoursPropertyName));
			}

			// SetProperty dispatches to this class's override, so the list above must already be
			// filled before these calls or validation would find no metadata.
			SetProperty(m_strUserField1PropertyName, strUserField1);
			SetProperty(m_strUserField1DescriptionPropertyName, strUserField1Description);
			SetProperty(m_strUserField2PropertyName, strUserField2);
			SetProperty(m_strUserField2DescriptionPropertyName, strUserField2Description);
		}

		public override PropertyMetadataArrayList GetPropertyMetadataArrayList()
		{
			return m_pmalPropertyMetadata;
		}

		/// <summary>
		/// Copies the six inherited values into a new LineItem; any that were never set are passed
		/// as "".
		/// </summary>
		public LineItem CreateLineItem()
		{
			LineItem liLineItem = new LineItem(GetProperty(m_strUserField1PropertyName), GetProperty(m_strUserField1DescriptionPropertyName),
				GetProperty(m_strUserField2PropertyName), GetProperty(m_strUserField2DescriptionPropertyName),
				GetProperty(m_strCostCodePropertyName), GetProperty(m_strCostTypePropertyName));

			return liLineItem;
		}

		public string Category
		{
			get
			{
				// Category is the cost type with leading and trailing whitespace removed.
				return GetProperty(m_strCostTypePropertyName).Trim();
			}
		}

		public string PhaseDescription
		{
			get
			{
				return GetProperty(m_strPhaseDescriptionPropertyName);
			}
		}

		public string FileGenerationDate
		{
			get
			{
				return GetProperty(m_strFileGenerationDatePropertyName);
			}
		}

		public string ItemQuantity
		{
			get
			{
				return GetProperty(m_strItemQuantityPropertyName);
			}
		}

		public string UnitDescription
		{
			get
			{
				return GetProperty(m_strUnitDescriptionPropertyName);
			}
		}

		/// <summary>
		/// An unset Amount, or one stored as "", reads as "0.0". AdditionalAmount and Hours below
		/// follow the same rule.
		/// </summary>
		public string Amount
		{
			get
			{
				string strAmount = GetProperty(m_strAmountPropertyName);

				if (strAmount == "")
				{
					strAmount = "0.0";
				}

				return strAmount;
			}
		}

		public string AdditionalAmount
		{
			get
			{
				string strAmount = GetProperty(m_strAdditionalAmountPropertyName);

				if (strAmount == "")
				{
					strAmount = "0.0";
				}

				return strAmount;
			}
		}

		public string Hours
		{
			get
			{
				string strHours = GetProperty(m_strHoursPropertyName);

				if (strHours == "")
				{
					strHours = "0.0";
				}

				return strHours;
			}
		}
	}
}
