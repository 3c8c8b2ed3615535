/*
 * Lets the user pick a folder. With no filter it shows a WinForms folder browser; otherwise it
 * shows a file-open dialog and keeps the chosen file's directory. Show saves the initial folder,
 * swapping in the Estimating data folder if it is empty or fails the path check. It then loops:
 * show the dialog and, while CheckPaths is set, check the choice until it passes, the user
 * cancels, or the checker clears TryAgain. On any result other than OK it restores the saved
 * folder and returns false. The caller reads the result with GetSelectedFolder, and one parent
 * wrapper owns every dialog and path-check prompt.
 */
using System;
using Sage.EstUserAccountControl.Internal;
using static Sage.Configuration.Paths;

namespace Sage.EstUserAccountControl.FileDialogs
{
	public class UACFolderBrowserDlg: ComCallableWrappers.IUACFolderBrowserDlg
	{
		ParentWindowWrapper m_handleWrapper = new ParentWindowWrapper();
		string m_initialFolder;
		string m_selectedFolder;
		/// <summary>
		/// An empty or null filter selects the folder browser in showDialog; any other value
		/// selects the file-open dialog.
		/// </summary>
		string m_filter = "";
		string m_defaultExt = "";
		string m_title;
		string m_savedInitialDirectory;
		bool m_showNewFolderButton = true;
		bool m_showHelpButton;
		int m_flagValue;

		public event EventHandler HelpRequested;

		public UACFolderBrowserDlg()
			: this(false)
		{ }

		public UACFolderBrowserDlg(bool showHelp)
		{
			m_showHelpButton = showHelp;
		}

		public void SetFlags(PInvoke.OPENFILENAMEFlags flagValue)
		{
			SetFlags((int)flagValue);
		}

		public void SetFlags(int flagValue)
		{
			m_flagValue = flagValue;
		}

		void saveInitialPath()
		{
			m_savedInitialDirectory = GetInitialFolder();
		}

		/// <summary>
		/// Undoes the folder swaps made by setupInitialPaths and the retry loop, so a cancelled
		/// Show leaves the caller's initial folder as it was.
		/// </summary>
		void restoreInitialPaths()
		{
			m_initialFolder = m_savedInitialDirectory;
		}

		bool m_checkPaths = true;
		public bool CheckPaths
		{
			get { return m_checkPaths; }
			set { m_checkPaths = value; }
		}

		public bool ShowHelpButton
		{
			get { return m_showHelpButton; }
			set { m_showHelpButton = value; }
		}

		void setupInitialPaths()
		{
			// Saving must come before either swap below, or restoreInitialPaths would bring back
			// the swapped folder.
			saveInitialPath();

			if (string.IsNullOrEmpty(GetInitialFolder()))
				SetInitialFolder(Estimating.GetFolderPath(Configuration.EstimatingSpecialFolder.EstimatingData));

			if (CheckPaths)
			{
				// This check sets only PathIsDirectory, unlike the check after selection, which
				// also sets Notify, TryAgain and BrowseFolderDialog.
				var opts = PathChecker.PathCheckOptions.Empty;
				opts.SetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.PathIsDirectory,
					true);
				opts.ParentWindow = m_handleWrapper;
				if (!PathChecker.EstimatingPathChecker.CheckFolder(GetInitialFolder(), opts))
					SetInitialFolder(Estimating.GetFolderPath(Configuration.EstimatingSpecialFolder.EstimatingData));
			}
		}

