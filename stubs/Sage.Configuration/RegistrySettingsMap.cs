// Stand-in for Sage.Configuration.RegistrySettingsMap of the maker's Sage.Configuration library: which
// registry keys (MapItem, FullRegistryKeyName) feed which settings (Map, SettingId = EstimatingDataRegistryKey,
// Hive = RegistryHive), read from XML: <RegistrySettingsMap><Map SettingId="" Hive=""><MapItem FullRegistryKeyName=""/></Map></RegistrySettingsMap>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Sage.Configuration
{
    public class RegistrySettingsMap
    {
        private readonly List<MapRow> m_map = new List<MapRow>();

        public List<MapRow> Map { get { return m_map; } }

        public void ReadXml(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement map in doc.DocumentElement.SelectNodes("Map"))
            {
                MapRow row = new MapRow();
                row.SettingId = (int)Enum.Parse(typeof(EstimatingDataRegistryKey), map.GetAttribute("SettingId"));
                row.Hive = (int)Enum.Parse(typeof(Microsoft.Win32.RegistryHive), map.GetAttribute("Hive"));
                foreach (XmlElement item in map.SelectNodes("MapItem"))
                    row.Items.Add(new MapItemRow { FullRegistryKeyName = item.GetAttribute("FullRegistryKeyName") });
                m_map.Add(row);
            }
        }

        public class MapRow
        {
            internal readonly List<MapItemRow> Items = new List<MapItemRow>();
            public int SettingId { get; set; }
            public int Hive { get; set; }
            public MapItemRow[] GetMapItemRows() { return Items.ToArray(); }
        }

        public class MapItemRow
        {
            public string FullRegistryKeyName { get; set; }
        }
    }
}
