using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Sage.EstUserAccountControl.FileDialogs.Internal;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using Sage.EstUserAccountControl.Techcom;
using Sage.EstUserAccountControl.Settings;
using Sage.Configuration;
using Sage.IO;
using Sage.UserInteraction.TaskDialog;
using Sage.EstUserAccountControl.Internal;

namespace Sage.EstUserAccountControl.Messages
{
    /// <summary>
    /// Static entry points that build and show task dialogs for file and path check failures; each
    /// method shows one dialog. A caller gets its choice back only from methods that return a
    /// TaskDialogResult or that set the TryAgain flag on the options.
    /// </summary>
    public static class FileSystemTaskDialog
    {
        #region Invalid Chars in File/Path TaskDialogs

        /// <summary>
        /// Displays a Verification Failure Dialog that a filename has invalid characters
        /// </summary>
        /// <param name="invalidFilename">file name that has invalid characters</param>
        /// <param name="options">Pass in PathCheckOptions for options to pass to the Task Dialog</param>
        public static void ShowInvalidCharsInFileTaskDlg(string invalidFilename, IPathCheckOptions options)
        {
            // The invalid-character list comes from PathString, so the message always matches the
            // characters that check uses.
            string invalidChars = PathString.GetInvalidFileNameString();
            string mainInstruction = string.Format(
                FileSystemStrings.InvalidCharsInFilenameTaskDlg_MainInstruction, invalidFilename);
            string content = string.Format(
                FileSystemStrings.InvalidCharsInFilenameTaskDlg_Content, invalidChars);

            TaskDialogSetup taskDialog = new TaskDialogSetup();
            taskDialog.MainInstructionText = mainInstruction;
            taskDialog.ContentText = content;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.InvalidCharsInFilenameTaskDlg;
            // A direct cast, so options must be a PathCheckOptions. Any other IPathCheckOptions
            // throws InvalidCastException, unlike the ParentWindowWrapper used in other methods.
            taskDialog.ParentWindow = ((PathCheckOptions)options).ParentWindow;
            HyperlinkBuilders.BuildFileAccessHyperLink(taskDialog, "UAC_Common_Topics/File_Path_Requirements.htm");

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a Path has invalid characters
        /// </summary>
        /// <param name="invalidPath">path name that has invalid characters</param>
        /// <param name="options">Pass in PathCheckOptions for options to pass to the Task Dialog</param>
        public static void ShowInvalidCharsInPathTaskDlg(string invalidPath, IPathCheckOptions options)
        {
            // The invalid-character list comes from PathString, so the message always matches the
            // characters that check uses.
            string invalidChars = PathString.GetInvalidPathString();
            string mainInstruction = string.Format(
                FileSystemStrings.InvalidCharsInPathTaskDlg_MainInstruction, invalidPath);
            string content = string.Format(
                FileSystemStrings.InvalidCharsInPathTaskDlg_Content, invalidChars);

            TaskDialogSetup taskDialog = new TaskDialogSetup();
            taskDialog.MainInstructionText = mainInstruction;
            taskDialog.ContentText = content;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.InvalidCharsInPathTaskDlg;
            // A direct cast, so options must be a PathCheckOptions. Any other IPathCheckOptions
            // throws InvalidCastException, unlike the ParentWindowWrapper used in other methods.
            taskDialog.ParentWindow = ((PathCheckOptions)options).ParentWindow;
            HyperlinkBuilders.BuildFileAccessHyperLink(taskDialog, "UAC_Common_Topics/File_Path_Requirements.htm");

            TaskDialogIndirect.Show(taskDialog);
        }

        #endregion

        #region General File/Path TaskDialogs

        /// <summary>
        /// Displays a Verification Failure Dialog that a filename is invalid (empty or whitespace)
        /// </summary>
        /// <param name="filename">The invalid file name</param>
        public static void ShowInvalidFilenameTaskDlg(
            string filename,
            PathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(options.ParentWindow);
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.InvalidFilenameTaskDlg_MainInstruction, filename);
            taskDialog.ContentText = FileSystemStrings.InvalidFilenameTaskDlg_Content;
            // Only Close is offered, so the caller gets no choice back from this dialog.
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Error;
            taskDialog.WindowTitleText = FileSystemStrings.InvalidFilenameTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a file is in use and not available
        /// </summary>
        /// <param name="fullPathFileInUse">The path to the file in use</param>
        public static void ShowFileInUseTaskDlg(
            string fullPathFileInUse,
            IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.FileInUseTaskDlg_MainInstruction, fullPathFileInUse);
            taskDialog.ContentText = FileSystemStrings.FileInUseTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.FileInUseTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the file on a Recent File (MRU) list no longer exists
        /// </summary>
        /// <param name="fullPathMRUFileMissing">The Recent File (MRU) file location</param>
        public static void ShowMRUFileMissingTaskDlg(string fullPathMRUFileMissing, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.MRUFileMissingTaskDlg_MainInstruction, fullPathMRUFileMissing);
            taskDialog.ContentText = FileSystemStrings.MRUFileMissingTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.MRUFileMissingTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the file on a Recent File (MRU) list is in use
        /// </summary>
        /// <param name="fullPathMRUFileInUse">The Recent File (MRU) file location</param>
        public static void ShowMRUFileInUseTaskDlg(string fullPathMRUFileInUse, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.MRUFileInUseTaskDlg_MainInstruction, fullPathMRUFileInUse);
            taskDialog.ContentText = FileSystemStrings.MRUFileInUseTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.MRUFileInUseTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }


