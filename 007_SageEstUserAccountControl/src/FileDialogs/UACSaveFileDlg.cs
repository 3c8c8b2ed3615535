#region

using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.FileDialogs.Internal;
using Sage.EstUserAccountControl.Internal;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using Sage.PInvoke;
using Sage.EstUserAccountControl.Shell;

#endregion

namespace Sage.EstUserAccountControl.FileDialogs
{
    /// <summary>
    /// Dialog which allows the user to select a data file for saving.
    /// </summary>
    public class UACSaveFileDlg : ComCallableWrappers.IUACSaveFileDlg
    {
        #region Data members

        /// <summary>
        /// The wrapped Windows Forms dialog holds every setting; it is reused across calls to Show,
        /// so settings persist between showings.
        /// </summary>
        private readonly SaveFileDialog m_saveFileDlg = new SaveFileDialog();

        /// <summary>
        /// Owner handle passed to ShowDialog and to path-check prompts; it stays zero until Parent
        /// or SetParent is set.
        /// </summary>
        private readonly ParentWindowWrapper m_handleWrapper = new ParentWindowWrapper();

        /// <summary>
        /// When true, Show checks the starting folder and the chosen file through
        /// EstimatingPathChecker.
        /// </summary>
        private bool m_checkPaths = true;

        private bool m_checkFilters = true;

        /// <summary>
        /// Backing delegate for HelpRequested, kept so the add and remove accessors can be
        /// synchronized.
        /// </summary>
        private EventHandler m_helpRequested;

        /// <summary>
        /// Values captured before showing, put back when the dialog ends without OK so a cancelled
        /// run leaves no trace.
        /// </summary>
        private string m_savedInitialDirectory;

        private string m_savedFilename;

        #endregion

        public event EventHandler HelpRequested
        {
            // Synchronized accessors lock on this instance, so adding and removing handlers from
            // other threads does not lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_helpRequested += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_helpRequested -= value; }
        } 

        #region Public constructors

        /// <summary>
        /// UACSaveFileDlg constructor.
        /// </summary>
        public UACSaveFileDlg()
            : this(false)
        {
        }

        /// <summary>
        /// UACSaveFiledlg constructor.
        /// </summary>
        /// <param name="showHelp">Will this dialog show a Help button?</param>
        public UACSaveFileDlg(bool showHelp)
        {
            // The Help button and its handler are wired only here; turning ShowHelp on later
            // through SetFlags shows the button but does not hook HelpRequest.
            m_saveFileDlg.ShowHelp = showHelp;
            if (showHelp)
            {
                m_saveFileDlg.HelpRequest += SaveFileDlg_HelpRequest;
            }
        }

