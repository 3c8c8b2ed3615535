namespace Sage.EstUserAccountControl.PathChecker
{
    using System;
    using System.IO;
    using System.Security;
    using System.Runtime.InteropServices;
    using Sage.IO;
    using Sage.Configuration;
    using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
    using TaskDialogResult = Sage.UserInteraction.TaskDialog.TaskDialogResult;
    
    /// <summary>
    /// Path checking class for triggering notification as to whether or not a path
    /// is UAC compliant and if it is not to provide the proper compliant directory.
    /// </summary>
    /// <remarks>This class is COM creatable for use in our VBA based codes.</remarks>
    [ComVisible(true)]
    [ProgId("Sage.EstimatingPathChecker")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B20E552A-CC88-4b74-B2D4-A417A8918116")]
	public class EstimatingPathChecker : IPathChecker
	{
        /// <summary>
        /// Falls back to the estimating default data folder when the caller supplies none.
        /// </summary>
        internal static void CheckInitialFolder(ref string initialFolder)
        {
            EstimatingPathChecker.CheckInitialFolder(ref initialFolder, Paths.Estimating.DefaultDataFolder);
        }

        internal static void CheckInitialFolder(ref string initialFolder, string defaultFolder)
        {
            string selectedFile = null;
            CheckInitialFolder(ref initialFolder, ref selectedFile, defaultFolder);
        }

        /// <summary>
        /// When selectedFile carries a directory, that directory replaces initialFolder and
        /// selectedFile is cut down to its bare name. If the folder fails the check, defaultFolder
        /// is used, or the estimating default data folder when defaultFolder is null or empty.
        /// </summary>
        internal static void CheckInitialFolder(ref string initialFolder, ref string selectedFile, string defaultFolder)
        {
            // Only PathIsDirectory is set here, so whether a dialog appears depends on what
            // PathCheckOptions.Empty holds for Notify.
            PathCheckOptions pcoptions = PathCheckOptions.Empty;
            pcoptions.SetFlagValue(PathCheckFlags.PathIsDirectory, true);

            if (PathString.ContainsPathSeparator(selectedFile))
            {
                initialFolder = PathString.GetDirectory(selectedFile);
                if (!EstimatingPathChecker.CheckFolder(initialFolder, pcoptions))
                {
                    if (!string.IsNullOrEmpty(defaultFolder))
                    {
                        initialFolder = defaultFolder;
                    }
                    else
                    {
                        initialFolder = Paths.Estimating.DefaultDataFolder;
                    }
                }

                // Runs whether or not the folder passed, so selectedFile never keeps a directory
                // part after this branch.
                selectedFile = PathString.GetFileName(selectedFile);
            }
            else if (!EstimatingPathChecker.CheckFolder(initialFolder, pcoptions))
            {
                if (!string.IsNullOrEmpty(defaultFolder))
                {
                    initialFolder = defaultFolder;
                }
                else
                {
                    initialFolder = Paths.Estimating.DefaultDataFolder;
                }
            }
        }

        /// <summary>
        /// A file that fails the check keeps its name but is moved into the per-user data folder.
        /// For example, a rejected file named Job.est is redirected to Job.est inside UserData. A
        /// null or empty name becomes "".
        /// </summary>
        internal static void CheckInitialFile(ref string initialFile)
        {
            PathCheckOptions pcoptions = PathCheckOptions.Empty;
            pcoptions.SetFlagValue(PathCheckFlags.PathIsFile, true);

            if (!EstimatingPathChecker.CheckFile(initialFile, pcoptions))
            {
                if (!string.IsNullOrEmpty(initialFile))
                {
                    initialFile = Paths.Estimating.GetFolderPathItem(EstimatingSpecialFolder.UserData, PathString.GetFileName(initialFile));
                }
                else
                {
                    initialFile = "";
                }
            }
        }

        /// <summary>
        /// Reads the machine-wide BypassPathCheck value once per process. It matches "1" ignoring
        /// case. A missing key, a missing value or any registry error leaves checks enforced.
        /// </summary>
        static EstimatingPathChecker()
        {
            try
            {
                RegistryHelper regHelper = new RegistryHelper(Microsoft.Win32.RegistryHive.LocalMachine, Settings.WindowsRegistrySettings.PrecisionRegKey);
                m_bypassFlagValue = (0 == string.Compare(regHelper.GetKeyValue("BypassPathCheck"), "1", true, System.Globalization.CultureInfo.CurrentCulture));
            }
            catch
            {
                m_bypassFlagValue = false;
            }
        }

        /// <summary>
        /// Creates a new default PathCheckOptions object 
        /// </summary>
        /// <returns></returns>
        private IPathCheckOptions CreatePathCheckOptions()
        {
            return PathCheckOptions.Empty;
        }

        /// <summary>
        /// Room reserved for the database engine when it creates a directory. CheckNewDatabaseFile
        /// subtracts it from the maximum path length.
        /// </summary>
        const int m_pervasiveCreateDirLength = 39;
        static bool m_bypassFlagValue = false;

        static bool ShouldBypassPathCheck()
        {
            return m_bypassFlagValue;
        }

        /// <summary>
        /// Checks to see if all of the paths given in the paths array is valid.  Shows a 
        /// Message will be displayed indicating which paths are not compliant.
        /// </summary>
        /// <param name="pathsArr">An array of strings containing the full path locations of directories to check to see if it is
        /// valid - i.e. a CAD or Data path.</param>
        /// <param name="options"></param>
        /// <returns>True if the path is valid and false otherwise.</returns>
        public static bool CheckPaths(string[] pathsArr, PathCheckOptions options)
        {
            // An empty or null list counts as a failure, not as vacuously valid.
            if (pathsArr == null || pathsArr.Length == 0)
            {
                return false;
            }
            
            // Stops at the first failing path, so at most one dialog is shown per call.
            foreach (string path in pathsArr)
            {
                if (!CheckPath(path, options))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the given folder and ensures that it is a valid UAC compliant folder
        /// Will attempt to uncheck PathNotCompliant but the option is not guaranteed.
        /// </summary>
        /// <param name="fullPathToFolder">the full path location of the directory to check to see if it is
        /// valid - i.e. a CAD or Data path.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        /// <returns>True if the path is valid and false otherwise.</returns>
        public static bool CheckFolder(string fullPathToFolder, PathCheckOptions options)
        {
            // Overwrites the caller's options object: after this call, that object has
            // PathIsDirectory set and PathIsFile cleared.
            options.SetFlagValue(PathCheckFlags.PathIsDirectory, true);
            options.SetFlagValue(PathCheckFlags.PathIsFile, false);
            return CheckPath(fullPathToFolder, options);
        }

        /// <summary>
        /// Checks to see if the path given is valid on a file system level taking care to look if the file exists
        /// and is contained on a compliant UAC path. This method is checking a full path to file.
        /// </summary>
        /// <param name="fullPathToFile">the full path location of the file to check to see if it is
        /// valid - i.e. a CAD or Data path.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        /// <returns>True if the path is valid and false otherwise.</returns>
        public static bool CheckFile(string fullPathToFile, PathCheckOptions options)
        {
            // Mutates the caller's options in the same way, with the two flags reversed.
            options.SetFlagValue(PathCheckFlags.PathIsDirectory, false);
            options.SetFlagValue(PathCheckFlags.PathIsFile, true);
            return CheckPath(fullPathToFile, options);
        }

        /// <summary>
        /// Checks to see if the path given is valid on a file system level taking care to look if the path
        /// is contained on a compliant UAC path, and whether or not it is.  Otherwise, it shows a 
        /// TaskDialog indicating the precise issue.
        /// </summary>
        /// <param name="fullPath">the full path location of the directory to check to see if it is
        /// valid - i.e. a CAD or Data path.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        /// <returns>True if the path is valid and false otherwise.</returns>
        public static bool CheckPath(string fullPath, PathCheckOptions options)
        {
            // The order matters. Constructing PathString raises the exceptions the catch block
            // maps to dialogs. The root test comes before the existence test, and compliance is
            // tested last. A root path is rejected unless the registry bypass is set.
            try
            {
                //If this doesn't throw an exception, it is at least valid - wether it is compliant is tried next
                PathString testPath = new PathString(fullPath);
                if (PathUtils.IsRoot(fullPath))
                {
                    if (!ShouldBypassPathCheck())
                    {
                        ShowFileSystemTaskDialog(fullPath, options);
                        return false;
                    }
                }
                // Existence is tested on the directory part, so a file path is judged by the
                // folder that holds it.
                string pathToTest = PathString.GetAbsoluteDirectory(fullPath);
                if (!Directory.Exists(pathToTest))
                {
                    // A missing directory passes only when the user answers OK in the not-found
                    // dialog. With Notify off, that dialog returns false, so a missing directory
                    // always fails silently.
                    if (!ShowDirectoryNotFoundTaskDialog(pathToTest, options))
                    {
                        return false;
                    }
                }
                // A path that could be redirected by file-system virtualization, or that is
                // outside the writable locations, fails unless the bypass is set. With the bypass
                // set, the path is accepted without further checks.
                if (PathUtils.PathCanPotentiallyBeVirtualized(pathToTest) ||
                    !PathUtils.IsValidNonVistaUACPath(fullPath))
                {
                    if (!ShouldBypassPathCheck())
                    {
                        ShowFileSystemTaskDialog(fullPath, options);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // ArgumentNullException must be tested before ArgumentException because it derives
                // from it. Reordering these branches would send null paths to the invalid-path
                // dialog instead.
                if (ex is System.IO.PathTooLongException)
                {
                    ShowPathTooLongTaskDialog(fullPath, options);
                }
                else if (ex is System.ArgumentNullException)
                {
                    ShowEmptyPathTaskDialog(options);
                }
                else if (ex is System.InvalidOperationException)
                {
                    ShowFilenameNoDirectoryTaskDialog(fullPath, options);
                }
                else if (ex is System.ArgumentException)
                {
                    if (PathString.HasInvalidCharacters(fullPath))
                    {
                        ShowInvalidCharsInPathTaskDlg(fullPath, options);
                    }
                    else
                    {
                        ShowInvalidPathTaskDialog(fullPath, ex.Message, options);
                    }
                }
                else
                {
                    // Any other exception is reported as a non-compliant location.
                    ShowFileSystemTaskDialog(fullPath, options);
                }
            }
            return false;
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the path given contains characters that are not 
        /// valid on the windows OS file system.
        /// </summary>
        /// <param name="fullPath">The string that contains characters that are not valid on the
        /// windows OS file system.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowInvalidCharsInPathTaskDlg(string fullPath, PathCheckOptions options)
        {
            // Every Show method is silent when options is null or Notify is off. This lets callers
            // run the same check path with or without UI.
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return;
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowInvalidCharsInPathTaskDlg(fullPath, options);
            // Clears TryAgain, because retrying cannot fix bad characters without user edits.
            options.SetFlagValue(PathCheckFlags.TryAgain, false);
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the filename given contains characters that are not 
        /// valid on the windows OS file system.
        /// </summary>
        /// <param name="fullPath">The string that contains a filename with characters that are not valid on the
        /// windows OS file system including pathnames.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowInvalidCharsInFileTaskDlg(string fullPath, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return;
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowInvalidCharsInFileTaskDlg(fullPath, options);
            options.SetFlagValue(PathCheckFlags.TryAgain, false);
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the filename given contains characters that are not 
        /// valid on the windows OS file system.
        /// </summary>
        /// <param name="filename">The string that contains a filename with characters that are not valid on the
        /// windows OS file system.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowInvalidFilenameTaskDlg(string filename, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return;
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowInvalidFilenameTaskDlg(filename, options);
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the full path given is not a valid directory name.
        /// </summary>
        /// <param name="fullPath">The full path to a folder that is supposed to exist.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        /// <returns></returns>
        public static bool ShowDirectoryNotFoundTaskDialog(string fullPath, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return false; //they don't want to be notified -> so let's just return false
            }
            // A missing directory that is also non-compliant gets the compliance dialog instead of
            // the not-found dialog, unless the bypass is set.
            if (!PathUtils.IsValidNonVistaUACPath(fullPath) || PathUtils.PathCanPotentiallyBeVirtualized(fullPath))
            {
                if (!ShouldBypassPathCheck())
                {
                    ShowFileSystemTaskDialog(fullPath, options);
                    return false;
                }
            }
            TaskDialogResult result = Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowDirectoryNotFoundTaskDlg(fullPath, options);
            // TryAgain is cleared here; only the non-compliance dialog can set it, on a Retry
            // answer.
            options.SetFlagValue(PathCheckFlags.TryAgain, false);
            return result == TaskDialogResult.OK ? true : false;
        }

        /// <summary>
        /// Shows a taskdialog indicating the the full path to file given doesn't exist any longer.
        /// </summary>
        /// <param name="fullPathToFile">the full path eg. C:\Program Files\Sage Soaring\...</param>
        public static void ShowFileNotFoundTaskDialog(string fullPathToFile, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowFileNotFoundTaskDlg(fullPathToFile, (IPathCheckOptions)options);
        }

        /// <summary>
        /// An overload for calling a task dialog specifying that there is a problem with the file system made for COM.
        /// Adjusts the TaskDialog content based on whether or not the options specify whether or not the passed in string is 
        /// Directory or a full path to a file.
        /// </summary>
        /// <param name="fullPath">The full path to the file in the file system.</param>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowFileSystemTaskDialog(string fullPath, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
			TaskDialogResult result = TaskDialogResult.Cancel;
            // Directory-style wording wins when the options say directory or browse, or when the
            // path itself looks like a directory. Otherwise the save or open wording is chosen
            // from SaveFileDialog.
            if (options.GetFlagValue(PathCheckFlags.BrowseFolderDialog) ||
                options.GetFlagValue(PathCheckFlags.PathIsDirectory) ||
                PathString.IsDirectory(fullPath, false))
            {
				result = Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowBrowseNonCompliantFileTaskDlg(fullPath, options);
            }
            else if (options.GetFlagValue(PathCheckFlags.SaveFileDialog))
            {
				result = Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowSaveNonCompliantFileTaskDlg(fullPath, options);
            }
            else
            {
				result = Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowOpenNonCompliantFileTaskDlg(fullPath, options);
            }
            // The caller reads TryAgain after the dialog to decide whether to prompt for the path
            // again.
            options.SetFlagValue(PathCheckFlags.TryAgain, result == TaskDialogResult.Retry ? true : false);
        }

        /// <summary>
        /// Displays a task dialog indicating that the path given is not a valid windows OS file system path.
        /// </summary>
        /// <param name="fullPath">The full path string of the item that is invalid.</param>
        /// <param name="message">Then degree to which the invalid path is invalid from ArgumentException's Message Property</param>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowInvalidPathTaskDialog(string fullPath, string message, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowInvalidPathTaskDlg(fullPath, message, options);
        }

        /// <summary>
        /// Displays a task dialog indicating that the path given is empty.
        /// </summary>
        /// <param name="options">The options for how the path should be checked.</param>
        public static void ShowEmptyPathTaskDialog(PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowEmptyPathTaskDlg(options);
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the full path given is too long.
        /// </summary>
        /// <param name="path">The path that was too long to process.</param>
        public static void ShowPathTooLongTaskDialog(string path, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowPathTooLongTaskDlg(path, options);
        }

        /// <summary>
        /// Shows a TaskDialog indicating that the filename given isn't qualified with a full path. 
        /// Filenames passed to the CheckFile method must contain a path.
        /// </summary>
        /// <param name="filename">The filename that was passed to CheckFile that wasn't fully qualified with
        /// a valid pathname.</param>
        public static void ShowFilenameNoDirectoryTaskDialog(string filename, PathCheckOptions options)
        {
            if (options == null || !options.GetFlagValue(PathCheckFlags.Notify))
            {
                return; //they don't want to be notified -> so let's just return
            }
            Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowFilenameNoDirectoryTaskDlg(filename, options);
        }

		/// <summary>
		/// Returns true when the file is in use, which is the reverse sense of the other Check
		/// methods. It returns false for an empty or missing path, after showing the matching
		/// dialog when notification is on.
		/// </summary>
		public static bool CheckFileInUse(string fullPathToFile, PathCheckOptions options)
		{
			if (string.IsNullOrEmpty(fullPathToFile))
			{
				ShowEmptyPathTaskDialog(options);
				return false;
			}
			if (!File.Exists(fullPathToFile))
			{
				ShowFileNotFoundTaskDialog(fullPathToFile, options);
				return false;
			}
			bool returnVal = false;
			// Any failure to open the file for reading counts as in use, including access denial.
			try
			{
				FileStream fileStream = File.OpenRead(fullPathToFile);
				fileStream.Close();
			}
			catch
			{
				if (options.GetFlagValue(PathCheckFlags.Notify))
				{
					Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowFileInUseTaskDlg(fullPathToFile, options);
				}
				returnVal = true;
			}
			return returnVal;
		}

        /// <summary>
        /// fileExists and fileInUse let the caller tell a vanished recent-file entry from one that
        /// is locked. The method returns true only when the file exists, passes CheckFile and can
        /// be opened.
        /// </summary>
        public static bool CheckMRUFile(string fullPathToMRUFile, PathCheckOptions options, out bool fileExists, out bool fileInUse)
        {
            fileInUse = false;
            fileExists = true;
            if (string.IsNullOrEmpty(fullPathToMRUFile) || !File.Exists(fullPathToMRUFile))
            {
                fileExists = false;
                if (options.GetFlagValue(PathCheckFlags.Notify))
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowMRUFileMissingTaskDlg(fullPathToMRUFile, options);
                }
                return false;
            }

            if (!CheckFile(fullPathToMRUFile, options))
            {
                return false;
            }

            // The in-use test runs on a copy with Notify off. This suppresses its generic dialog
            // so that the recent-file-specific dialog below is shown instead, while the caller's
            // options stay unchanged.
            PathCheckOptions tempOptions = new PathCheckOptions(options);
            tempOptions.SetFlagValue(PathCheckFlags.Notify, false);

            if (CheckFileInUse(fullPathToMRUFile, tempOptions))
            {
                if (options.GetFlagValue(PathCheckFlags.Notify))
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowMRUFileInUseTaskDlg(fullPathToMRUFile, options);
                }
                fileInUse = true;
                return false;
            }
            return true;
        }

        public static bool CheckNewDatabaseFile(string fullPathToDataFile, PathCheckOptions options)
        {
            // A bare file name is refused before any file-system check.
            if (!PathString.ContainsPathSeparator(fullPathToDataFile))
            {
                ShowFilenameNoDirectoryTaskDialog(fullPathToDataFile, options);
                return false;
            }

            if (!CheckFile(fullPathToDataFile, options))
            {
                return false;
            }

            // The limit shrinks by both the reserved directory length and the file name. For
            // example, with a MaxPath of 260 and the name Est.db (6 chars), paths longer than 260
            // - 39 - 6 = 215 chars are refused.
            int maxLen = PathUtils.MaxPath - m_pervasiveCreateDirLength - PathString.GetFileName(fullPathToDataFile).Length;

            if (fullPathToDataFile.Length > maxLen)
            {
                if (options.GetFlagValue(PathCheckFlags.Notify))
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowPervasivePathTooLongTaskDlg(fullPathToDataFile, options);
                }
                return false;
            }
            // A new database must not overwrite an existing file, so existence is a failure here.
            PathString path = new PathString(fullPathToDataFile);
            if (path.Exists())
            {
                if (options.GetFlagValue(PathCheckFlags.Notify))
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowDatabaseExistsTaskDialog(fullPathToDataFile, options);
                }
                return false;
            }
            return true;
        }
        public static bool Exists(string path, PathCheckOptions options)
        {
            // A path that cannot be parsed is treated the same as one that does not exist.
            try
            {
                PathString pathStr = new PathString(path);
                if (pathStr.Exists())
                {
                    return true;
                }
            }
            catch 
            {}
            if (options.GetFlagValue(PathCheckFlags.Notify))
            {
                // Chooses the file or the directory not-found wording from the shape of the path,
                // since the path itself may not exist.
                if (PathString.IsFile(path, false))
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowFileNotFoundTaskDlg(path, (IPathCheckOptions)options);
                }
                else
                {
                    Sage.EstUserAccountControl.Messages.FileSystemTaskDialog.ShowDirectoryNotFoundTaskDlg(path, options);
                }
            }
            return false;
		}

		/// <summary>
		/// Creates a new default PathCheckOptions object 
		/// </summary>
		/// <returns></returns>
		IPathCheckOptions IPathChecker.CreatePathCheckOptions()
		{
			return CreatePathCheckOptions();
		}

		/// <summary>
		/// The COM entry points build fresh options from the notify argument, so COM callers never
		/// share option state between calls.
		/// </summary>
		bool IPathChecker.CheckFolder(string fullPathToFolder, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.CanCreateDirectory, true);
			options.SetFlagValue(PathCheckFlags.PathIsDirectory, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return CheckFolder(fullPathToFolder, options);
		}

		bool IPathChecker.CheckFolder(string fullPathToFolder, PathCheckOptions pcoptions)
		{
			return CheckFolder(fullPathToFolder, pcoptions);
		}

		bool IPathChecker.CheckFile(string fullPathToFile, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.CanCreateDirectory, true);
			options.SetFlagValue(PathCheckFlags.PathIsFile, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return CheckFile(fullPathToFile, options);
		}

		bool IPathChecker.CheckPath(string fullPath, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.CanCreateDirectory, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return CheckPath(fullPath, options);
		}

		bool IPathChecker.ValidateFilename(string file, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.PathIsFile, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			if (string.IsNullOrEmpty(file))
			{
				ShowInvalidFilenameTaskDlg(file, options);
				return false;
			}
			if (PathString.HasInvalidFilenameCharacters(file))
			{
				ShowInvalidCharsInFileTaskDlg(file, options);
				return false;
			}
			if (!PathString.ValidateFilename(file))
			{
				ShowInvalidFilenameTaskDlg(file, options);
				return false;
			}
			return true;
		}

		bool IPathChecker.ValidateFolder(string fullPathToFolder, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.PathIsDirectory, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			if (PathString.HasInvalidPathCharacters(fullPathToFolder))
			{
				ShowInvalidCharsInPathTaskDlg(fullPathToFolder, options);
				return false;
			}
			return true;
		}

		bool IPathChecker.CheckFileInUse(string fullPathToFile, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.PathIsFile, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return CheckFileInUse(fullPathToFile, options);
		}

		bool IPathChecker.CheckMRUFile(string fullPathToMRUFile, bool notify, out bool fileExists, out bool isInUse)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.PathIsFile, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return EstimatingPathChecker.CheckMRUFile(fullPathToMRUFile, options, out fileExists, out isInUse);
		}

		/// <summary>
		/// Although the parameter is named for a folder, it is passed on as the full path of the
		/// new database file.
		/// </summary>
		bool IPathChecker.CheckNewDatabaseFile(string fullPathToFolder, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.PathIsDirectory, true);
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return EstimatingPathChecker.CheckNewDatabaseFile(fullPathToFolder, options);
		}

		bool IPathChecker.Exists(string path, bool notify)
		{
			PathCheckOptions options = PathCheckOptions.Empty;
			options.SetFlagValue(PathCheckFlags.Notify, notify);
			return EstimatingPathChecker.Exists(path, options);
		}

        /// <summary>
        /// Any failure while measuring or shortening falls back to the raw database path as the
        /// title.
        /// </summary>
        string IPathChecker.CreateTitlePath(IntPtr hwnd, EstimatingDataRegistryKey keyValue, string prePathInfo, string databasePath)
        {
            try
            {
                return TryCreateTitlePath(hwnd, keyValue, prePathInfo, databasePath);
            }
            catch 
            { 
                return databasePath; 
            }
        }

        private string TryCreateTitlePath(IntPtr hwnd, EstimatingDataRegistryKey keyValue, string prePathInfo, string databasePath)
        {
            string title = Sage.Configuration.EstimatingDataRegistry.GetNameFromDataRegistryKey(keyValue);
            string fullTitle = "";
            // With no database path, the title ends in "No Database".
            if (string.IsNullOrEmpty(prePathInfo))
            {
                fullTitle = string.Format("{0} - No Database", title);
            }
            else
            {
                fullTitle = string.Format("{0} - {1} - No Database", prePathInfo, title);
            }
            if (!string.IsNullOrEmpty(databasePath))
            {
                // The trailing separator is removed so the title shows, for example, C:\Data
                // rather than C:\Data\.
                PathUtils.StripTrailingSlashIfNotRoot(ref databasePath);
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(hwnd))
                {
                    Sage.PInvoke.Rect winRect = new Sage.PInvoke.Rect();
                    Sage.PInvoke.User32.GetWindowRect(hwnd, ref winRect);
                    if (string.IsNullOrEmpty(prePathInfo))
                    {
                        fullTitle = string.Format("{0} - {1}", title, databasePath);
                    }
                    else
                    {
                        fullTitle = string.Format("{0} - {1} - {2}", prePathInfo, title, databasePath);
                    }
                    // The text is measured in the system caption font, so shortening follows the
                    // user's title-bar font.
                    System.Drawing.SizeF fullPathSize = graphics.MeasureString(fullTitle, System.Drawing.SystemFonts.CaptionFont);
                    
                    // 130 pixels are reserved for the caption buttons and icon. The character
                    // budget is the remaining width divided by the average measured character
                    // width. For example, a window 800 px wide leaves 670 px; a title measured at
                    // 900 px over 90 chars averages 10 px per char, so the title is shortened to
                    // 67 chars.
                    float titleMargin = (float)130.0;
                    if (winRect.Width - (int)titleMargin < (int)fullPathSize.Width)
                    {
                        float aveCharWidth = (float)fullPathSize.Width / (float)fullTitle.Length;
                        int charLen = (int)((winRect.Width - titleMargin) / aveCharWidth);
                        fullTitle = PathString.ConvertToShortPath(fullTitle, charLen);
                    }
                }
            }
            return fullTitle;
        }
	}
}
