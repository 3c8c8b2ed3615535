// Stand-in for Sage.Configuration.DataRegistryBuilder of the maker's Sage.Configuration library:
// turns registry-style paths and value names into data registry ones. Names lose their spaces,
// paths take '/' between parts and lose a leading part naming the key value set. Converting twice
// gives the same result as converting once. An instance copies registry keys (with their subkeys)
// into a settings file: Build writes each value under its converted path into <location>\<value set>.xml.
using System.Collections.Generic;
using Microsoft.Win32;

namespace Sage.Configuration
{
    public class DataRegistryBuilder
    {
        public delegate void RegistryConvertedHandler(object sender, RegistryConvertedEventArgs e);

        /// <summary>Raised for each value written.</summary>
        public event RegistryConvertedHandler RegistryConverted;

        private readonly List<string[]> m_criteria = new List<string[]>();

        public void Clear()
        {
            m_criteria.Clear();
        }

        public void AddSearchCriteria(RegistryHive hive, string subKey, string keyValueSetName)
        {
            m_criteria.Add(new[] { hive.ToString(), subKey, keyValueSetName });
        }

        /// <summary>Copies the values of the keys searched for (a missing key has none).</summary>
        public bool Build(DataScope scope, string location)
        {
            foreach (string[] criteria in m_criteria)
            {
                RegistryHive hive = (RegistryHive)System.Enum.Parse(typeof(RegistryHive), criteria[0]);
                using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
                using (RegistryKey key = root.OpenSubKey(criteria[1]))
                {
                    if (key == null)
                        continue;
                    KeyedValuesFile file = EstimatingDataRegistry.GetFile(System.IO.Path.Combine(location, criteria[2] + ".xml"));
                    copyKey(key, criteria[2], string.Empty, file);
                }
            }
            return true;
        }

        private void copyKey(RegistryKey key, string keyValueSetName, string relativePath, KeyedValuesFile file)
        {
            foreach (string valueName in key.GetValueNames())
            {
                string dataPath = relativePath.Length == 0 ? EstimatingDataRegistry.SettingsDataPath : relativePath;
                string keyName = valueName;
                ConvertDataPathAndKey(keyValueSetName, ref dataPath, ref keyName);
                string value = System.Convert.ToString(key.GetValue(valueName));
                file.SetValue(dataPath, keyName, value);
                if (RegistryConverted != null)
                    RegistryConverted(this, new RegistryConvertedEventArgs(dataPath, keyName, value));
            }
            foreach (string subKeyName in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                    copyKey(subKey, keyValueSetName, relativePath.Length == 0 ? subKeyName : relativePath + "\\" + subKeyName, file);
            }
        }

        public static void ConvertKeyName(ref string keyName)
        {
            if (keyName != null)
            {
                keyName = keyName.Replace(" ", string.Empty);
            }
        }

        public static void ConvertDataPath(string keyValueSetName, ref string dataPath)
        {
            List<string> parts = new List<string>();
            foreach (string part in (dataPath ?? string.Empty).Split('\\', '/'))
            {
                string name = part;
                ConvertKeyName(ref name);
                if (name.Length > 0)
                {
                    parts.Add(name);
                }
            }
            string setName = keyValueSetName;
            ConvertKeyName(ref setName);
            if (parts.Count > 0 && string.Equals(parts[0], setName, System.StringComparison.OrdinalIgnoreCase))
            {
                parts.RemoveAt(0);
            }
            dataPath = string.Join("/", parts.ToArray());
        }

        public static void ConvertDataPathAndKey(string keyValueSetName, ref string dataPath, ref string keyName)
        {
            ConvertDataPath(keyValueSetName, ref dataPath);
            ConvertKeyName(ref keyName);
        }
    }
}
