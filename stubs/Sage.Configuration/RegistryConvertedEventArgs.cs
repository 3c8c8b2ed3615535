// Stand-in for Sage.Configuration.RegistryConvertedEventArgs of the maker's Sage.Configuration library:
// one registry value written into the data registry.
using System;

namespace Sage.Configuration
{
    public class RegistryConvertedEventArgs : EventArgs
    {
        public RegistryConvertedEventArgs(string dataPath, string keyName, object value)
        {
            DataPath = dataPath;
            KeyName = keyName;
            Value = value;
        }

        public string DataPath { get; private set; }
        public string KeyName { get; private set; }
        public object Value { get; private set; }
    }
}
