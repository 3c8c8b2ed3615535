// Stand-in for Sage.Configuration.RegistryHelper of the maker's Sage.Configuration library:
// reads and writes one registry key of a hive through Microsoft.Win32 (Mono keeps its own registry).
using System;
using Microsoft.Win32;

namespace Sage.Configuration
{
    public class RegistryHelper : IDisposable
    {
        private readonly RegistryKey m_hive;
        private string m_subKey;

        public RegistryHelper(RegistryHive hive)
            : this(hive, string.Empty)
        {
        }

        public RegistryHelper(RegistryHive hive, string subKey)
        {
            m_hive = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            m_subKey = subKey ?? string.Empty;
        }

        /// <summary>Whether the key exists in the hive.</summary>
        public bool Exists(string subKey)
        {
            using (RegistryKey key = m_hive.OpenSubKey(subKey ?? string.Empty))
            {
                return key != null;
            }
        }

        /// <summary>Makes the key the current one, creating it when asked.</summary>
        public void SetSubKey(string subKey, bool create)
        {
            m_subKey = subKey ?? string.Empty;
            if (create)
            {
                m_hive.CreateSubKey(m_subKey).Close();
            }
        }

        /// <summary>The current key's value as text; "" when the key or the value is missing.</summary>
        public string GetKeyValue(string valueName)
        {
            using (RegistryKey key = m_hive.OpenSubKey(m_subKey))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? string.Empty : value.ToString();
            }
        }

        /// <summary>Writes a text value into the current key, creating the key when missing.</summary>
        public void SetKeyValue(string valueName, string value)
        {
            using (RegistryKey key = m_hive.CreateSubKey(m_subKey))
            {
                key.SetValue(valueName, value ?? string.Empty);
            }
        }

        /// <summary>Writes a number (REG_DWORD) into the current key, creating the key when missing.</summary>
        public void SetKeyValue(string valueName, int value)
        {
            using (RegistryKey key = m_hive.CreateSubKey(m_subKey))
            {
                key.SetValue(valueName, value, RegistryValueKind.DWord);
            }
        }

        public bool ContainsValueName(string valueName)
        {
            using (RegistryKey key = m_hive.OpenSubKey(m_subKey))
            {
                return key != null && Array.Exists(key.GetValueNames(),
                    name => string.Equals(name, valueName, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Deletes the current key with all keys under it.</summary>
        public void DeleteKeyTree()
        {
            m_hive.DeleteSubKeyTree(m_subKey, false);
        }

        public void Dispose()
        {
            m_hive.Close();
        }
    }
}