        /// <summary>
        /// Forwards the inner dialog's help request with this object as sender, so listeners never
        /// see the SaveFileDialog.
        /// </summary>
        private void SaveFileDlg_HelpRequest(object sender, EventArgs e)
        {
            // Checked for null because nothing may have subscribed.
            if (m_helpRequested != null)
            {
                m_helpRequested(this, e);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the flags to be used when this dialog is shown.
        /// </summary>
        /// <param name="flagValue">The flag value.</param>
        public void SetFlags(OPENFILENAMEFlags flagValue)
        {
            // The enum and int overloads share one path; the COM interface exposes only the int
            // form.
            SetFlags((int)flagValue);
        }

        public void SetFlags(uint flagValue)
        {
            SetFlags((int)flagValue);
        }

        /// <summary>
        /// Sets the flags to be used when this dialog is shown.
        /// </summary>
        /// <param name="flagValue">The flag value.</param>
        public void SetFlags(int flagValue)
        {
            //OFN_READONLY is ignored; OFN_OVERWRITEPROMPT is enabled by default
            //AddExtension is enabled for UACSaveFileDlg and cannot be changed
            //The new System.Windows.Forms.SaveFileDialog automatically prompts the user before overwriting a file. 

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_ADDEXTENSION))
            {
                //this is always true, as of the move
                //     to the new System.Windows.Forms.SaveFileDialog,
                //     to prevent end-users from being able to say
                //     "*.foo" is saveable (to indicate all extensions).
                //     if we stop handling these extensions equal to *, then,
                //     we could let this be false as well.
                m_saveFileDlg.AddExtension = true;
            }

            // Each flag can only turn a setting on (or DereferenceLinks off); a flag left out of
            // the mask never undoes an earlier call.
            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_PATHMUSTEXIST))
            {
                m_saveFileDlg.CheckPathExists = true;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_FILEMUSTEXIST))
            {
                m_saveFileDlg.CheckFileExists = true;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_NODEREFERENCELINKS))
            {
                // This flag inverts its property: the flag being set means links are not followed.
                m_saveFileDlg.DereferenceLinks = false;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_NOCHANGEDIR))
            {
                // With OFN_NOCHANGEDIR the process working directory is put back after the dialog
                // closes.
                m_saveFileDlg.RestoreDirectory = true;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_NOVALIDATE))
            {
                m_saveFileDlg.ValidateNames = true;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_OVERWRITEPROMPT))
            {
                m_saveFileDlg.OverwritePrompt = true;
            }

            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_SHOWHELP))
            {
                m_saveFileDlg.ShowHelp = true;
            }
        }

        /// <summary>
        /// Must run before setupInitialPaths changes InitialDirectory, or a cancel would restore
        /// the defaulted folder instead of the caller's.
        /// </summary>
        private void saveInitialPaths()
        {
            m_savedInitialDirectory = m_saveFileDlg.InitialDirectory;
            m_savedFilename = m_saveFileDlg.FileName;
        }

        private void restoreInitialPaths()
        {
            m_saveFileDlg.InitialDirectory = m_savedInitialDirectory;
            m_saveFileDlg.FileName = m_savedFilename;
        }
        /// <summary>
        /// Tells the dialog whether to check path names for validity.
        /// </summary>
        public bool CheckPaths
        {
            get { return m_checkPaths; }
            set { m_checkPaths = value; }
        }

        /// <summary>
        /// Tells the dialog whether to check filenames under filters for validity.
        /// </summary>
        public bool CheckFilters
        {
            get { return m_checkFilters; }
            set { m_checkFilters = value; }
        }

        private bool validateFilters(PathCheckOptions options)
        {
            // With filter checking off this is always true; otherwise FileDlgUtils decides and may
            // change options, such as clearing TryAgain.
            return (!m_checkFilters) || (FileDlgUtils.PerformFilterCheck(this, options));
        }

        /// <summary>
        /// Picks a starting folder: the default data folder when nothing is set, the folder of
        /// FileName when only a file is given, and the default again if the folder fails the check.
        /// </summary>
        private void setupInitialPaths()
        {
            saveInitialPaths();

            // Both empty means the caller gave no hint, so the estimating default data folder is
            // used.
            if (string.IsNullOrEmpty(m_saveFileDlg.InitialDirectory) && string.IsNullOrEmpty(m_saveFileDlg.FileName))
            {
                m_saveFileDlg.InitialDirectory = Paths.Estimating.DefaultDataFolder;
            }
            else if (string.IsNullOrEmpty(m_saveFileDlg.InitialDirectory))
            {
                // Example: FileName "C:\Data\Job1.est" with no InitialDirectory starts in
                // "C:\Data".
                m_saveFileDlg.InitialDirectory = PathString.GetAbsoluteDirectory(m_saveFileDlg.FileName);
            }

            if (m_checkPaths)
            {
                PathCheckOptions flags = PathCheckOptions.Empty;
                flags.SetFlagValue(PathCheckFlags.PathIsDirectory, true);

                // A starting folder that fails the directory check is replaced rather than shown
                // to the user.
                if (!EstimatingPathChecker.CheckFolder(m_saveFileDlg.InitialDirectory, flags))
                {
                    m_saveFileDlg.InitialDirectory = Paths.Estimating.DefaultDataFolder;
                }
            }
        }
        /// <summary>
        /// Show the dialog.
        /// </summary>
        /// <returns>True if a file was selected, false otherwise.</returns>
        public Boolean Show()
        {
            // The places bar is set up only for this showing and disposed after the loop, whatever
            // the result.
            PlacesBar pbar = new PlacesBar(false, true);
            pbar.Setup();

            DialogResult result = DialogResult.Cancel;
            setupInitialPaths();

            // Keeps showing the dialog until the user cancels, the choice passes the checks, or
            // the checker clears TryAgain.
            while (true)
            {
                result = m_saveFileDlg.ShowDialog(m_handleWrapper);
                if (result == DialogResult.Cancel)
                {
                    break;
                }else
                {
                    // Options are rebuilt on each pass because the checker can clear TryAgain, and
                    // a cleared flag must not carry into the next pass.
                    PathCheckOptions options = PathCheckOptions.Empty;
                    options.SetFlagValue(PathCheckFlags.PathIsFile, true);
                    options.SetFlagValue(PathCheckFlags.Notify, true);
                    options.SetFlagValue(PathCheckFlags.TryAgain, true);
                    options.SetFlagValue(PathCheckFlags.SaveFileDialog, true);
                    options.ParentWindow = m_handleWrapper;

                    // Filters are checked first; when path checking is off only the filter check
                    // decides.
                    if (validateFilters(options) && (!m_checkPaths || EstimatingPathChecker.CheckFile(m_saveFileDlg.FileName, options)))
                    {
                        break;
                    }

                    //if no file was selected, then act as though the dialog was cancelled
                    if (!options.GetFlagValue(PathCheckFlags.TryAgain))
                    {
                        // Abort is returned as false, the same as cancel, and the initial paths
                        // are restored.
                        result = DialogResult.Abort;
                        break;
                    }
                    
                    // On retry the dialog reopens with the same file name inside the default data
                    // folder; for example "D:\Bad\Job1.est" becomes Job1.est in that folder.
                    m_saveFileDlg.FileName = Paths.Estimating.DefaultDataFolderItem(GetFilename());
                }
            }

            pbar.Dispose();
            // Only OK counts as a choice; any other result restores the saved folder and file name
            // before returning false.
            if (result == DialogResult.OK)
            {
                return true;
            }

            restoreInitialPaths();
            return false;
        }

        /// <summary>
        /// Gets or sets the parent window handle.
        /// </summary>        
        public IntPtr Parent
        {
            get { return m_handleWrapper.Handle; }
            set { m_handleWrapper.Handle = value; }
        }

        /// <summary>
        /// Gets or sets the parent window handle.
        /// </summary>
        /// <param name="parent">The new parent window.</param>
        public void SetParent(IWin32Window parent)
        {
            // A null parent is ignored and the earlier handle is kept.
            if (parent != null)
            {
                m_handleWrapper.Handle = parent.Handle;
            }
        }

        /// <summary>
        /// Sets the initial name of the selected file.
        /// </summary>
        public String Filename
        {
            // Write-only; read the result back through GetFullPath or GetFilename.
            set { m_saveFileDlg.FileName = value; }
        }

        /// <summary>
        /// Sets the folder in which to search for data files.
        /// </summary>
        /// <param name="folder">The path to an estimating data folder</param>
        public void SetInitialFolder(string folder)
        {
            m_saveFileDlg.InitialDirectory = folder;
        }

        /// <summary>
        /// Sets the initial displayed filter.
        /// </summary>
        /// <param name="filterValue">The filter to use.</param>
        public void SetFileFilter(DefaultFileFilter filterValue)
        {
            Filter = FileDlgUtils.MakeDefaultFileFilter((int)filterValue);
        }

        /// <summary>
        /// Sets the initial displayed filter.
        /// </summary>
        /// <param name="filterValue">The filter to use.</param>
        public void SetFileFilter(EstFileFilter filterValue)
        {
            Filter = FileDlgUtils.GetFileFilter(filterValue);
        }

        /// <summary>
        /// Sets the default extension.
        /// </summary>
        /// <param name="extension">The filename extension to use.</param>
        public void SetDefaultExtension(string extension)
        {
            m_saveFileDlg.DefaultExt = extension;
        }
            
        /// <summary>
        /// Gets or sets the filter index.
        /// </summary>
        public int FilterIndex
        {
            get { return m_saveFileDlg.FilterIndex; }
            set { m_saveFileDlg.FilterIndex = value; }
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public string Filter
        {
            get { return m_saveFileDlg.Filter; }
            set
            {
                // Every filter string, including those from SetFileFilter, is normalized before
                // the dialog gets it.
                m_saveFileDlg.Filter = FileDlgUtils.NormalizeFilter(value);
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get { return m_saveFileDlg.Title; }
            set { m_saveFileDlg.Title = value; }
        }

        /// <summary>
        /// Gets the selected file without a path.
        /// </summary>
        /// <returns>the selected file without a path.</returns>
        public string GetFilename()
        {
            return System.IO.Path.GetFileName(m_saveFileDlg.FileName);
        }

        /// <summary>
        /// Gets the  selected file, without a path or extension.
        /// </summary>
        /// <returns>The selected file, without a path or extension.</returns>
        public string GetFilenameNoExtension()
        {
            // Uses the full path, so a folder part in FileName does not affect the result.
            return System.IO.Path.GetFileNameWithoutExtension(GetFullPath());
        }

        /// <summary>
        /// Gets the file extension of the selected file, if any were selected.
        /// </summary>
        /// <returns>The file extension of the selected file(s).</returns>
        public string GetExtension()
        {
            return System.IO.Path.GetExtension(m_saveFileDlg.FileName);
        }

        /// <summary>
        /// Gets the full path of the selected file.
        /// </summary>
        /// <returns>the full path of the selected file.</returns>
        public string GetFullPath()
        {
            return m_saveFileDlg.FileName;
        }

        /// <summary>
        /// Gets the folder in which the selected file resides.
        /// </summary>
        /// <returns>the folder in which the selected file resides.</returns>
        public string GetFolder()
        {
            // Taken from the chosen file name, not from InitialDirectory.
            return PathString.GetAbsoluteDirectory(m_saveFileDlg.FileName);
        }

        /// <summary>
        /// Sets the Ok button text
        /// </summary>
        /// <param name="value"></param>
        public void SetOKButtonText(string value)
        {
            //Unused, this object is only used for save file dlg files, OK button text is always save
        }
        #endregion
    }
}
