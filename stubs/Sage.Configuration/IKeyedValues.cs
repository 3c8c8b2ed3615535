// Stand-in for Sage.Configuration.IKeyedValues of the maker's Sage.Configuration library: a tree
// of keys, each with a value and child keys, addressed by a data path ("a/b") and a key name.
namespace Sage.Configuration
{
    public interface IKeyedValues
    {
        bool Contains(string dataPath, string keyName);

        void CreateKey(string dataPath, string keyName);

        /// <summary>The key's value; "" when it has none.</summary>
        string GetValue(string dataPath, string keyName);

        void SetValue(string dataPath, string keyName, string value);

        /// <summary>Removes the key with all keys under it.</summary>
        void RemoveKey(string dataPath, string keyName);

        /// <summary>The keys right under the data path; null when the path does not exist.</summary>
        IKeyValueSet[] GetAllKeyValueSets(string dataPath);

        /// <summary>The names of the keys right under the data path; null when the path does not exist.</summary>
        string[] GetKeyNames(string dataPath);

        /// <summary>As GetKeyNames for a path ending in "/*"; an empty array when the path does not exist.</summary>
        string[] GetKeyValuesNames(string dataPath);
    }
}