        #endregion

        #region File/Path Dialogs

        /// <summary>
        /// Display a Verification Failure Dialog that the file has an invalid extension.
        /// </summary>
        /// <param name="invalidFilenameExt">The file with the invalid extension</param>
        /// <param name="requiredFilter">The filter used by the dialog to determine valid file extensions</param>
        /// <param name="options">Path Check Options</param>
        public static void ShowInvalidFileExtensionTaskDlg(string invalidFilenameExt,
            string requiredFilter, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.InvalidFileExtensionTaskDlg_MainInstruction, invalidFilenameExt);
            taskDialog.ContentText = FileSystemStrings.InvalidFileExtensionTaskDlg_Content;
            // OpenFileDialog is checked before SaveFileDialog, so if both flags are set the
            // open-file wording wins. With neither set, generic text is used.
            if ((options as PathCheckOptions).GetFlagValue(PathCheckFlags.OpenFileDialog))
            {
                taskDialog.ExpandedInformationText =
                    FileSystemStrings.InvalidFileExtensionTaskDlgOpenFile_ExpandedInformation;
            }
            else if ((options as PathCheckOptions).GetFlagValue(PathCheckFlags.SaveFileDialog))
            {
                taskDialog.ExpandedInformationText =
                    FileSystemStrings.InvalidFileExtensionTaskDlgSaveFile_ExpandedInformation;
            }
            else
            {
                taskDialog.ExpandedInformationText =
                    FileSystemStrings.InvalidFileExtensionTaskDlg_ExpandedInformation;
            }

            List<string> validExtensionsList = FileDlgUtils.CreateValidExtensionList(requiredFilter);
            // With an empty or unusable filter the list of valid extensions is left out, so only
            // the base text is shown.
            if (validExtensionsList.Count > 0)
            {
                // This appends to whichever expanded text was chosen above, so that text must
                // already be set at this point.
                taskDialog.ExpandedInformationText += FileSystemStrings.ValidFileExtensionsInclude;
                taskDialog.ExpandedInformationText +=
                    FileDlgUtils.CreateValidExtensionString(validExtensionsList);
            }
            taskDialog.CommonButtons = TaskDialogCommonButtons.TryAgain | TaskDialogCommonButtons.Cancel;
            taskDialog.WindowTitleText = FileSystemStrings.InvalidFileExtensionTaskDlg;

