using System;
using System.Runtime.CompilerServices;
using System.IO;

using Sage.PInvoke;
using Sage.EstEventLogger;
using Sage.EstUserAccountControl.Shell;

using Sage.EstUserAccountControl.Internal;
using Sage.EstUserAccountControl.FileDialogs.Internal;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
using System.Windows.Forms;

namespace Sage.EstUserAccountControl.FileDialogs
{
	/// <summary>
	/// Wraps a WinForms OpenFileDialog behind the COM-visible IUACOpenFileDlg, adding
	/// initial-folder checks, filter and path validation with retry, and per-file iteration for
	/// multiselect.
	/// </summary>
	public class UACOpenFileDlg : ComCallableWrappers.IUACOpenFileDlg
	{
		#region Events & Event Handlers

		public event EventHandler HelpRequested
		{
			// Synchronized accessors lock the instance so concurrent subscribe and unsubscribe
			// calls cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_helpEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_helpEvent -= value;
			}
		}

		#endregion

		#region Constructors

		public UACOpenFileDlg() : this(false) 
		{
		}

		public UACOpenFileDlg(bool showHelp)
		{
			m_openFileDlg.ShowHelp = showHelp;

			// The inner dialog's help request is only hooked when help is shown; SetFlags with
			// OFN_SHOWHELP turns the button on but does not hook this handler.
			if (showHelp) m_openFileDlg.HelpRequest += new EventHandler(OpenFileDlg_HelpRequest);
		}

		#endregion

		#region Event Handlers

		private void OpenFileDlg_HelpRequest(object sender, EventArgs e)
		{
			// Re-raised with this wrapper as sender, so subscribers never see the inner dialog.
			if (m_helpEvent != null) m_helpEvent(this, e);
		}


		#endregion

		#region Event & Event Handler Declarations

		private EventHandler m_helpEvent = null;

		#endregion

		#region Fields

		/// <summary>
		/// Multiselect cursor: 0 means not started, and 1..FileNames.Length points one past the
		/// current entry.
		/// </summary>
		private int m_multiFileIndex;
		private string m_savedInitialDirectory;
		private string m_savedFilename;
		private ParentWindowWrapper m_handleWrapper = new ParentWindowWrapper();
		private System.Windows.Forms.OpenFileDialog m_openFileDlg = new System.Windows.Forms.OpenFileDialog();
		private bool m_checkPaths = true;
		private bool m_checkFilters = true;

		#endregion

		public void SetFlags(OPENFILENAMEFlags flagValue)
		{
			SetFlags((int)flagValue);
        }

		public void SetFlags(uint flagValue)
		{
			SetFlags((int)flagValue);
		}

