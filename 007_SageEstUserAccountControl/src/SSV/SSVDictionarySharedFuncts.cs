/*
 * Builds the full paths of the dictionary files for every installed estimating application and
 * reports which of those files are missing on disk. The check re-reads the settings each time, so
 * it reflects the current installation state.
 */
using System.Collections.Generic;
using Sage.EstUserAccountControl.Settings;
using Sage.IO;
using System.Collections.ObjectModel;

namespace Sage.EstUserAccountControl.SSV
{
    public static class SSVDictionarySharedFuncts
    {
        // list the full paths of the dictionary files of all installed applications
        public static ReadOnlyCollection<string> GetAllDictionaryFullPaths()
        {
            List<string> dictPaths = new List<string>();

            EstimatingSettings estToolSettings = new EstimatingSettings();

            // Applications that are not installed contribute nothing, and a null or empty file
            // list is skipped.
            foreach (LegacySettings estSetting in estToolSettings.GetSettings())
            {
                if (estSetting.IsInstalled())
                {
                    string[] dictFiles = estSetting.GetDictionaryFiles();

                    if (dictFiles == null || dictFiles.Length == 0)
                        continue;

                    foreach (string dictFile in dictFiles)
                    {
                        // Each file name is resolved against the shared dictionaries folder. A
                        // name listed by two applications appears twice.
                        dictPaths.Add(Sage.Configuration.Paths.Estimating.DictionariesFolderItem(dictFile));
                    }
                }
            }
            
            return dictPaths.AsReadOnly();
        }

        public static bool CheckAllDictionaryPaths()
        {
            bool dictionariesValid = false;

            // This overload keeps only the flag and discards the list of missing paths.
            CheckAllDictionaryPaths(out dictionariesValid);

            return dictionariesValid;
        }

        public static ReadOnlyCollection<string> CheckAllDictionaryPaths(out bool isValid)
        {
            isValid = true;

            List<string> invalidPaths = new List<string>();

            foreach (string path in GetAllDictionaryFullPaths())
            {
                // File.Exists returns false for directories and for paths that cannot be accessed,
                // so those count as invalid too.
                if (!System.IO.File.Exists(path))
                    invalidPaths.Add(path);
            }

            // An empty list, including the case of no installed applications, counts as valid.
            isValid = invalidPaths.Count == 0;

            return invalidPaths.AsReadOnly();
        }
    }
}
