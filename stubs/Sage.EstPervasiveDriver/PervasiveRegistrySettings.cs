// Stand-in for Sage.EstPervasiveDriver.PervasiveRegistrySettings of the maker's Pervasive driver:
// the Pervasive engine's settings in the registry, read and written through Microsoft.Win32.
using Microsoft.Win32;

namespace Sage.EstPervasiveDriver
{
    public static class PervasiveRegistrySettings
    {
        /// <summary>The engine's settings key under HKEY_LOCAL_MACHINE.</summary>
        public const string PervasiveSettingsRegKey = @"SOFTWARE\Pervasive Software\Microkernel Router\Settings";

        public const string EmbeddedSpacesValueName = "Embedded Spaces";

        /// <summary>The value as text; null when the key or value is missing.</summary>
        public static string GetPervasiveRegistryValue(RegistryHive hive, string subKey, string valueName)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = root.OpenSubKey(subKey))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? null : value.ToString();
            }
        }

        /// <summary>Writes a yes/no setting, as the engine keeps them.</summary>
        public static void SetPervasiveRegistryValue(RegistryHive hive, string subKey, string valueName, bool value)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                key.SetValue(valueName, value ? "yes" : "no");
            }
        }
    }
}
