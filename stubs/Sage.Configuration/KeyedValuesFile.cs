// Part of the Sage.Configuration stand-in: the IKeyedValues behind EstimatingDataRegistry, kept in
// an XML file (<Settings><Key Name Value><Key .../></Key></Settings>) that is written on each change.
// Names match without regard to case, as registry names do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Sage.Configuration
{
    internal class KeyedValuesFile : IKeyedValues
    {
        private class KeySet : IKeyValueSet
        {
            public string Key { get; set; }
        }

        private readonly string m_fullPath;
        private readonly XmlDocument m_document = new XmlDocument();

        public KeyedValuesFile(string fullPath)
        {
            m_fullPath = fullPath;
            if (File.Exists(fullPath))
            {
                m_document.Load(fullPath);
            }
            else
            {
                m_document.AppendChild(m_document.CreateElement("Settings"));
            }
        }

        public bool Contains(string dataPath, string keyName)
        {
            lock (this)
            {
                return Find(dataPath, keyName, false) != null;
            }
        }

        public void CreateKey(string dataPath, string keyName)
        {
            lock (this)
            {
                Find(dataPath, keyName, true);
                Save();
            }
        }

        public string GetValue(string dataPath, string keyName)
        {
            lock (this)
            {
                XmlElement key = Find(dataPath, keyName, false);
                return key == null ? string.Empty : key.GetAttribute("Value");
            }
        }

        public void SetValue(string dataPath, string keyName, string value)
        {
            lock (this)
            {
                Find(dataPath, keyName, true).SetAttribute("Value", value ?? string.Empty);
                Save();
            }
        }

        public void RemoveKey(string dataPath, string keyName)
        {
            lock (this)
            {
                XmlElement key = Find(dataPath, keyName, false);
                if (key != null)
                {
                    key.ParentNode.RemoveChild(key);
                    Save();
                }
            }
        }

        public IKeyValueSet[] GetAllKeyValueSets(string dataPath)
        {
            lock (this)
            {
                XmlElement parent = Find(dataPath, null, false);
                if (parent == null)
                {
                    return null;
                }
                List<IKeyValueSet> sets = new List<IKeyValueSet>();
                foreach (XmlNode child in parent.ChildNodes)
                {
                    if (child is XmlElement)
                    {
                        sets.Add(new KeySet { Key = ((XmlElement)child).GetAttribute("Name") });
                    }
                }
                return sets.ToArray();
            }
        }

        public string[] GetKeyNames(string dataPath)
        {
            IKeyValueSet[] sets = GetAllKeyValueSets(dataPath);
            return sets == null ? null : Array.ConvertAll(sets, set => set.Key);
        }

        public string[] GetKeyValuesNames(string dataPath)
        {
            string path = dataPath ?? string.Empty;
            if (path.EndsWith("*"))
            {
                path = path.Substring(0, path.Length - 1);
            }
            return GetKeyNames(path) ?? new string[0];
        }

        /// <summary>The element of the key (or of the path when keyName is null), made when asked.</summary>
        private XmlElement Find(string dataPath, string keyName, bool create)
        {
            List<string> names = new List<string>((dataPath ?? string.Empty).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
            if (keyName != null)
            {
                names.Add(keyName);
            }
            XmlElement current = m_document.DocumentElement;
            foreach (string name in names)
            {
                XmlElement next = null;
                foreach (XmlNode child in current.ChildNodes)
                {
                    if (child is XmlElement && string.Equals(((XmlElement)child).GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase))
                    {
                        next = (XmlElement)child;
                        break;
                    }
                }
                if (next == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    next = m_document.CreateElement("Key");
                    next.SetAttribute("Name", name);
                    current.AppendChild(next);
                }
                current = next;
            }
            return current;
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_fullPath));
            m_document.Save(m_fullPath);
        }
    }
}