		/// <summary>
		/// Flags only switch options on (or off for the hide and no-dereference flags); a flag left
		/// out of the value never undoes an earlier setting.
		/// </summary>
		public void SetFlags(int flagValue)
		{
            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_ALLOWMULTISELECT)) Multiselect = true;

			#region Set File Names/Paths

			// OFN_CREATEPROMPT is mapped to a path-exists check rather than a create prompt.
			if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_CREATEPROMPT)) m_openFileDlg.CheckPathExists = true;
			if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_FILEMUSTEXIST)) m_openFileDlg.CheckFileExists = true;

			#endregion

			#region Flags that only effect displayability

			if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_HIDEREADONLY)) m_openFileDlg.ShowReadOnly = false;
			if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_NODEREFERENCELINKS)) m_openFileDlg.DereferenceLinks = false;
            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_PATHMUSTEXIST)) m_openFileDlg.ValidateNames = true;
            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_READONLY)) m_openFileDlg.ReadOnlyChecked = true;
            if (FileDlgUtils.IsFlagValid(flagValue, OPENFILENAMEFlags.OFN_SHOWHELP)) m_openFileDlg.ShowHelp = true;

			#endregion
		}

		private void saveInitialPaths()
		{
			m_savedInitialDirectory = m_openFileDlg.InitialDirectory;
			m_savedFilename = m_openFileDlg.FileName;
		}

		private void restoreInitialPaths()
		{
			m_openFileDlg.InitialDirectory = m_savedInitialDirectory;
			m_openFileDlg.FileName = m_savedFilename;
		}

		public bool CheckPaths
		{
			get
			{
				return m_checkPaths;
			}
			set
			{
				m_checkPaths = value;
			}
		}

		public bool CheckFilters
		{
			get
			{
				return m_checkFilters;
			}
			set
			{
				m_checkFilters = value;
			}
		}

		private bool validateFilters(PathCheckOptions options)
		{
			return CheckFilters ? FileDlgUtils.PerformFilterCheck(this, options) : true;
		}

		/// <summary>
		/// Order matters: the caller's paths are saved before any defaulting, so a cancelled Show
		/// puts back exactly what was set.
		/// </summary>
		private void setupInitialPaths()
		{
			//Save off the original paths
			saveInitialPaths();

			#region Setup the initial paths

			//No directory or filename... let's use the default
			if (string.IsNullOrEmpty(m_openFileDlg.InitialDirectory) && string.IsNullOrEmpty(m_openFileDlg.FileName)) m_openFileDlg.InitialDirectory = Sage.Configuration.Paths.Estimating.DefaultDataFolder;
			else if (string.IsNullOrEmpty(m_openFileDlg.InitialDirectory)) m_openFileDlg.InitialDirectory = PathString.GetAbsoluteDirectory(m_openFileDlg.FileName);

			#endregion

			#region Perform validation on paths

			//Need to make sure that the starting directory is valid
			if (CheckPaths)
			{
				//Set the check flags
				PathCheckOptions options = PathCheckOptions.Empty;
				// The starting folder is checked as a directory, with no notify or retry flags, so
				// a bad folder is silently replaced.
				options.SetFlagValue(PathCheckFlags.PathIsDirectory, true);

				#region Check the folder for the initial directory

				//If the initial directory is invalid, revert to the datafolder (Check initial directory first so we are sure we have a good folder path)
				if (!EstimatingPathChecker.CheckFolder(m_openFileDlg.InitialDirectory, options)) m_openFileDlg.InitialDirectory = Sage.Configuration.Paths.Estimating.DefaultDataFolder;

				#endregion
			}

			#endregion
		}

		/// <summary>
		/// Returns true only on OK. Each OK runs filter checks and then path checks; a failure with
		/// TryAgain still set by the checker reopens the dialog, otherwise the result becomes
		/// Abort.
		/// </summary>
		public bool Show()
		{
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Cancel;

            // The places bar is set up for the life of the dialog loop and released by the using
            // block before paths are restored.
            using (PlacesBar placesBar = new PlacesBar(true, true))
            {
                placesBar.Setup();

                setupInitialPaths();

                #region Show dialog & perform checks until cancelled or valid file/folder

                while (true)
                {
                    if ((result = m_openFileDlg.ShowDialog(m_handleWrapper)) == System.Windows.Forms.DialogResult.Cancel) break;

                    // Options are rebuilt each pass because the checker can clear TryAgain to
                    // report the user's choice.
                    PathCheckOptions options = PathCheckOptions.Empty;
                    options.SetFlagValue(PathCheckFlags.PathIsFile, true);
                    options.SetFlagValue(PathCheckFlags.Notify, true);
                    options.SetFlagValue(PathCheckFlags.TryAgain, true);
                    options.SetFlagValue(PathCheckFlags.OpenFileDialog, true);
                    options.ParentWindow = m_handleWrapper;

                    if (validateFilters(options))
                    {
                        if (m_openFileDlg.Multiselect)
                        {
                            // With CheckPaths off the selection is accepted as soon as the filters
                            // pass.
                            if (!CheckPaths || EstimatingPathChecker.CheckPaths(m_openFileDlg.FileNames, options)) break;
                        }
                        else if (!CheckPaths || EstimatingPathChecker.CheckPath(m_openFileDlg.FileName, options)) break;
                    }

                    //Stop unless the user chose to try again
                    if (!options.GetFlagValue(PathCheckFlags.TryAgain))
                    {
                        result = System.Windows.Forms.DialogResult.Abort;
                        break;
                    }

                    // On retry, the chosen file name is moved into the default data folder, e.g.
                    // "C:\x\job.est" becomes DefaultDataFolderItem("job.est").
                    m_openFileDlg.FileName = Sage.Configuration.Paths.Estimating.DefaultDataFolderItem(GetFilename());
                }
                #endregion
            }

            // Any non-OK result, including Abort, falls through to restore the caller's original
            // paths.
            if (result == System.Windows.Forms.DialogResult.OK) return true;

			//We ultimately cancelled out... restore the paths
			restoreInitialPaths();

            return false;
		}

		public IntPtr Parent
		{
			set
			{
				m_handleWrapper.Handle = value;
			}
			get
			{
				return m_handleWrapper.Handle;
			}
		}

		public void SetParent(System.Windows.Forms.IWin32Window parent)
		{
			// A null parent is ignored and keeps the previous handle.
			if (parent != null) m_handleWrapper.Handle = parent.Handle;
		}

		public string Filename
		{
			set
			{
				m_openFileDlg.FileName = value;
			}
		}

		/// <summary>
		/// Gets the file names.
		/// </summary>
		public string[] Filenames
		{
			get
			{
				return m_openFileDlg.FileNames;
			}
		}

		/// <summary>
		/// Sets the initial folder. This will normalize a path that ends with a folder name & backslash
		/// </summary>
		/// <param name="folder"></param>
		public void SetInitialFolder(string folder)
		{
			m_openFileDlg.InitialDirectory = PathString.GetAbsoluteDirectory(folder);
		}

		public string Filter
		{
			get
			{
				return m_openFileDlg.Filter;
			}
			set
			{
				m_openFileDlg.Filter = FileDlgUtils.NormalizeFilter(value);
			}
		}

		/// <summary>
		/// Sets the file filter by default filter value
		/// </summary>
		/// <param name="filterValue"></param>
		public void SetFileFilter(DefaultFileFilter filterValue)
		{
			Filter = FileDlgUtils.MakeDefaultFileFilter((int)filterValue);
		}

		/// <summary>
		/// Sets the file filter by enum value
		/// </summary>
		/// <param name="filterValue">Index value</param>
		public void SetFileFilter(EstFileFilter filterValue)
		{
			Filter = FileDlgUtils.GetFileFilter(filterValue);
		}


		/// <summary>
		/// Sets the default extension. Takes the extension w/ or w/o the leading period.
		/// </summary>
		/// <param name="extension"></param>
		public void SetDefaultExtension(string extension)
		{
			m_openFileDlg.DefaultExt = extension;
		}

		/// <summary>
		/// Determines whether or not the file extension sent in is selected or not.
		/// </summary>
		/// <param name="fileExtension">A file extension</param>
		/// <returns></returns>
		public bool IsExtensionSelected(string fileExtension)
		{
			// Null or empty never matches, even when the selection has no extension.
			if (string.IsNullOrEmpty(fileExtension)) return false;
			
			//See if it has a leading period. If not, add one
			if (!fileExtension.StartsWith(".")) fileExtension = "." + fileExtension;

			// Compared without case, so "EST" and ".est" both match "job.Est".
			return string.Compare(fileExtension, this.GetExtension(), true /*ignore case*/) == 0;
		}

		/// <summary>
		/// Sets or returns the filter index
		/// </summary>
		public int FilterIndex
		{
			get
			{
				return m_openFileDlg.FilterIndex;
			}
			set
			{
				m_openFileDlg.FilterIndex = value;
			}
		}

		public int GetFilterIndex()
		{
			return m_openFileDlg.FilterIndex;
		}

		/// <summary>
		/// Sets or gets the Title/Caption of the dialog
		/// </summary>
		public string Title
		{
			get
			{
				return m_openFileDlg.Title;
			}
			set
			{
				m_openFileDlg.Title = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether or not multiselection is allowed
		/// </summary>
		public bool Multiselect
		{
			get
			{
				return m_openFileDlg.Multiselect;
			}
			set
			{
				m_openFileDlg.Multiselect = value;
			}
		}


		/// <summary>
		/// Used when Multiselect == true. Gets the next file. 
		/// </summary>
		/// <returns>false when no additional files are found.</returns>
		public bool GetNextFile(out string nextFilename)
		{
			nextFilename = null;

			//Return true or false based on whether or not we can increment the iterator to a valid file.
			if (m_multiFileIndex < m_openFileDlg.FileNames.Length)
			{
				//Increment the iterator
				m_multiFileIndex++;
				nextFilename = GetFullPath();

				return true;
			}

			return false;
		}


		/// <summary>
		/// Used when Multiselect == true. Resets the start postion. Returns the multiFileIndex
		/// </summary>
		public int GotoStartPosition()
		{
			m_multiFileIndex = 0;
			
			return m_multiFileIndex;
		}

		public string GetFilename()
		{
			return Path.GetFileName(GetFullPath());
		}

		public string GetFilenameNoExtension()
		{
			return Path.GetFileNameWithoutExtension(GetFullPath());
		}

		public string GetExtension()
		{
			return Path.GetExtension(GetFilename());
		}

		public string GetFullPath()
		{
			string fullPath = "";

			if (this.Multiselect)
			{
				//Bail out if we don't have any files selected
				if (m_openFileDlg.FileNames == null || m_openFileDlg.FileNames.Length == 0) return fullPath;

				// Index 0 reads the first file so GetFullPath works before iteration; an index
				// past the end leaves the path empty.
				if (m_multiFileIndex == 0) fullPath = m_openFileDlg.FileNames[m_multiFileIndex];
				else if (m_multiFileIndex <= m_openFileDlg.FileNames.Length) fullPath = m_openFileDlg.FileNames[m_multiFileIndex - 1];			
			}
			else
			{
				fullPath = m_openFileDlg.FileName;
			}

            // Trailing slash is removed except on a root such as "C:\", so GetFolder and
            // GetFilename see a normal path.
            Sage.IO.PathUtils.StripTrailingSlashIfNotRoot(ref fullPath);
            
			return fullPath;
		}

		public string GetFolder()
		{
			return PathString.GetAbsoluteDirectory(GetFullPath());
		}

		public void SetOKButtonText(string value)
		{
			
		}
	} //end class UACOpenFileDlg
} //namespace Sage.EstUserAccountControl.FileDialogs
