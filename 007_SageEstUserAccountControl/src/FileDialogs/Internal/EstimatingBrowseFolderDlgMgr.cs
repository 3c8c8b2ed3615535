/*
 * Static entry points for folder browser dialogs, each of which chooses a default folder suited to
 * one purpose, shows a UAC folder browser with a matching title and returns the folder the user
 * picked. Nearly every method comes in a pair: the shorter overload passes a null parent window to
 * the longer one. Most long overloads take their default from the per-application user data paths
 * or the shared exports folder and hand off to BrowseFolderDlg. BrowseFolderDlg lets
 * EstimatingPathChecker adjust the starting folder, applies flags, title, parent and an optional
 * file filter, then shows the dialog and writes the selection back through the ref parameter.
 * BrowseOptionsDlg builds its own dialog and also saves the choice as the Options user data path.
 * BrowsePervasiveDatabaseFolderDlg also insists that the chosen folder contain data files.
 */
using System;
using Sage.Configuration;
using Sage.EstPervasiveDriverUtils.DataFileTool;
using Sage.EstPervasiveDriverUtils.DataFileTool.Filters;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.PathChecker;
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
    public static class EstimatingBrowseFolderDlgMgr
    {
        public static bool BrowseOptionsDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder)
        {
            return BrowseOptionsDlg(key, initialFolder, out selectedOptionsFolder, null);
        }

        public static bool BrowseOptionsDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder, System.Windows.Forms.Form parent)
        {
            // The out value is set to an empty string first, so every early return (an unsupported
            // key or a dialog that is not confirmed) leaves the caller with "" rather than a stale
            // value.
            selectedOptionsFolder = "";

            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Options);
            // The path checker may rewrite initialFolder in place, using the saved Options path as
            // the fallback. This lookup and check run before the key test below, so they happen
            // even for a key that is then rejected.
            EstimatingPathChecker.CheckInitialFolder(ref initialFolder, defaultFolder);

            UACFolderBrowserDlg uacFileDlg = new UACFolderBrowserDlg();
            // Only PeWin and BoWin have an options dialog title; any other key returns false
            // without showing anything.
            if (key == EstimatingDataRegistryKey.PeWin)
                uacFileDlg.Title = Strings.SelectPeWinOptionsDlgTitle;
            else if (key == EstimatingDataRegistryKey.BoWin)
                uacFileDlg.Title = Strings.SelectBoWinOptionsDlgTitle;
            else
                return false;
           
            uacFileDlg.SetInitialFolder(initialFolder);
            // parent is null when the shorter overload was used.
            uacFileDlg.SetParent(parent);

            // When Show returns false, nothing is persisted and the caller gets false with
            // selectedOptionsFolder still "".
            if (!uacFileDlg.Show())
                return false;

            selectedOptionsFolder = uacFileDlg.GetSelectedFolder();

            // The selection is written back as this key's Options user data path, so the next call
            // to this method reads it as its default folder.
            Sage.Configuration.Paths.Estimating.SetUserDataPath(key, UserDataPath.Options, selectedOptionsFolder);

            return true;
        }

        public static bool BrowsePriceUpdateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowsePriceUpdateFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowsePriceUpdateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // Price update browsing starts from the application's Backup data path.
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Backup);

            // With EstFileFilter.None, BrowseFolderDlg skips the filter and extension setup, so
            // the null extension is never applied.
            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectPriceUpdateFolderDlgTitle, EstFileFilter.None, null, parent);
        }

        public static bool BrowseDataFileRegistrationDlg(ref string initialFolder)
        {
            return BrowseDataFileRegistrationDlg(ref initialFolder, null);
        }

        public static bool BrowseDataFileRegistrationDlg(ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // There is no key parameter, so the default is always the PeWin Backup path, whichever
            // application calls it.
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.PeWin, 
                                                                                       UserDataPath.Backup);

            // This is the only call in this class that supplies a file filter: PeWin .pei
            // databases, with ".pei" as the default extension.
            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectDataFileRegistrationDlgTitle, EstFileFilter.PeWinPeiDatabase,
                                   ".pei", parent);
        }

        public static bool BrowseSharedExportsFolderDlg(ref string initialFolder)
        {
            return BrowseSharedExportsFolderDlg(ref initialFolder, null);
        }

        public static bool BrowseSharedExportsFolderDlg(ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // Shared exports use the single ExportsFolder, not a per-application user data path.
            string defaultFolder = Sage.Configuration.Paths.Estimating.ExportsFolder;

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectSharedExportsFolderDlgTitle, EstFileFilter.None, null, parent);
        }

        public static bool BrowsePervasiveDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowsePervasiveDatabaseFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowsePervasiveDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Backup);

            // If the dialog is not confirmed, this returns false before any scanning.
            if (!BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectExistingDatabaseEstimateFolderDlgTitle, 
                                 EstFileFilter.None, null, parent))
                return false;

            // First scan for 10.x databases
            FileScanner fileScanner = new FileScanner();
            // By this point BrowseFolderDlg has replaced initialFolder with the chosen folder, so
            // the scan runs on the user's selection. A count above zero is treated as success.
            if (fileScanner.Search(initialFolder, true) > 0)
                return true;

            // Also scan for 9.x databases
            fileScanner = new FileScanner(new DOSFileFilter());
            // A second scanner built with DOSFileFilter runs only when the default scanner found
            // nothing.
            if (fileScanner.Search(initialFolder, true) > 0)
                return true;

            // When neither scan finds files, the user is shown a task dialog and false is
            // returned. initialFolder has already been overwritten with the selection, so the
            // caller's variable changes even on this path.
            PervasiveTaskDialog.ShowExistingDbNoDataFilesTaskDialog();

            return false;
        }

        public static bool BrowseNewEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowseNewEstimateFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowseNewEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // Both estimate folder dialogs default to the LastSelectedFolder path; nothing in this
            // class writes that path back, and the two differ only in title.
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.LastSelectedFolder);

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectNewEstimateFolderDlgTitle, EstFileFilter.None, null, parent);
        }

        public static bool BrowseCurrentEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowseCurrentEstimateFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowseCurrentEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.LastSelectedFolder);

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectCurrentEstimateFolderDlgTitle,
                                   EstFileFilter.None, null, parent);
        }

        public static bool BrowseCurrentWorkfilesFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowseCurrentWorkfilesFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowseCurrentWorkfilesFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // Workfile browsing starts from the application's Workfiles data path.
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Workfiles);

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectCurrentWorkfilesFolderDlgTitle,
                                   EstFileFilter.None, null, parent);
        }

        /// <summary>
        /// The parameter name here differs from the longer overload, but the value is forwarded
        /// unchanged by ref.
        /// </summary>
        public static bool BrowseNewDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolders)
        {
            return BrowseNewDatabaseFolderDlg(key, ref initialFolders, null);
        }

        public static bool BrowseNewDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // The new database and current database dialogs both start from the Backup path and
            // differ only in title.
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Backup);

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectNewDatabaseDlgTitle, EstFileFilter.None, null, parent);
        }

        public static bool BrowseCurrentDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return BrowseCurrentDatabaseFolderDlg(key, ref initialFolder, null);
        }

        public static bool BrowseCurrentDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder, System.Windows.Forms.Form parent)
        {
            string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Backup);

            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectCurrentDatabaseDlgTitle, EstFileFilter.None, null, parent);
        }

        public static bool BrowseSchedulingFolderDlg(ref string initialFolder)
        {
            return BrowseSchedulingFolderDlg(ref initialFolder, null);
        }

        public static bool BrowseSchedulingFolderDlg(ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // FYI - bulk import into peWin expects folders to follow this hard-coded format:
            // (User Documents Folder)\Sage Estimating 3\<Current Version>\EXPORTS. So use 
            // ExportsFolder.
            string defaultFolder = Sage.Configuration.Paths.Estimating.ExportsFolder;
                                                                                    
            // Scheduling and transaction browsing share the ExportsFolder default and differ only
            // in title.
            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectSchedulingFolderDlgTitle,
                                   EstFileFilter.None, null, parent);
        }

        public static bool BrowseTransactionFolderDlg(ref string initialFolder)
        {
            return BrowseTransactionFolderDlg(ref initialFolder, null);
        }

        public static bool BrowseTransactionFolderDlg(ref string initialFolder, System.Windows.Forms.Form parent)
        {
            // FYI - bulk import into peWin expects folders to follow this hard-coded format:
            // (User Documents Folder)\Sage Estimating 3\<Current Version>\EXPORTS. So use 
            // ExportsFolder.
            string defaultFolder = Sage.Configuration.Paths.Estimating.ExportsFolder;
                                                                                    
            return BrowseFolderDlg(ref initialFolder, defaultFolder, Strings.SelectTransactionFolderDlgTitle,
                                   EstFileFilter.None, null, parent);
        }

        /// <summary>
        /// Common worker for every dialog except the options one. It returns true only when the
        /// dialog is confirmed, and in that case replaces initialFolder with the selected folder.
        /// </summary>
        internal static bool BrowseFolderDlg(ref string initialFolder, string defaultFolder, string title, EstFileFilter filter, 
                                             string defaultExtension, System.Windows.Forms.Form parent)
        {
            // initialFolder is adjusted in place before the dialog opens, so a caller may see it
            // changed even when the method returns false.
            EstimatingPathChecker.CheckInitialFolder(ref initialFolder, defaultFolder);

            UACFolderBrowserDlg uacFileDlg = new UACFolderBrowserDlg();

            // Besides the standard OFN flags, we need to add a couple of extra flags 
            // OFN_PATHMUSTEXIST = Only allow paths that exist.
            // OFN_HIDEREADONLY = Hide the read-only box. Don't really need this, but keep it in for legacy reasons
            OPENFILENAMEFlags flags = (OPENFILENAMEFlags)(OPENFILENAMEFlags.OFN_PATHMUSTEXIST | OPENFILENAMEFlags.OFN_HIDEREADONLY);

            // The combined flag values are passed to the dialog as a plain int.
            uacFileDlg.SetFlags((int)flags);
            uacFileDlg.Title = title;
            uacFileDlg.SetInitialFolder(initialFolder);
            uacFileDlg.SetParent(parent);

            // A filter and default extension are set only for a real filter; otherwise
            // defaultExtension is ignored even if it is not null.
            if (filter != EstFileFilter.None)
            {
                uacFileDlg.SetFileFilter(filter);
                uacFileDlg.SetDefaultExtension(defaultExtension);
            }

            if (!uacFileDlg.Show())
                return false;

            // initialFolder serves as the output: on success it holds the user's choice, and on
            // cancel it keeps whatever CheckInitialFolder left in it.
            initialFolder = uacFileDlg.GetSelectedFolder();

            return true;
        }
    }
}
