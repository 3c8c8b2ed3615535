/*
 * Exposes the license-manager, file-system, general and help-file task dialogs through one object
 * that implements four interfaces, handing each call to the matching static dialog class. A shared
 * instance is created the first time Factory is read and returned on every later read. Every
 * interface member is implemented explicitly, so a caller must hold the object typed as one of the
 * four interfaces to reach it. Most members forward their arguments unchanged. The three
 * file-system prompts that return bool convert the dialog's TaskDialogResult into a yes-or-no
 * answer, and ShowDatabaseAssociationFailedTaskDlg passes the raw result through.
 */
using Sage.UserInteraction.TaskDialog;
using Sage.Configuration;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using Sage.EstUserAccountControl.Messages.ComCallableWrappers;
using Sage.EstUserAccountControl.Techcom;

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// The class has no instance fields, so the shared instance carries no state between calls.
    /// </summary>
    public class TaskDialogFactory:
        ILicenseMgrTaskDlg, IFileSystemTaskDlg, IGeneralTaskDlg, IHelpFileTaskDlg
    {
        /// <summary>
        /// Backing field for Factory; it stays null until Factory is first read.
        /// </summary>
        private static TaskDialogFactory m_taskDialogFactory;

        /// <summary>
        /// Creates the instance on the first read when the field is still null; every later read
        /// returns that same object.
        /// </summary>
        public static TaskDialogFactory Factory
        {
            get 
            {
                if (m_taskDialogFactory == null)
                {
                    m_taskDialogFactory = new TaskDialogFactory();
                }

                return m_taskDialogFactory; 
            }
        }

        /// <summary>
        /// Internal, so code outside this assembly can only get an instance through Factory, while
        /// code inside the assembly can still construct more.
        /// </summary>
        internal TaskDialogFactory()
        {
        }

        #region ILicenseMgrTaskDlg
        /// <summary>
        /// allowDemo is passed straight through. The returned option is whatever the static method
        /// mapped from the clicked button: Demo, Retry, or Cancel for any other result.
        /// </summary>
        ActivationDlgOption 
            ILicenseMgrTaskDlg.ShowRetryDemoOptionTaskDlg(bool allowDemo)
        {
            return LicenseManagerTaskDialog.ShowRetryDemoOptionTaskDlg(allowDemo);
        }

        /// <summary>
        /// Each void license member forwards to the static method of the same name. The static side
        /// picks the resource text and icon, so these wrappers add no behavior of their own.
        /// </summary>
        void ILicenseMgrTaskDlg.ShowFailedCreateInstallerTaskDlg()
        {
            LicenseManagerTaskDialog.ShowFailedCreateInstallerTaskDlg();
        }

        void ILicenseMgrTaskDlg.ShowFailedToCreateActivatorTaskDlg()
        {
            LicenseManagerTaskDialog.ShowFailedToCreateActivatorTaskDlg();
        }

        void ILicenseMgrTaskDlg.ShowFailedToActivateTaskDlg()
        {
            LicenseManagerTaskDialog.ShowFailedToActivateTaskDlg();
        }

        /// <summary>
        /// numDaysLeft is formatted into the demo resource text on the static side and shown with a
        /// Warning icon, not Error.
        /// </summary>
        void ILicenseMgrTaskDlg.ShowDemoTaskDlg(int numDaysLeft)
        {
            LicenseManagerTaskDialog.ShowDemoTaskDlg(numDaysLeft);
        }

        void ILicenseMgrTaskDlg.ShowCommuterTaskDlg(int numDaysLeft)
        {
            // Same as the demo case, but with the commuter-license resource as the format string.
            LicenseManagerTaskDialog.ShowCommuterTaskDlg(numDaysLeft);
        }

        void 
            ILicenseMgrTaskDlg.ShowActiveOwnerFailedTaskDlg()
        {
            LicenseManagerTaskDialog.ShowActiveOwnerFailedTaskDlg();
        }

        void
            ILicenseMgrTaskDlg.ShowLicenseMgrTaskDlg()
        {
            // Ends in the generic dialog, because the static side passes id 0 and then a null
            // message, so every text part comes from the generic fallbacks.
            LicenseManagerTaskDialog.ShowLicenseMgrTaskDlg();
        }

        void
            ILicenseMgrTaskDlg.ShowLicenseMgrErrorIdTaskDlg(int errorId)
        {
            // errorId is forwarded unchanged. The static side then passes a null message on, so
            // the shown texts are the generic license-manager ones.
            LicenseManagerTaskDialog.ShowLicenseMgrErrorIdTaskDlg(errorId);
        }

        void 
            ILicenseMgrTaskDlg.ShowLicenseMgrErrorMsgTaskDlg(string errorMsg)
        {
            // The message is split on line breaks into main instruction, content and expanded
            // text, and shown with the Error icon. A message with one line leaves the other two
            // parts to the generic fallbacks.
            LicenseManagerTaskDialog.ShowLicenseMgrErrorMsgTaskDlg(errorMsg);
        }

        /// <summary>
        /// The error-code members from here on show resource-driven Error dialogs whose help topic
        /// comes from application settings; the static side looks up the texts by a fixed key
        /// prefix.
        /// </summary>
        void 
            ILicenseMgrTaskDlg.ShowFailedToAuthenticateTaskDlg()
        {
            LicenseManagerTaskDialog.ShowFailedToAuthenticateTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowProtectionDeviceFailureTaskDlg()
        {
            LicenseManagerTaskDialog.ShowProtectionDeviceFailureTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowLicenseExpiredTaskDlg()
        {
            LicenseManagerTaskDialog.ShowLicenseExpiredTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowNoProtectionDeviceAndUnableObtainLicenseTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNoProtectionDeviceAndUnableObtainLicenseTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowNoProtectionDeviceAndAllLicensesInUseTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNoProtectionDeviceAndAllLicensesInUseTaskDlg();
      }

        void 
            ILicenseMgrTaskDlg.ShowProtectionDeviceNotFoundTaskDlg()
        {
            LicenseManagerTaskDialog.ShowProtectionDeviceNotFoundTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowNoProtectionDeviceAndNoServerLicenseTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNoProtectionDeviceAndNoServerLicenseTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowNoProtectionDeviceAndNetworkErrorTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNoProtectionDeviceAndNetworkErrorTaskDlg();
        }

        void ILicenseMgrTaskDlg.ShowNoLicenseAvailableForApplicationTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNoLicenseAvailableForApplicationTaskDlg();
        }

        /// <summary>
        /// This member and the two after it use the network licensing topic setting on the static
        /// side rather than the activation errors topic.
        /// </summary>
        void 
            ILicenseMgrTaskDlg.ShowNetworkErrorFindServerTaskDlg()
        {
            LicenseManagerTaskDialog.ShowNetworkErrorFindServerTaskDlg();
        }
        
        void 
            ILicenseMgrTaskDlg.ShowLicenseServerNotFoundTaskDlg()
        {
            LicenseManagerTaskDialog.ShowLicenseServerNotFoundTaskDlg();
        }

        void 
            ILicenseMgrTaskDlg.ShowAllLicensesInUseTaskDlg()
        {
            LicenseManagerTaskDialog.ShowAllLicensesInUseTaskDlg();
        }
        #endregion ILicenseMgrTaskDlg

        #region IFileSystemTaskDlg
        /// <summary>
        /// Returns true only for Yes, OK or Retry. No, Cancel and any other value return false, so
        /// the caller sees any of those three buttons as agreement.
        /// </summary>
        bool 
            IFileSystemTaskDlg.ShowDirectoryNotFoundTaskDlg(
                string nonCompliantPath,
                IPathCheckOptions options)
        {
            TaskDialogResult result = FileSystemTaskDialog.ShowDirectoryNotFoundTaskDlg(nonCompliantPath, options);
            switch (result)
            {
                case TaskDialogResult.Yes:
                case TaskDialogResult.OK:
                case TaskDialogResult.Retry:
                    return true;
                case TaskDialogResult.No:
                case TaskDialogResult.Cancel:
                default:
                    return false;
            }
        }

        /// <summary>
        /// The caller gets nothing back from this member, so this dialog can only inform and cannot
        /// steer what the caller does next.
        /// </summary>
        void 
            IFileSystemTaskDlg.ShowFileNotFoundTaskDlg(
                string fullPathToFile,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowFileNotFoundTaskDlg(fullPathToFile, options);
        }

        void 
            IFileSystemTaskDlg.ShowEmptyPathTaskDlg(
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowEmptyPathTaskDlg(options);
        }

        void 
            IFileSystemTaskDlg.ShowPathTooLongTaskDlg(
                string path,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowPathTooLongTaskDlg(path, options);
        }

        void 
            IFileSystemTaskDlg.ShowPervasivePathTooLongTaskDlg(
                string path,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowPervasivePathTooLongTaskDlg(path, options);
        }

        void 
            IFileSystemTaskDlg.ShowDatabaseExistsTaskDlg(
                string fullPathToDataFile,
                IPathCheckOptions options)
        {
            // The interface member ends in TaskDlg while the static method ends in TaskDialog, so
            // a rename on either side has to be matched here.
            FileSystemTaskDialog.ShowDatabaseExistsTaskDialog(fullPathToDataFile, options);
        }

        void 
            IFileSystemTaskDlg.ShowFilenameNoDirectoryTaskDlg(
                string filenameNoDir,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowFilenameNoDirectoryTaskDlg(filenameNoDir, options);
        }

        void 
            IFileSystemTaskDlg.ShowCreateDirectoryFailedTaskDlg(
                string directory,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowCreateDirectoryFailedTaskDlg(directory, options);
        }

        /// <summary>
        /// Uses the same result-to-bool mapping as ShowDirectoryNotFoundTaskDlg: Yes, OK or Retry
        /// give true, and any other result gives false.
        /// </summary>
        bool 
            IFileSystemTaskDlg.ShowOpenNonCompliantFileTaskDlg(
                string nonCompliantPath,
                IPathCheckOptions options)
        {
            TaskDialogResult result = FileSystemTaskDialog.ShowOpenNonCompliantFileTaskDlg(nonCompliantPath, options);
            switch (result)
            {
                case TaskDialogResult.Yes:
                case TaskDialogResult.OK:
                case TaskDialogResult.Retry:
                    return true;
                case TaskDialogResult.No:
                case TaskDialogResult.Cancel:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same mapping again, applied to the result of the save prompt for a non-compliant path.
        /// </summary>
        bool 
            IFileSystemTaskDlg.ShowSaveNonCompliantFileTaskDlg(
                string nonCompliantPath,
                IPathCheckOptions options)
        {
            TaskDialogResult result = FileSystemTaskDialog.ShowSaveNonCompliantFileTaskDlg(nonCompliantPath, options);
            switch (result)
            {
                case TaskDialogResult.Yes:
                case TaskDialogResult.OK:
                case TaskDialogResult.Retry:
                    return true;
                case TaskDialogResult.No:
                case TaskDialogResult.Cancel:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same mapping again, applied to the result of the browse prompt for a non-compliant path.
        /// </summary>
        bool 
            IFileSystemTaskDlg.ShowBrowseNonCompliantFileTaskDlg(
                string nonCompliantPath,
                IPathCheckOptions options)
        {
            TaskDialogResult result = FileSystemTaskDialog.ShowBrowseNonCompliantFileTaskDlg(nonCompliantPath, options);
            switch (result)
            {
                case TaskDialogResult.Yes:
                case TaskDialogResult.OK:
                case TaskDialogResult.Retry:
                    return true;
                case TaskDialogResult.No:
                case TaskDialogResult.Cancel:
                default:
                    return false;
            }
        }

        void 
            IFileSystemTaskDlg.ShowInvalidCharsInFileTaskDlg(
                string invalidFilename,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowInvalidCharsInFileTaskDlg(invalidFilename, options);
        }

        void 
            IFileSystemTaskDlg.ShowInvalidCharsInPathTaskDlg(
                string directory,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowInvalidCharsInPathTaskDlg(directory, options);
        }

        void 
            IFileSystemTaskDlg.ShowFileInUseTaskDlg(
                string fullPathFileInUse,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowFileInUseTaskDlg(fullPathFileInUse, options);
        }

        void 
            IFileSystemTaskDlg.ShowMRUFileMissingTaskDlg(
                string fullPathMRUFileMissing,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowMRUFileMissingTaskDlg(fullPathMRUFileMissing, options);
        }

        void 
            IFileSystemTaskDlg.ShowMRUFileInUseTaskDlg(
                string fullPathMRUFileInUse,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowMRUFileInUseTaskDlg(fullPathMRUFileInUse, options);
        }

        /// <summary>
        /// Both the offending extension and the filter string are passed through unchanged; how the
        /// filter is read is left to the static method.
        /// </summary>
        void 
            IFileSystemTaskDlg.ShowInvalidFileExtensionTaskDlg(
                string invalidFilenameExt,
                string filter,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowInvalidFileExtensionTaskDlg(invalidFilenameExt, filter, options);
        }

        void 
            IFileSystemTaskDlg.ShowCreateNonCompliantDirectoryTaskDlg(
                string directory,
                IPathCheckOptions options)
        {
            FileSystemTaskDialog.ShowCreateNonCompliantDirectoryTaskDlg(directory, options);
        }

        /// <summary>
        /// Unlike the other file-system prompts, returns the raw TaskDialogResult, so the caller
        /// must handle each possible button value itself.
        /// </summary>
        TaskDialogResult 
            IFileSystemTaskDlg.ShowDatabaseAssociationFailedTaskDlg(
                EstimatingDataRegistryKey keyValue, 
                string fullPathToDataFile, 
                IPathCheckOptions options)
        {
            return  FileSystemTaskDialog.ShowDatabaseAssociationFailedTaskDlg(keyValue, fullPathToDataFile, options);
        }
        #endregion IFileSystemTaskDlg

        #region IGeneralTaskDlg
        /// <summary>
        /// Each general member forwards its arguments, including the registry key value that
        /// several of them take, unchanged to the GeneralTaskDialog method of the same name.
        /// </summary>
        void
            IGeneralTaskDlg.ShowBadExeReinstallTaskDlg(
                EstimatingDataRegistryKey keyValue)
        {
            GeneralTaskDialog.ShowBadExeReinstallTaskDlg(keyValue);
        }

        void
            IGeneralTaskDlg.ShowTypeLibRegistrationFailedTaskDlg(
                string typeLibName)
        {
            GeneralTaskDialog.ShowTypeLibRegistrationFailedTaskDlg(typeLibName);
        }

        void 
            IGeneralTaskDlg.ShowCreateComponentFailedTaskDlg(
                string componentName)
        {
            GeneralTaskDialog.ShowCreateComponentFailedTaskDlg(componentName);
        }

        void
            IGeneralTaskDlg.ShowRegionalSettingsFailedTaskDialog(
                EstimatingDataRegistryKey keyValue,
                string errorMessage)
        {
            GeneralTaskDialog.ShowRegionalSettingsFailedTaskDialog(keyValue, errorMessage);
        }

        void
            IGeneralTaskDlg.ShowRequiresElevationTaskDlg(
                EstimatingDataRegistryKey keyValue,
                string taskName)
        {
            GeneralTaskDialog.ShowRequiresElevationTaskDlg(keyValue, taskName);
        }

        void
            IGeneralTaskDlg.ShowRequiresAdminRightsTaskDlg(
                EstimatingDataRegistryKey keyValue,
                string taskName)
        {
            GeneralTaskDialog.ShowRequiresAdminRightsTaskDlg(keyValue, taskName);
        }

        void 
            IGeneralTaskDlg.ShowMissingRegistryKeysOrValuesTaskDlg(
                string[] missingRegistryKeys)
        {
            // The array is handed on as the same reference that the caller passed in.
            GeneralTaskDialog.ShowMissingRegistryKeysOrValuesTaskDlg(missingRegistryKeys);
        }

        void
            IGeneralTaskDlg.ShowRequiresAdminOrElevationGeneralTaskDlg(
                string taskName)
        {
            GeneralTaskDialog.ShowRequiresAdminOrElevationGeneralTaskDlg(taskName);
        }

        void
            IGeneralTaskDlg.ShowLaunchProgramFailedTaskDlg(
                string program,
                string message)
        {
            GeneralTaskDialog.ShowLaunchProgramFailedTaskDlg(program, message);
        }

        void
            IGeneralTaskDlg.ShowAddressBookSelectionTaskDlg()
        {
            GeneralTaskDialog.ShowAddressBookSelectionTaskDlg();
        }

        void
            IGeneralTaskDlg.ShowLaunchFirstTimeTaskDlg(
                EstimatingDataRegistryKey keyValue)
        {
            GeneralTaskDialog.ShowLaunchFirstTimeTaskDlg(keyValue);
        }

        #endregion IGeneralTaskDlg

        #region IHelpFileTaskDlg
        /// <summary>
        /// The help-file members forward the help file path, topic or URL unchanged to
        /// HelpFileTaskDialog and return nothing to the caller.
        /// </summary>
        void
            IHelpFileTaskDlg.ShowNoHelpTaskDialog()
        {
            HelpFileTaskDialog.ShowNoHelpTaskDialog();
        }

        void
            IHelpFileTaskDlg.ShowHelpMissingTaskDialog(string fullPathHelpFile)
        {
            HelpFileTaskDialog.ShowHelpMissingTaskDialog(fullPathHelpFile);
        }

        void
            IHelpFileTaskDlg.ShowHelpFailedTaskDialog(string fullPathHelpFile, string topic)
        {
            HelpFileTaskDialog.ShowHelpFailedTaskDialog(fullPathHelpFile, topic);
        }


        void
            IHelpFileTaskDlg.ShowHTMLFileMissingTaskDialog(string url)
        {
            HelpFileTaskDialog.ShowHTMLFileMissingTaskDialog(url);
        }
        void
            IHelpFileTaskDlg.ShowWebBrowserFailedTaskDialog(string url)
        {
            HelpFileTaskDialog.ShowWebBrowserFailedTaskDialog(url);
         }
        #endregion IHelpFileTaskDlg
    }
}
