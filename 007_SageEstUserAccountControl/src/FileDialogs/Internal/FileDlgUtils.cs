/*
 * Maps filter enums to Win32-style file dialog filter strings. It also tidies and parses such
 * filters into lists of lower-case extensions, and checks chosen file names against them.
 * PerformFilterCheck takes a dialog's Filter and its file name or names and gets the allowed
 * extensions from CreateValidExtensionList. On a mismatch with the Notify option set, it shows a
 * task dialog listing those extensions. CreateValidExtensionString turns the same list into
 * display lines, using fixed descriptions for some extensions and registry lookups for the rest,
 * which are cached in the static m_extensionMap for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Sage.Configuration;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
    /// <summary>
    /// Every member is static; the only state is the description cache m_extensionMap.
    /// </summary>
    class FileDlgUtils
    {
        /// <summary>
        /// True only when every bit of flagToCheck is set in flagValue, not just some: with a
        /// flagToCheck of 0x3, a flagValue of 0x1 gives false and 0x7 gives true. A zero
        /// flagToCheck always yields true.
        /// </summary>
        internal static bool IsFlagValid(int flagValue, OPENFILENAMEFlags flagToCheck)
        {
            return ((flagValue & (int)flagToCheck) == (int)flagToCheck);
        }

        /// <summary>
        /// Returns null for None and for any value without its own case, including values made by
        /// combining flags; MakeDefaultFileFilter calls it one flag at a time.
        /// </summary>
        internal static string GetFileFilter(DefaultFileFilter filterValue)
        {
            string finalResult = null;

            switch (filterValue)
            {
                case DefaultFileFilter.AllFiles:
                    finalResult = FilterStrings.AllFiles;
                    break;
                case DefaultFileFilter.AllImages:
                    finalResult = FilterStrings.AllImagesFilter;
                    break;
                case DefaultFileFilter.BMP:
                    finalResult = FilterStrings.BMPFilter;
                    break;
                case DefaultFileFilter.MicrosoftAccessMDB:
                    finalResult = FilterStrings.MicrosoftAccessDbFilter;
                    break;
                case DefaultFileFilter.MicrosoftProject:
                    finalResult = FilterStrings.MicrosoftProjectFilter;
                    break;
                case DefaultFileFilter.PDF:
                    finalResult = FilterStrings.PDFFilter;
                    break;
                case DefaultFileFilter.RTF:
                    finalResult = FilterStrings.RTFFilter;
                    break;
                case DefaultFileFilter.Text:
                    finalResult = FilterStrings.TextFilter;
                    break;
                case DefaultFileFilter.XML:
                    finalResult = FilterStrings.XMLFilter;
                    break;
                case DefaultFileFilter.EXE:
                    finalResult = FilterStrings.EXE;
                    break;
                case DefaultFileFilter.None:
                default:
                    break;
            }

            return finalResult;
        }

        /// <summary>
        /// Same mapping for the product filter enum; None and unmapped values give null, so callers
        /// must cope with a null filter.
        /// </summary>
        internal static string GetFileFilter(EstFileFilter filterValue)
        {
            string finalResult = null;
            
            switch (filterValue)
            {
                case EstFileFilter.AllEstimatingDatabase:
                    finalResult = FilterStrings.AllEstimatingDatabaseFilter;
                    break;
                case EstFileFilter.AllFiles:
                    finalResult = FilterStrings.AllFiles;
                    break;
                case EstFileFilter.EFF_ALL_ESTIMATE_FILES:
                    finalResult = FilterStrings.AllEstimateFilesFilter;
                    break;
                case EstFileFilter.BoWinOptionsDatabase:
                    finalResult = FilterStrings.BoWinOptionsFilter;
                    break;
                case EstFileFilter.BoWinReport:
                    finalResult = FilterStrings.BoWinReportFilter;
                    break;
                case EstFileFilter.BoWinStandardsDatabase:
                    finalResult = FilterStrings.BoWinDatabaseFilter;
                    break;
                case EstFileFilter.BoWinWorkfile:
                    finalResult = FilterStrings.BoWinWorkfileFilter;
                    break;
                case EstFileFilter.CutAndFillVolumeFile:
                    finalResult = FilterStrings.CutAndFillFilter;
                    break;
                case EstFileFilter.DigitizerTabletMenu:
                    finalResult = FilterStrings.PdWinMenuFilter;
                    break;
                case EstFileFilter.FileTools:
                    finalResult = FilterStrings.FileToolsFilter;
                    break;
                case EstFileFilter.MeansIntegratorMIM:
                    finalResult = FilterStrings.MeansIntegratorFilter;
                    break;
                case EstFileFilter.MicrosoftAccessEXE:
                    finalResult = FilterStrings.MicrosoftAccessEXEFilter;
                    break;
                case EstFileFilter.MiscSchedulingProject:
                    finalResult = FilterStrings.SchedulingFilter;
                    break;
                case EstFileFilter.OST:
                    finalResult = FilterStrings.OSTFilter;
                    break;
                case EstFileFilter.PeWinAllDatabase:
                    finalResult = FilterStrings.PeWinDatabaseFilter;
                    break;
                case EstFileFilter.PeWinEstimate:
                    finalResult = FilterStrings.PeWinEstimatesFilter;
                    break;
                case EstFileFilter.PeWinPeiDatabase:
                    finalResult = FilterStrings.PeWinPeiDatabaseFilter;
                    break;
                case EstFileFilter.PeWinOptionsDatabase:
                    finalResult = FilterStrings.PeWinOptionsFilter;
                    break;
                case EstFileFilter.PeWinReport:
                    finalResult = FilterStrings.PeWinReportFilter;
                    break;
                case EstFileFilter.PricerReport:
                    finalResult = FilterStrings.ReportFilter;
                    break;
                case EstFileFilter.ReportManagerReport:
                    finalResult = FilterStrings.ReportManagerFilter;
                    break;
                case EstFileFilter.None:
                default:
                    break;
            }

            return finalResult;
        }

        /// <summary>
        /// Creates a file filter string from a flag value
        /// </summary>
        internal static string MakeDefaultFileFilter(int filterValue)
        {
            StringBuilder buffer = new StringBuilder();

            // Enum.GetValues returns members sorted by value, so the pieces come out in ascending
            // flag order, not in the order the caller combined them. A member is taken when any of
            // its bits overlap filterValue, and a zero-valued member never matches.
            foreach (int filterFlag in Enum.GetValues(typeof(DefaultFileFilter)))
            {
                if ((filterFlag & filterValue) > 0)
                {
                    // The separator goes only between pieces, so a single match produces no
                    // leading or trailing bar.
                    if (buffer.Length > 0)
                        buffer.Append("|");
                    
                    buffer.Append(GetFileFilter((DefaultFileFilter)filterFlag));
                }                
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Strips one leading double quote, then all trailing bars, then one trailing double quote;
        /// null or empty input comes back unchanged. Trace: "Text|*.txt"|| loses its opening quote
        /// to give Text|*.txt"||, then its bars to give Text|*.txt", then the closing quote to give
        /// Text|*.txt. Bars that sit before a closing quote survive, because the bar loop runs
        /// first.
        /// </summary>
        internal static string NormalizeFilter(string filter)
        {
            if (!string.IsNullOrEmpty(filter))
            {
                if (filter.StartsWith("\""))
                {
                    filter = filter.Substring(1);
                }

                // The length test ends the loop when the filter was nothing but bars, which leaves
                // an empty string.
                while (filter.Length > 0)
                {
                    if (filter.EndsWith("|"))
                    {
                        filter = filter.Substring(0, filter.Length - 1);
                    }
                    else
                    {
                        break;
                    }
                }

                if (filter.EndsWith("\""))
                {
                    filter = filter.Substring(0, filter.Length - 1);
                }
            }

            return filter;
        }

        /// <summary>
        /// A null dialog fails the check. With Multiselect, each name is checked in turn and the
        /// first rejected one ends the loop, so at most one notification appears per call; an empty
        /// Filenames array passes.
        /// </summary>
        internal static bool PerformFilterCheck(UACOpenFileDlg openFileDlg, PathCheckOptions options)
        {
            if (openFileDlg == null)
                return false;

            if (openFileDlg.Multiselect)
            {
                string[] filenames = openFileDlg.Filenames;
                
                foreach (string filename in filenames)
                {
                    if (!PerformFilterCheck(openFileDlg.Filter, filename, options))
                        return false;
                }

                return true;
            }
            else
            {
                return PerformFilterCheck(openFileDlg.Filter, openFileDlg.GetFilename(), options);
            }
        }

        /// <summary>
        /// A save dialog has a single name, so this forwards straight to the string overload.
        /// </summary>
        internal static bool PerformFilterCheck(UACSaveFileDlg saveFileDlg, PathCheckOptions options)
        {
            if (saveFileDlg == null)
                return false;

            return PerformFilterCheck(saveFileDlg.Filter, saveFileDlg.GetFilename(), options);
        }

        /// <summary>
        /// Accepts when the filter is null or empty or yields no extensions, so an unfiltered
        /// dialog never blocks a name. Otherwise the name's extension must equal a listed one
        /// ignoring case, or the list must hold .*; a name with no extension has an empty extension
        /// and passes only through .*.
        /// </summary>
        internal static bool PerformFilterCheck(string filter, string filename, PathCheckOptions options)
        {
            if (string.IsNullOrEmpty(filter))
                return true;

            List<string> validExtensionList = CreateValidExtensionList(filter);

            if (validExtensionList.Count == 0)
                return true;

            // Drops any directory part so the notification shows just the file name; the extension
            // is then read from that name.
            filename = Path.GetFileName(filename);
            string extension = Path.GetExtension(filename);

            foreach (string ext in validExtensionList)
            {
                // Case-insensitive in the current culture, so Report.TXT matches .txt; .* comes
                // from a pattern such as *.* and accepts any extension.
                if ( string.Compare(ext, extension, true, CultureInfo.CurrentCulture) == 0 || // XRTF-47792, find a match
                    string.Compare(ext,".*", true, CultureInfo.CurrentCulture) == 0 )         // XRTF-57435, show all files is allowed
                    return true;
            }

            // Notify only decides whether the user is told; the result is false either way.
            if (options.GetFlagValue(PathCheckFlags.Notify))
            {
                FileSystemTaskDialog.ShowInvalidFileExtensionTaskDlg(filename, filter, options);
            }

            return false;
        }

        /// <summary>
        /// Parses the filter and formats its extensions for display, one per line.
        /// </summary>
        internal static string CreateValidExtensionString(string filter)
        {
            List<string> extensionList = CreateValidExtensionList(filter);
            return CreateValidExtensionString(extensionList);
        }

        /// <summary>
        /// Builds one line per extension, either as ext - description or as the bare extension when
        /// no description is found. A fixed set of extensions takes its descriptions from
        /// FilterStrings ahead of any registry lookup and is never cached. Every other extension is
        /// looked up once, and its result, empty or not, is stored in m_extensionMap so later calls
        /// skip the registry.
        /// </summary>
        internal static string CreateValidExtensionString(List<string> extensionList)
        {
            StringBuilder bldr = new StringBuilder();
            string description;

            foreach (string ext in extensionList)
            {
                description = null; // null or empty strings will cause an error message without a dash.
                
                if (string.Compare(ext, "bos.dat", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_BoWinDb;
                }
                else if (string.Compare(ext, ".dat", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_PeWinDb;
                }
                else if (string.Compare(ext, ".bow", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_BoWinWorkfile;
                }
                else if (string.Compare(ext, ".opt", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_PeWinOptionsDb;
                }
                else if (string.Compare(ext, ".bop", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_BoWinOptionsDb;
                }
                else if (string.Compare(ext, ".pee", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_PeWinEstimate;
                }
                else if (string.Compare(ext, ".pwt", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_PeWinAuditDb;
                }
                else if (string.Compare(ext, ".mim", true, CultureInfo.CurrentCulture) == 0)
                {
                    description = FilterStrings.Desc_MiWinDb;
                }
                else if (m_extensionMap.ContainsKey(ext))
                {
                    m_extensionMap.TryGetValue(ext, out description);
                }
                else
                {
                    description = GetExtensionDescription(ext);
                    // Add throws on a duplicate key; the ContainsKey branch above takes every
                    // extension already present.
                    m_extensionMap.Add(ext, description);
                }

                if (string.IsNullOrEmpty(description))
                {
                    bldr.AppendLine(ext);
                }
                else
                {
                    bldr.AppendLine(string.Format("{0} - {1}", ext, description));
                }
            }

            return bldr.ToString();
        }

        /// <summary>
        /// Build a list of valid extensions.
        /// </summary>
        internal static List<string> CreateValidExtensionList(string filter)
        {
            List<string> extensionList = new List<string>();

            if (string.IsNullOrEmpty(filter))
                return extensionList;

            // the filter is divided into two pieces separated by a vertical bar.
            // in the second piece there can be more than one extension separated by a semicolon
            string[] filterParts = filter.Split('|');
            if (filterParts == null || filterParts.Length < 1)
                    return extensionList;

            // Pattern parts sit at the odd indices of the split. Example: Text
            // (*.txt)|*.txt;*.TXT|All|*.* splits into four parts. Index 1 gives .txt twice, which
            // is kept once after lowercasing, and index 3 gives .*, so the list is .txt, .*.
            for (int i = 1; i < filterParts.Length; i += 2)
            {
                string part = filterParts[i];
                string[] extensions = part.Split(';');
                
                if (extensions != null)
                {                    
                    foreach (string extendedExtension in extensions)
                    {
                        // Path.GetExtension keeps the leading dot and returns empty for a pattern
                        // with no dot, such as a bare *, which is then skipped.
                        string extension = Path.GetExtension(extendedExtension.Trim());

                        if (!string.IsNullOrEmpty(extension))
                        {
                            // Lowercasing together with the Contains check keeps case-only
                            // duplicates out of the list; ToLower uses the current culture.
                            extension = extension.ToLower();

                            if (!extensionList.Contains(extension))
                                extensionList.Add(extension);
                        }
                    }
                }
            }

            return extensionList;
        }

        /// <summary>
        /// Static cache of registry-derived descriptions keyed by extension, shared by all callers
        /// and never cleared.
        /// </summary>
        private static Dictionary<string, string> m_extensionMap = new Dictionary<string, string>();

        /// <summary>
        /// Reads the default value of the extension's key under HKEY_CLASSES_ROOT and treats it as
        /// the name of a second key. It then reads that second key's default value as the
        /// description. Returns an empty string when the first value is empty or just repeats the
        /// extension, for example .foo whose default value is .foo, which avoids reading the same
        /// key again.
        /// </summary>
        internal static string GetExtensionDescription(string extension)
        {
            string description = "";

            using (RegistryHelper regKey = new RegistryHelper(RegistryHive.ClassesRoot, extension))
            {
                string key = regKey.GetKeyValue("");

                if (!string.IsNullOrEmpty(key) &&
                    string.Compare(key, extension, true, CultureInfo.CurrentCulture) != 0)
                {
                    regKey.SetSubKey(key, false);
                    description = regKey.GetKeyValue("");
                }

                return description;
            }
        }
    }
}
