// Stand-in for the estimating application's COM server: base of its data objects, each over one
// element of an estimate file (attributes in the invariant culture, enums by member name).
using System;
using System.Globalization;
using System.Xml;

namespace Interop.PEDataObj
{
    internal abstract class PEXmlObject
    {
        private XmlElement m_element;

        protected PEXmlObject(XmlElement element)
        {
            m_element = element;
        }

        internal XmlElement Element
        {
            get { return m_element; }
            set { m_element = value; }
        }

        protected string Get(string name)
        {
            return m_element.GetAttribute(name);
        }

        protected void Set(string name, string value)
        {
            m_element.SetAttribute(name, value ?? "");
        }

        protected double GetDouble(string name)
        {
            string text = Get(name);
            return text.Length == 0 ? 0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        protected T GetEnum<T>(string name) where T : struct
        {
            string text = Get(name);
            return text.Length == 0 ? default(T) : (T)Enum.Parse(typeof(T), text, true);
        }

        /// <summary>The first child element of that name, added when there is none.</summary>
        protected XmlElement Child(string name)
        {
            XmlElement child = m_element[name];
            if (child == null)
            {
                child = m_element.OwnerDocument.CreateElement(name);
                m_element.AppendChild(child);
            }
            return child;
        }
    }
}