		public bool Show()
		{
			var result = System.Windows.Forms.DialogResult.Cancel;

			setupInitialPaths();

			while (true)
			{
				result = showDialog();

				if (result != System.Windows.Forms.DialogResult.OK)
					break;

				var selectedFolder = GetSelectedFolder();

				// The selection is already stored in m_selectedFolder, so with CheckPaths off an
				// OK result is accepted unchecked.
				if (!CheckPaths)
					break;

				var opts = PathChecker.PathCheckOptions.Empty;
				opts.SetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.PathIsDirectory, true);
				opts.SetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.Notify, true);
				opts.SetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.TryAgain, true);
				opts.SetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.BrowseFolderDialog, true);
				opts.ParentWindow = m_handleWrapper;

				// A passing check leaves result as OK and exits the loop, so Show returns true.
				if (PathChecker.EstimatingPathChecker.CheckFolder(selectedFolder, opts))
					break;

				// The checker may clear TryAgain on the options it was passed; reading the flag
				// back tells whether to offer the dialog again. Once it is cleared, the result
				// becomes Abort and Show returns false.
				if (!opts.GetFlagValue(PathChecker.ComCallableWrappers.PathCheckFlags.TryAgain))
				{
					result = System.Windows.Forms.DialogResult.Abort;
					break;
				}
				// Each retry opens the dialog at DefaultDataFolder instead of the folder that
				// failed.
				SetInitialFolder(Sage.Configuration.Paths.Estimating.DefaultDataFolder);
			}

			if (result == System.Windows.Forms.DialogResult.OK)
				return true;

			restoreInitialPaths();
			return false;
		}

		System.Windows.Forms.DialogResult showDialog()
		{
			var result = System.Windows.Forms.DialogResult.Cancel;

			// Cleared first so any result other than OK leaves GetSelectedFolder returning an
			// empty string.
			m_selectedFolder = "";

			if (string.IsNullOrEmpty(Filter))
			{
				var dlg = new System.Windows.Forms.FolderBrowserDialog();
				dlg.Description = Title;
				dlg.ShowNewFolderButton = ShowNewFolderButton;
				dlg.HelpRequest += new EventHandler(BrowseDialog_HelpRequest);
				dlg.SelectedPath = GetInitialFolder();

				result = dlg.ShowDialog(m_handleWrapper);

				if (result == System.Windows.Forms.DialogResult.OK)
					m_selectedFolder = dlg.SelectedPath;
			}
			else
			{
				var dlg = new System.Windows.Forms.OpenFileDialog();

				dlg.Title = Title;
				dlg.Filter = Internal.FileDlgUtils.NormalizeFilter(Filter);
				dlg.InitialDirectory = GetInitialFolder();
				dlg.DefaultExt = m_defaultExt;
				dlg.HelpRequest += new EventHandler(BrowseDialog_HelpRequest);
				dlg.ShowHelp = ShowHelpButton;

				result = dlg.ShowDialog(m_handleWrapper);

				if (result == System.Windows.Forms.DialogResult.OK)
					m_selectedFolder = PathChecker.PathString.GetAbsoluteDirectory(dlg.FileName);
			}

			return result;
		}

		void BrowseDialog_HelpRequest(object sender, EventArgs e)
		{
			// With no subscribers a help click is ignored.
			if (HelpRequested != null)
				HelpRequested(this, e);
		}

		public IntPtr Parent
		{
			get { return m_handleWrapper.Handle; }
			set { m_handleWrapper.Handle = value; }
		}

		public void SetParent(System.Windows.Forms.Form parent)
		{
			m_handleWrapper.SetParentForm(parent);
		}

		public void SetInitialFolder(string folder)
		{
			m_initialFolder = folder;
		}

		public string GetInitialFolder()
		{
			return m_initialFolder;
		}

		public string Filter
		{
			get { return m_filter; }
			set { m_filter = value; }
		}

		public void SetDefaultExtension(string extension)
		{
			m_defaultExt = extension;
		}

		public string GetSelectedFolder()
		{
			return m_selectedFolder;
		}

		public void SetFileFilter(ComCallableWrappers.DefaultFileFilter filterValue)
		{
			m_filter = Internal.FileDlgUtils.GetFileFilter(filterValue);
		}

		public void SetFileFilter(ComCallableWrappers.EstFileFilter filterValue)
		{
			m_filter = Internal.FileDlgUtils.GetFileFilter(filterValue);
		}

		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		public bool ShowNewFolderButton
		{
			get { return m_showNewFolderButton; }
			set { m_showNewFolderButton = value; }
		}
	}
}
