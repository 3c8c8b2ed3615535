// Stand-in for Sage.Configuration.DataRegistryBuilder of the maker's Sage.Configuration library:
// turns registry-style paths and value names into data registry ones. Names lose their spaces,
// paths take '/' between parts and lose a leading part naming the key value set. Converting twice
// gives the same result as converting once.
using System.Collections.Generic;

namespace Sage.Configuration
{
    public static class DataRegistryBuilder
    {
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
