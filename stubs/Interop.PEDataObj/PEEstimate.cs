// Stand-in for the estimating application's COM server: one open estimate file.
using System.Collections.Generic;
using System.Xml;

namespace Interop.PEDataObj
{
    internal class PEEstimate : IPEEstimate
    {
        private readonly XmlDocument m_document;
        private readonly string m_path;

        public PEEstimate(XmlDocument document, string path)
        {
            m_document = document;
            m_path = path;
        }

        internal XmlElement Root
        {
            get { return m_document.DocumentElement; }
        }

        internal void Save()
        {
            m_document.Save(m_path);
        }

        /// <summary>The estimate's records of one kind, in file order.</summary>
        internal List<XmlElement> Records(string name)
        {
            var records = new List<XmlElement>();
            foreach (XmlNode node in Root.ChildNodes)
            {
                if (node is XmlElement && node.Name == name)
                {
                    records.Add((XmlElement)node);
                }
            }
            return records;
        }

        /// <summary>Stores a record (a copy of it) in place of another, or adds it when that is null, and saves.</summary>
        internal XmlElement Store(XmlElement record, XmlElement replaced)
        {
            var copy = (XmlElement)record.Clone();
            if (replaced == null)
            {
                Root.PrependChild(copy);
            }
            else
            {
                Root.ReplaceChild(copy, replaced);
            }
            Save();
            return copy;
        }

        public IPEEstInformation EstInformation
        {
            get
            {
                XmlElement information = Root["Information"];
                return new PEEstInformation(this, information == null ? m_document.CreateElement("Information") : (XmlElement)information.Clone());
            }
        }

        public IPEKeyedSet EstItems
        {
            get { return new PEKeyedSet(this, "Item"); }
        }

        public IPEKeyedSet EstAddonKeyedSet
        {
            get { return new PEKeyedSet(this, "Addon"); }
        }

        public IPEArray WBSDefinitions
        {
            get
            {
                var definitions = new List<object>();
                XmlElement information = Root["Information"];
                if (information != null)
                {
                    foreach (XmlElement level in information.GetElementsByTagName("WBSLevel"))
                    {
                        definitions.Add(new PEWBSDefinition(this, level, definitions.Count + 1));
                    }
                }
                return new PEArray(definitions);
            }
        }

        public IPEArray Locations
        {
            get { return DistinctValues("Location"); }
        }

        /// <summary>The distinct non-empty values of an item attribute, in file order.</summary>
        internal IPEArray DistinctValues(string attribute)
        {
            var values = new List<object>();
            foreach (XmlElement item in Records("Item"))
            {
                string value = item.GetAttribute(attribute);
                if (value.Length > 0 && !values.Contains(value))
                {
                    values.Add(value);
                }
            }
            return new PEArray(values);
        }
    }
}
