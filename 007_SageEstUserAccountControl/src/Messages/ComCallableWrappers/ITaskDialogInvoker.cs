/*
 * Declares the COM contract through which callers raise the program's message dialogs. A caller
 * first gets an ITaskDialogInvoker, then asks it for one of four grouped dialog interfaces (file
 * system, licence manager, general or help), and calls the Show method that fits the situation.
 * The file-system dialogs each take an IPathCheckOptions, so the flags and parent window handle
 * set up for a path check travel with the dialog. Every interface is dual, so a caller can bind
 * through the vtable or late-bind through IDispatch using the fixed DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Messages.ComCallableWrappers
{
    using Sage.Configuration;
    using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
    using Sage.UserInteraction.TaskDialog;

    /// <summary>
    /// The GUID is the interface identifier that COM clients bind to, and the DispIds fix the
    /// late-bound dispatch numbers. Because the interface is dual, member order also fixes the
    /// vtable slots. Changing any of these breaks callers that are already built.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("32BB6EA6-DA9F-4f99-849A-D0E357192455")]
    public interface ITaskDialogInvoker
    {
        [DispId(1)]
        IFileSystemTaskDlg GetFileSystemTaskDlg();
        [DispId(2)]
        ILicenseMgrTaskDlg GetLicenseMgrTaskDlg();
        [DispId(3)]
        IGeneralTaskDlg GetGeneralTaskDlg();
        [DispId(4)]
        IHelpFileTaskDlg GetHelpFileTaskDlg();
    }

    /// <summary>
    /// Every member takes the IPathCheckOptions last, so the same options object can be passed
    /// along unchanged from a path check to whichever dialog it triggers.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("E0991E04-5F52-4a9f-998C-B5333AFE1FA7")]
    public interface IFileSystemTaskDlg
    {
        [DispId(1)]
        bool ShowDirectoryNotFoundTaskDlg(string directory, IPathCheckOptions pcoptions);
        [DispId(2)]
        void ShowFileNotFoundTaskDlg(string fullPathToFile, IPathCheckOptions pcoptions);
        [DispId(3)]
        void ShowCreateDirectoryFailedTaskDlg(string directory, IPathCheckOptions pcoptions);
        [DispId(4)]
        bool ShowOpenNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions pcoptions);
        [DispId(5)]
        bool ShowSaveNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions pcoptions);
        [DispId(6)]
        bool ShowBrowseNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions pcoptions);
        [DispId(7)]
        void ShowInvalidCharsInFileTaskDlg(string invalidFilename, IPathCheckOptions pcoptions);
        [DispId(8)]
        void ShowInvalidCharsInPathTaskDlg(string directory, IPathCheckOptions pcoptions);
        [DispId(9)]
        void ShowFileInUseTaskDlg(string fullPathFileInUse, IPathCheckOptions pcoptions);
        [DispId(10)]
        void ShowMRUFileMissingTaskDlg(string fullPathMRUFileMissing, IPathCheckOptions pcoptions);
        [DispId(11)]
        void ShowMRUFileInUseTaskDlg(string fullPathMRUFileInUse, IPathCheckOptions pcoptions);
        [DispId(12)]
        void ShowEmptyPathTaskDlg(IPathCheckOptions pcoptions);
        [DispId(13)]
        void ShowPathTooLongTaskDlg(string path, IPathCheckOptions pcoptions);
        [DispId(14)]
        void ShowPervasivePathTooLongTaskDlg(string path, IPathCheckOptions pcoptions);
        [DispId(15)]
        void ShowFilenameNoDirectoryTaskDlg(string filenameNoDir, IPathCheckOptions pcoptions);
        /// <summary>
        /// The DispIds continue in hex from here: 0x10 is 16, which follows 15, and the run goes up
        /// to 0x13, which is 19, with no gap.
        /// </summary>
        [DispId(0x10)]
        void ShowDatabaseExistsTaskDlg(string fullPathToDataFile, IPathCheckOptions pcoptions);
        [DispId(0x11)]
        void ShowInvalidFileExtensionTaskDlg(string invalidFilenameExt, string requiredFilter, IPathCheckOptions pcoptions);
        [DispId(0x12)]
        void ShowCreateNonCompliantDirectoryTaskDlg(string directory, IPathCheckOptions pcoptions);
        /// <summary>
        /// Unlike the other members of this interface, this one returns a TaskDialogResult and also
        /// takes an EstimatingDataRegistryKey.
        /// </summary>
        [DispId(0x13)]
        TaskDialogResult ShowDatabaseAssociationFailedTaskDlg(EstimatingDataRegistryKey keyValue, string fullPathToDataFile, IPathCheckOptions pcoptions);
    }

    /// <summary>
    /// The attributes are listed in a different order from the other interfaces, which changes
    /// nothing; the GUID still fixes the interface's identity.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("13B8B8DE-10FD-4cc2-B9DE-0EF15946F556"), AutomationProxy(true)]
    public interface IGeneralTaskDlg
    {
        [DispId(1)]
        void ShowBadExeReinstallTaskDlg(EstimatingDataRegistryKey keyValue);
        [DispId(2)]
        void ShowTypeLibRegistrationFailedTaskDlg(string typeLibName);
        [DispId(3)]
        void ShowCreateComponentFailedTaskDlg(string componentName);
        [DispId(4)]
        void ShowRegionalSettingsFailedTaskDialog(EstimatingDataRegistryKey keyValue, string errorMessage);
        [DispId(5)]
        void ShowRequiresElevationTaskDlg(EstimatingDataRegistryKey keyValue, string taskName);
        [DispId(6)]
        void ShowRequiresAdminRightsTaskDlg(EstimatingDataRegistryKey keyValue, string taskName);
        /// <summary>
        /// On a COM-visible interface, a string array is marshalled as a SAFEARRAY of BSTR by
        /// default.
        /// </summary>
        [DispId(7)]
        void ShowMissingRegistryKeysOrValuesTaskDlg(string[] missingRegistryKeys);
        [DispId(8)]
        void ShowRequiresAdminOrElevationGeneralTaskDlg(string taskName);
        [DispId(9)]
        void ShowLaunchProgramFailedTaskDlg(string program, string message);
        [DispId(10)]
        void ShowAddressBookSelectionTaskDlg();
        [DispId(11)]
        void ShowLaunchFirstTimeTaskDlg(EstimatingDataRegistryKey keyValue);
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("E8E6EB08-3446-404d-B3E5-C8473F317CC6")]
    public interface IHelpFileTaskDlg
    {
        [DispId(1)]
        void ShowNoHelpTaskDialog();
        [DispId(2)]
        void ShowHelpMissingTaskDialog(string fullPathHelpFile);
        [DispId(3)]
        void ShowHelpFailedTaskDialog(string fullPathHelpFile, string topic);
        [DispId(4)]
        void ShowHTMLFileMissingTaskDialog(string url);
        [DispId(5)]
        void ShowWebBrowserFailedTaskDialog(string url);
    }

    /// <summary>
    /// Apart from ShowRetryDemoOptionTaskDlg, the members take no arguments or just a day count, an
    /// error id or an error message.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("5F3159B2-07A9-4bf0-B316-2090A3E98C5A")]
    public interface ILicenseMgrTaskDlg
    {
        /// <summary>
        /// This is the only member of this interface that returns a value, an ActivationDlgOption.
        /// </summary>
        [DispId(1)]
        ActivationDlgOption ShowRetryDemoOptionTaskDlg(bool allowDemo);
        [DispId(2)]
        void ShowFailedCreateInstallerTaskDlg();
        [DispId(3)]
        void ShowFailedToCreateActivatorTaskDlg();
        [DispId(4)]
        void ShowFailedToActivateTaskDlg();
        [DispId(5)]
        void ShowDemoTaskDlg(int numDaysLeft);
        [DispId(6)]
        void ShowCommuterTaskDlg(int numDaysLeft);
        [DispId(7)]
        void ShowActiveOwnerFailedTaskDlg();
        [DispId(8)]
        void ShowLicenseMgrTaskDlg();
        [DispId(9)]
        void ShowLicenseMgrErrorIdTaskDlg(int errorId);
        [DispId(10)]
        void ShowLicenseMgrErrorMsgTaskDlg(string errorMsg);
        [DispId(11)]
        void ShowFailedToAuthenticateTaskDlg();
        [DispId(12)]
        void ShowProtectionDeviceFailureTaskDlg();
        [DispId(13)]
        void ShowLicenseExpiredTaskDlg();
        [DispId(14)]
        void ShowNoProtectionDeviceAndUnableObtainLicenseTaskDlg();
        [DispId(15)]
        void ShowNoProtectionDeviceAndAllLicensesInUseTaskDlg();
        [DispId(0x10)]
        void ShowProtectionDeviceNotFoundTaskDlg();
        [DispId(0x11)]
        void ShowNoProtectionDeviceAndNoServerLicenseTaskDlg();
        [DispId(0x12)]
        void ShowNoProtectionDeviceAndNetworkErrorTaskDlg();
        [DispId(0x13)]
        void ShowNoLicenseAvailableForApplicationTaskDlg();
        /// <summary>
        /// This DispId is written in decimal but keeps the sequence: 0x13 is 19 and 0x15 is 21.
        /// </summary>
        [DispId(20)]
        void ShowNetworkErrorFindServerTaskDlg();
        [DispId(0x15)]
        void ShowLicenseServerNotFoundTaskDlg();
        [DispId(0x16)]
        void ShowAllLicensesInUseTaskDlg();
    }
}