            // The TryAgain flag on the options is the only way the caller learns the choice, since
            // this method returns nothing. It is set on every call and cleared by Cancel or any
            // other close, so a stale true never survives a second failure.
            TaskDialogResult result = TaskDialogIndirect.Show(taskDialog);
            (options as PathCheckOptions).SetFlagValue(PathCheckFlags.TryAgain, (result == TaskDialogResult.Retry));
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a directory must be created in compliance
        /// </summary>
        /// <param name="directory">Directory path that cannot be created</param>
        public static void ShowCreateNonCompliantDirectoryTaskDlg(string directory, IPathCheckOptions options)
        {
            if (UserGeneralSettings.Settings.ShowCreateNonCompliantDirectory)
            {
                TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
                // The "don't show again" box starts checked. Its state after closing is written
                // back to the setting, so leaving it checked keeps the dialog showing next time
                // and clearing it turns the dialog off.
                taskDialog.Flags |= TaskDialogFlags.VerificationFlagChecked;
                taskDialog.MainInstructionText = string.Format(
                    FileSystemStrings.CreateNonCompliantDirectoryTaskDlg_MainInstruction, directory);
                taskDialog.ContentText = FileSystemStrings.CreateNonCompliantDirectoryTaskDlg_Content;
                taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
                taskDialog.MainIcon = TaskDialogIcon.Warning;
                taskDialog.WindowTitleText = FileSystemStrings.CreateNonCompliantDirectoryTaskDlg;

                TaskDialogIndirect.Show(taskDialog);

                // This is read after Show returns, because the dialog updates the verification
                // flag only when it closes.
                UserGeneralSettings.Settings.ShowCreateNonCompliantDirectory = taskDialog.GetFlagValue(TaskDialogFlags.VerificationFlagChecked);
            }
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that one of the directories for the Estimating Database is missing
        /// </summary>
        /// <param name="keyValue">The type of database missing</param>
        /// <param name="fullPathToDataFile">The full path to the Database temp file</param>
        /// <param name="options">Path Check Options</param>
        public static TaskDialogResult ShowDatabaseAssociationFailedTaskDlg(EstimatingDataRegistryKey keyValue,
            string fullPathToDataFile, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            // Only PEWin and BOWin set text and buttons. For any other key the dialog shows just
            // the icon and title. BOWin offers no No button, so its callers only need to handle
            // Yes and Cancel.
            if (keyValue == EstimatingDataRegistryKey.PEWin)
            {
                taskDialog.MainInstructionText = string.Format(
                    FileSystemStrings.DatabaseAssociationTaskDlgPeWin_MainInstruction, fullPathToDataFile);
                taskDialog.ContentText = FileSystemStrings.DatabaseAssociationTaskDlgPeWin_Content;
                taskDialog.ExpandedControlText = FileSystemStrings.DatabaseAssociationTaskDlgPeWin_ExpandedInformation;
                taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel;
            }
            else if (keyValue == EstimatingDataRegistryKey.BOWin)
            {
                taskDialog.MainInstructionText = string.Format(
                    FileSystemStrings.DatabaseAssociationTaskDlgBoWin_MainInstruction, fullPathToDataFile);
                taskDialog.ContentText = FileSystemStrings.DatabaseAssociationTaskDlgBoWin_Content;
                taskDialog.ExpandedControlText = FileSystemStrings.DatabaseAssociationTaskDlgBoWin_ExpandedInformation;
                taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.Cancel;
            }
            taskDialog.MainIcon = TaskDialogIcon.Question;
            taskDialog.WindowTitleText = FileSystemStrings.DatabaseAssociationTaskDlg;

            TaskDialogResult result = TaskDialogIndirect.Show(taskDialog);
            return result;
        }

        /// <summary>
        /// Displays a TaskDlg explaining that a directory could not be created due to insuficient permissions
        /// </summary>
        /// <param name="directory">directory that cannot be created</param>
        public static void ShowCreateDirectoryFailedTaskDlg(string directory, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(FileSystemStrings.
                CreateDirectoryFailedTaskDlg_MainInstruction, directory);
            taskDialog.ContentText = FileSystemStrings.CreateDirectoryFailedTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Stop;
            taskDialog.WindowTitleText = FileSystemStrings.CreateDirectoryFailedTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Display a Verification Failure Dialog that the directory does not exist.
        /// </summary>
        /// <param name="directory">The directory that does not exist</param>
        public static TaskDialogResult ShowDirectoryNotFoundTaskDlg(string directory, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.WindowTitleText = FileSystemStrings.DirectoryNotFoundTaskDlg;

            // The CanCreateDirectory flag decides both the wording and the buttons. Without it
            // only Close is shown, so the create branch below can never run.
            if (PathCheckOptions.GetFlagValue(PathCheckFlags.CanCreateDirectory, options))
            {
                taskDialog.MainInstructionText = string.Format(
                    FileSystemStrings.DirectoryNotFoundTaskDlg_MainInstruction, directory);
                taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
                taskDialog.MainIcon = TaskDialogIcon.Question;
            }
            else
            {
                taskDialog.MainInstructionText = string.Format(
                    FileSystemStrings.DirectoryNotFoundNoCreateTaskDlg_MainInstruction, directory);
                taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
                taskDialog.MainIcon = TaskDialogIcon.Warning;
            }

            TaskDialogResult msgDialogResult = TaskDialogIndirect.Show(taskDialog);

            // Every answer but Yes maps to Cancel, including No, Close and a dismissed dialog, so
            // callers only need to check for OK.
            if (msgDialogResult != TaskDialogResult.Yes)
            {
                return TaskDialogResult.Cancel;
            }
            else
            {
                try
                {
                    // The directory is created only after an explicit Yes, which the dialog offers
                    // only when CanCreateDirectory is set. Any exception from the create is
                    // swallowed here; the user sees the failure dialog and the caller gets Cancel.
                    Directory.CreateDirectory(directory);
                    // OK, never Yes, tells the caller that the directory now exists.
                    return TaskDialogResult.OK;
                }
                catch
                {
                    ShowCreateDirectoryFailedTaskDlg(directory, options);
                    return TaskDialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the file does not exist
        /// </summary>
        /// <param name="fullPathToFile">The file that does not exist</param>
        public static void ShowFileNotFoundTaskDlg(string fullPathToFile)
        {
            // This overload passes the shared notification options, which supply the parent window
            // and flags when the caller has none.
            ShowFileNotFoundTaskDlg(fullPathToFile, PathCheckOptions.NotificationOption);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the file does not exist
        /// </summary>
        /// <param name="fullPathToFile">The file that does not exist</param>
        public static void ShowFileNotFoundTaskDlg(string fullPathToFile, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.FileNotFoundTaskDlg_MainInstruction, fullPathToFile);
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.FileNotFoundTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a path is empty
        /// </summary>
        public static void ShowEmptyPathTaskDlg(IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = FileSystemStrings.PathBlankTaskDlg_MainInstruction;
            taskDialog.ContentText = FileSystemStrings.PathBlankTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.PathBlankTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a path is not valid.
        /// </summary>
        /// <param name="fullPath">The path to the file that is not valid</param>
        /// <param name="message">The message state the why the path is invalid</param>
        public static void ShowInvalidPathTaskDlg(string fullPath, string message, IPathCheckOptions options)
        {

            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(FileSystemStrings.InvalidPathFileTaskDlg_MainInstruction, fullPath);
            // A null or empty reason is replaced so the format below never shows a blank gap.
            if (string.IsNullOrEmpty(message))
            {
                message = FileSystemStrings.NoAdditionalErrorMessage;
            }
            // This overwrites the main instruction set just above, so only this combined text of
            // path and reason is shown.
            taskDialog.MainInstructionText = string.Format(FileSystemStrings.InvalidPathFileTaskDlg_Content, fullPath, message);
            taskDialog.ContentText = FileSystemStrings.InvalidPathFileTaskDlg_ExpandedInformation;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.InvalidPathFileTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the path is too long
        /// </summary>
        /// <param name="path">The full path of the file that is too long</param>
        public static void ShowPathTooLongTaskDlg(string path, IPathCheckOptions options)
        {
            // The short path form is shown so the message stays readable even when the full path
            // is very long.
            string shortPath = PathString.ConvertToShortPath(path);

            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.PathTooLongTaskDlg_MainInstruction, shortPath, PathUtils.MaxPath, path.Length);
            taskDialog.ContentText = FileSystemStrings.PathTooLongTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Error;
            taskDialog.WindowTitleText = FileSystemStrings.PathTooLongTaskDlg;
            HyperlinkBuilders.BuildFileAccessHyperLink(taskDialog, "UAC_Common_Topics/File_Path_Requirements.htm");

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the path is too long to create
        /// </summary>
        /// <param name="path">The full path of the file that is too long</param>
        public static void ShowPervasivePathTooLongTaskDlg(string path, IPathCheckOptions options)
        {
            string shortPath = PathString.ConvertToShortPath(path);

            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.PathTooLongPervasiveTaskDlg_MainInstruction, shortPath, PathUtils.MaxPath, path.Length);
            taskDialog.ContentText = FileSystemStrings.PathTooLongTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Error;
            taskDialog.WindowTitleText = FileSystemStrings.PathTooLongPervasiveTaskDlg;
            HyperlinkBuilders.BuildFileAccessHyperLink(taskDialog, "UAC_Common_Topics/File_Path_Requirements.htm");

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the database file already exists
        /// </summary>
        /// <param name="fullPathToDataFile">The path to the database file</param>
        public static void ShowDatabaseExistsTaskDialog(string fullPathToDataFile, IPathCheckOptions options)
        {
            string shortdataFilePath = PathString.ConvertToShortPath(fullPathToDataFile);

            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            // The full path is formatted here, not the short form computed above.
            // PathUtils.MaxPath is passed as an extra format argument and is ignored unless the
            // resource text refers to it.
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.DatabaseExistsTaskDlg_MainInstruction, fullPathToDataFile, PathUtils.MaxPath);
            taskDialog.ContentText = FileSystemStrings.DatabaseExistsTaskDlg_Content;
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.DatabaseExistsTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that the full path is missing and only the filename was specified
        /// </summary>
        /// <param name="filenameNoDir">filename only</param>
        public static void ShowFilenameNoDirectoryTaskDlg(string filenameNoDir, IPathCheckOptions options)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));
            taskDialog.MainInstructionText = string.Format(
                FileSystemStrings.FilenameNoDirectoryTaskDlg_MainInstruction, filenameNoDir);
            taskDialog.CommonButtons = TaskDialogCommonButtons.Close;
            taskDialog.MainIcon = TaskDialogIcon.Warning;
            taskDialog.WindowTitleText = FileSystemStrings.FilenameNoDirectoryTaskDlg;

            TaskDialogIndirect.Show(taskDialog);
        }

        #endregion

        #region Windows Vista File/Path Dialogs

        /// <summary>
        /// Displays a Verification Failure Dialog that a file cannot be opened because it is BO-protected
        /// </summary>
        /// <param name="nonCompliantPath">The BO-protected file to be opened</param>
        public static TaskDialogResult ShowOpenNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions options)
        {
            return showFileSystemNonCompliantFileTaskDlg(nonCompliantPath, options, 
                "OpenVistaFileWinTaskDlg", "Estimating_UAC_Messages/File_Access_Error.htm");
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a file cannot be overwritten because it is BO-protected
        /// </summary>
        /// <param name="nonCompliantPath">The BO-protected file to be overwritten</param>
        public static TaskDialogResult ShowSaveNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions options)
        {
            return showFileSystemNonCompliantFileTaskDlg(nonCompliantPath, options, 
                "SaveVistaFileWinTaskDlg", "Estimating_UAC_Messages/File_Save_Error.htm");
        }

        /// <summary>
        /// Displays a Verification Failure Dialog that a directory cannot be selected as a save location because it is BO-protected
        /// </summary>
        /// <param name="nonCompliantPath">The BO-protected location</param>
        public static TaskDialogResult ShowBrowseNonCompliantFileTaskDlg(string nonCompliantPath, IPathCheckOptions options)
        {
            return showFileSystemNonCompliantFileTaskDlg(nonCompliantPath, options, 
                "BrowseVistaFileWinTaskDlg", "Estimating_UAC_Messages/File_Location_Error_(Estimating).htm");
        }

        /// <summary>
        /// The resourceBase is a key prefix. The "_Content" and "_MainInstruction" strings and the
        /// window title are all looked up from it, so a new base needs all three resource entries,
        /// or GetString returns null.
        /// </summary>
        private static TaskDialogResult showFileSystemNonCompliantFileTaskDlg(string nonCompliantPath,
            IPathCheckOptions options, string resourceBase, string topic)
        {
            TaskDialogSetup taskDialog = new TaskDialogSetup(new ParentWindowWrapper(options));

            // On non-Vista environments there is no specific information on why a file is 
            // restricted, so a generic message and help topic are shown instead.
            if (!WindowsVersionHelper.IsWindowsVista())
            {
                resourceBase = "OpenSaveBrowseNonVistaTaskDlg";
                topic = "Estimating_UAC_Messages/Reserved_File_Access_Error.htm";
            }

            taskDialog.ContentText = FileSystemStrings.ResourceManager.GetString(string.Format("{0}_Content", resourceBase));

            // A newly built setup has no expanded text, so in practice the generic expanded
            // information is always used here.
            if(string.IsNullOrEmpty(taskDialog.ExpandedInformationText))
            {
                taskDialog.ExpandedInformationText = FileSystemStrings.GenericFile_ExpandedInformation;
            }

            string format = FileSystemStrings.ResourceManager.GetString(string.Format("{0}_MainInstruction", resourceBase));
            // An empty path is replaced by placeholder text so the message never shows a blank
            // where the name should be.
            if (string.IsNullOrEmpty(nonCompliantPath))
            {
                taskDialog.MainInstructionText = string.Format(format, FileSystemStrings.EmptyPath);
            }
            else
            {
                taskDialog.MainInstructionText = string.Format(format, nonCompliantPath);
            }
            return showFileSystemTaskDlg(taskDialog, options, 
                FileSystemStrings.ResourceManager.GetString(resourceBase), topic);
        }

        /// <summary>
        /// This applies the parts common to all restricted-location dialogs: the Stop icon, the
        /// title, the buttons and the help link. Its return value is the button the user pressed.
        /// </summary>
        private static TaskDialogResult showFileSystemTaskDlg(TaskDialogSetup setup, IPathCheckOptions options, string windowTitleText, string topic)
        {
            setup.MainIcon = TaskDialogIcon.Stop;
            setup.WindowTitleText = windowTitleText;
            // The TryAgain flag is read here as an input, which asks for a retry dialog. This
            // differs from the extension dialog, which writes the flag as an output.
            if (PathCheckOptions.GetFlagValue(PathCheckFlags.TryAgain, options))
            {
                // The retry wording is added to the title so it matches the Try Again button.
                setup.WindowTitleText += string.Format(" {0}", FileSystemStrings.TryAgain);
                setup.CommonButtons = TaskDialogCommonButtons.TryAgain | TaskDialogCommonButtons.Cancel;
            }
            else
            {
                setup.CommonButtons = TaskDialogCommonButtons.Close;
            }

            // With no topic, no help link is added.
            if (!string.IsNullOrEmpty(topic))
            {
                HyperlinkBuilders.BuildFileAccessHyperLink(setup, topic);
            }

            return TaskDialogIndirect.Show(setup);
        }

        #endregion
    }
}
