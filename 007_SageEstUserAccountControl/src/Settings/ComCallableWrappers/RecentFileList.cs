using System;
using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers {
    /// <summary>
    /// Represents a 16 item recent file list. 
    /// </summary>
    public class RecentFileList : IRecentFileList {
        private const string m_mruDataPath = "Recent File List";
        private const int m_standardMaxSize = 16;
        
        private System.Collections.Generic.List<string> m_mruList = new System.Collections.Generic.List<string>();
        private string m_dataPath;
        private string keyValueSetName;
        private IKeyedValues m_keyedValues;

        /// <summary>
        /// Constructor takes key value set that the recent file list values are stored in.
        /// </summary>
        /// <param name="keyValueSetName">Name of the keyvalue set that the recent file values are stored in.</param>
        /// <param name="keyedValues">IkeyedValues interface pointer that defines the actual persistence object to read and write values into.</param>
        public RecentFileList(string keyValueSetName, IKeyedValues keyedValues)
            : this(keyValueSetName, keyedValues, null) {
        }

        /// <summary>
        /// Constructor takes key value set that the recent file list values are stored in.
        /// </summary>
        /// <param name="keyValueSetName">Name of the keyvalue set that the recent file values are stored in.</param>
        /// <param name="keyedValues">IkeyedValues interface pointer that defines the actual persistence object to read and write values into.</param>
        /// <param name="baseDataPath">Data path to use as the base path.</param>
        public RecentFileList(string keyValueSetName, IKeyedValues keyedValues, string baseDataPath) {
            this.keyValueSetName = keyValueSetName;
            m_keyedValues = keyedValues;
            if (string.IsNullOrEmpty(baseDataPath) == false) {
                // The base path sits between the key value set name and the list folder, giving
                // "set\base\Recent File List"; without it the path is "set\Recent File List".
                m_dataPath = string.Format("{0}\\{1}\\{2}", keyValueSetName, baseDataPath, m_mruDataPath);
            } else {
                m_dataPath = string.Format("{0}\\{1}", keyValueSetName, m_mruDataPath);
            }
            // Conversion runs after the path is built so that the final stored location, not the
            // pieces, is mapped.
            DataRegistryBuilder.ConvertDataPath(keyValueSetName, ref m_dataPath);
        }

        public void Clear() {
            // Only the keys File1 through File16 are removed; keys beyond the standard size are
            // left in storage.
            for (int i = 1; i <= m_standardMaxSize; i++) {
                string keyName = string.Format("File{0}", i);
                DataRegistryBuilder.ConvertKeyName(ref keyName);
                if (m_keyedValues.Contains(m_dataPath, keyName)) {
                    m_keyedValues.RemoveKey(m_dataPath, keyName);
                }
            }
            m_mruList.Clear();
        }

        public int GetSize() {
            return m_mruList.Count;
        }

        public void Remove(Int32 index) {
            // A negative index is not checked here and reaches RemoveAt.
            if (index < m_mruList.Count) {
                m_mruList.RemoveAt(index);
            }
        }

        public void Add(string path) {
            // Re-adding an existing path moves it to the front instead of duplicating it, so the
            // most recent entry is always at index 0.
            if (m_mruList.Contains(path)) {
                m_mruList.Remove(path);
            }
            // Nothing trims the list to 16 here; WriteList writes every entry it holds.
            m_mruList.Insert(0, path);
        }

        public void ReadList() {
            // Missing keys are skipped without leaving a gap, so File1 and File3 load as entries 0
            // and 1. Entries are appended to whatever the list already holds.
            for (int i = 1; i <= m_standardMaxSize; i++) {
                string keyName = string.Format("File{0}", i);
                DataRegistryBuilder.ConvertKeyName(ref keyName);
                if (m_keyedValues.Contains(m_dataPath, keyName)) {
                    m_mruList.Add(m_keyedValues.GetValue(m_dataPath, keyName));
                }
            }
        }

        public void WriteList() {
            // Key numbers are one-based while list indexes are zero-based, so File1 holds
            // m_mruList[0]. Stored keys numbered above the current count are not removed.
            for (int i = 1; i <= m_mruList.Count; i++) {
                string keyName = string.Format("File{0}", i);
                DataRegistryBuilder.ConvertKeyName(ref keyName);
                m_keyedValues.CreateKey(m_dataPath, keyName);
                m_keyedValues.SetValue(m_dataPath, keyName, m_mruList[i - 1]);
            }
            
        }

        public bool GetDisplayName(int index, out string displayName, out string fullPath) {
            displayName = "";
            fullPath = "";

            if (index < m_mruList.Count) {
                fullPath = m_mruList[index];
                // The display name is only the file name part, so "C:\Est\Job.ptd" shows as
                // "Job.ptd".
                displayName = System.IO.Path.GetFileName(fullPath);
                return true;
            } else
                return false;
        }

    }
}
