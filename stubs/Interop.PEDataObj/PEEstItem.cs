// Stand-in for the estimating application's COM server: an estimate item (an <Item> element).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstItem : PEXmlObject, IPEEstItem
    {
        private readonly PEWBSValueArrayClass m_wbsValues;

        public PEEstItem(XmlElement element) : base(element)
        {
            m_wbsValues = new PEWBSValueArrayClass(this);
        }

        public string PhaseCode { get { return Get("Phase"); } }
        public string Code { get { return Get("Code"); } }
        public string Description { get { return Get("Description"); } }
        public string VendorId { get { return Get("VendorId"); } }
        public string SubcontractorId { get { return Get("SubcontractorId"); } }
        public string Notes { get { return Get("Notes"); } }
        public double TakeoffQuantity { get { return GetDouble("TakeoffQuantity"); } }
        public string TakeoffUnit { get { return Get("TakeoffUnit"); } }

        public string Location
        {
            get { return Get("Location"); }
            set { Set("Location", value); }
        }

        public PEWBSValueArray WBSValues
        {
            get { return m_wbsValues; }
        }

        /// <summary>The five categories; a category the item lacks is added empty.</summary>
        public IPEArray Categories
        {
            get
            {
                var categories = new List<object>();
                for (var type = eCATEGORY_TYPE.CATEGORY_LABOR; type <= eCATEGORY_TYPE.CATEGORY_OTHER; type++)
                {
                    XmlElement category = null;
                    foreach (XmlElement child in Element.GetElementsByTagName("Category"))
                    {
                        if (string.Equals(child.GetAttribute("Type"), type.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            category = child;
                            break;
                        }
                    }
                    if (category == null)
                    {
                        category = Element.OwnerDocument.CreateElement("Category");
                        category.SetAttribute("Type", type.ToString());
                        Element.AppendChild(category);
                    }
                    categories.Add(new PEEstCategory(category));
                }
                return new PEArray(categories);
            }
        }

        internal string GetWBSValue(int level)
        {
            return Get("WBS" + level.ToString(CultureInfo.InvariantCulture));
        }

        internal void SetWBSValue(int level, string value)
        {
            Set("WBS" + level.ToString(CultureInfo.InvariantCulture), value);
        }
    }
}
