// Stand-in for Sage.Configuration.RegistryInfo of the maker's Sage.Configuration library: a registry key and value name.
using Microsoft.Win32;

namespace Sage.Configuration
{
    public class RegistryInfo
    {
        public RegistryInfo(RegistryHive hive, string subKey, string valueName)
        {
            Hive = hive;
            SubKey = subKey;
            ValueName = valueName;
        }

        public RegistryHive Hive { get; private set; }

        public string SubKey { get; private set; }

        public string ValueName { get; private set; }
    }
}
