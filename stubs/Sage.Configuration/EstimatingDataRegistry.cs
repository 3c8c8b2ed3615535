// Stand-in for Sage.Configuration.EstimatingDataRegistry of the maker's Sage.Configuration
// library: each application's settings in its own file, <ApplicationData>\Sage\Estimating\Settings\<key>.xml
// (under a given profile: <profile folder>\AppData\Roaming\...). Instances of one file are shared.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Sage.Configuration
{
    public static class EstimatingDataRegistry
    {
        private static readonly Dictionary<string, KeyedValuesFile> m_files =
            new Dictionary<string, KeyedValuesFile>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The data path of an application's general settings.</summary>
        public const string SettingsDataPath = "Settings";

        public const string OptionsDataPath = "Options";

        public const string DebugDataPath = "Debug";

        public static string GetKeyValueSetName(EstimatingDataRegistryKey key)
        {
            return key.ToString();
        }

        public static string GetNameFromDataRegistryKey(EstimatingDataRegistryKey key)
        {
            return key.ToString();
        }

        public static DataScope GetDataScope(EstimatingDataRegistryKey key)
        {
            return DataScope.User;
        }

        public static string GetSettingsFullPath(EstimatingDataRegistryKey key, UserProfile? profile)
        {
            string appData = profile.HasValue
                ? Path.Combine(profile.Value.FullPathToProfileFolder, "AppData", "Roaming")
                : Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(appData, "Sage", "Estimating", "Settings", GetKeyValueSetName(key) + ".xml");
        }

        /// <summary>True when the settings file is missing or reads as XML.</summary>
        public static bool Test(EstimatingDataRegistryKey key, UserProfile? profile)
        {
            string fullPath = GetSettingsFullPath(key, profile);
            try
            {
                if (File.Exists(fullPath))
                {
                    new XmlDocument().Load(fullPath);
                }
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>Deletes the settings file, so every setting goes back to its default.</summary>
        public static void Reset(EstimatingDataRegistryKey key, UserProfile? profile)
        {
            string fullPath = GetSettingsFullPath(key, profile);
            lock (m_files)
            {
                m_files.Remove(fullPath);
                File.Delete(fullPath);
            }
        }

        /// <summary>The folder holding the settings files (of the given profile).</summary>
        public static string GetLocation(EstimatingDataRegistryKey key, UserProfile? profile = null)
        {
            return Path.GetDirectoryName(GetSettingsFullPath(key, profile));
        }

        public static IKeyedValues GetKeyedValues(EstimatingDataRegistryKey key, UserProfile? profile)
        {
            return GetFile(GetSettingsFullPath(key, profile));
        }

        internal static KeyedValuesFile GetFile(string fullPath)
        {
            lock (m_files)
            {
                KeyedValuesFile file;
                if (!m_files.TryGetValue(fullPath, out file))
                {
                    file = new KeyedValuesFile(fullPath);
                    m_files.Add(fullPath, file);
                }
                return file;
            }
        }
    }
}
