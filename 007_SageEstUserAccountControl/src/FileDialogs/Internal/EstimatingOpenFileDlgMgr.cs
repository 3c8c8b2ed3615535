using System;
using System.Windows.Forms;
using Sage.Configuration;
using static Sage.Configuration.Paths;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.PathChecker;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
	/// <summary>
	/// Provides methods to display the correct Open File Dialog depending on the type of open file being used.
	/// </summary>
	public static class EstimatingOpenFileDlgMgr
	{
		/// <summary>
		/// Shows the Open File Dialog to open BoWin buyout work file.
		/// </summary>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedWorkFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenBuyoutWorkfileFileDlg(ref string initialFolder, ref string selectedWorkFile)
		{
			return ShowOpenBuyoutWorkfileFileDlg(ref initialFolder, ref selectedWorkFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open BoWin buyout work file.
		/// </summary>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedWorkFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenBuyoutWorkfileFileDlg(ref string initialFolder, ref string selectedWorkFile, IWin32Window parent)
		{
			// The registry value is read before initialFolder is touched, so it is the fallback
			// handed to ShowOpenFileDlg even when the caller supplied a folder.
			string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutWorkFile);
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				// An empty or null initialFolder falls back to the last buyout work file folder
				// stored for BoWin.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutWorkFile);
			}
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenFile);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.BoWinWorkfile);
			uacOpenFileDlg.Title = Strings.SelectBuyoutWorkFileDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			// ShowOpenFileDlg overwrites initialFolder with the folder the user actually browsed
			// to, which is what gets persisted below.
			if (!EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedWorkFile, defaultFolder))
			{	// User has cancelled the operation
				return false;
			}
			// Runs only after a confirmed selection, so cancelling never changes the remembered
			// buyout work file folder.
			Sage.Configuration.Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutWorkFile, initialFolder);
			return true;
		}
		/// <summary>
		/// Shows the Open File Dialog to open BoWin buyout standards database file.
		/// </summary>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedStandardsFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenBuyoutStandardsDbFileDlg(ref string initialFolder, ref string selectedStandardsFile)
		{
			return ShowOpenBuyoutStandardsDbFileDlg(ref initialFolder, ref selectedStandardsFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open BoWin buyout standards database file.
		/// </summary>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedStandardsFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenBuyoutStandardsDbFileDlg(ref string initialFolder, ref string selectedStandardsFile, IWin32Window parent)
		{
			// The standards database shares the BuyoutDatabase slot, so its remembered folder is
			// also the one the database dialogs read and write.
			string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutDatabase);
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutDatabase);
			}
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenFile);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.BoWinStandardsDatabase);
			uacOpenFileDlg.Title = Strings.SelectBuyoutStandardsDbDlgTitle;
			// The dialog opens with the BoWin database filename filled in; ShowOpenFileDlg then
			// replaces Filename with selectedStandardsFile, so this only stays if that call leaves
			// it.
			uacOpenFileDlg.Filename = Sage.Configuration.Paths.Estimating.BoWinDbFilename;
			uacOpenFileDlg.SetParent(parent);
			if (!EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedStandardsFile, defaultFolder))
			{	// User has cancelled the operation
				return false;
			}
			// Persisted only on success; cancel leaves the stored BuyoutDatabase folder unchanged.
			Sage.Configuration.Paths.Estimating.SetUserDataPath(EstimatingDataRegistryKey.BoWin, UserDataPath.BuyoutDatabase, initialFolder);
			return true;
		}
		/// <summary>
		/// Shows the Open File Dialog to open a BoWin or a PeWin options file.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the options file to open.</param>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedOptionsFolder">The options folder.</param>
		/// <param name="selectedOptionsFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenOptionsFileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder, ref string selectedOptionsFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenOptionsFileDlg(key, initialFolder, out selectedOptionsFolder, ref selectedOptionsFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a BoWin or a PeWin options file.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the options file to open.</param>
		/// <param name="initialFolder">The initial folder selected by the user.</param>
		/// <param name="selectedOptionsFolder">The options folder.</param>
		/// <param name="selectedOptionsfile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenOptionsFileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder, ref string selectedOptionsfile, IWin32Window parent)
		{
			// Both outputs start empty so a cancelled dialog returns empty strings rather than the
			// caller's old values.
			selectedOptionsFolder = "";
			// Clearing the ref parameter discards any file name the caller passed in before the
			// dialog opens.
			selectedOptionsfile = "";
			// Every key except BoWin gets the PeWin filter and title.
			EstFileFilter estimatingFileFilter = EstFileFilter.PeWinOptionsDatabase;
			string FileDlgTitle = Strings.SelectPeWinOptionsFileDlgTitle;
			if (key == EstimatingDataRegistryKey.BoWin)
			{
				estimatingFileFilter = EstFileFilter.BoWinOptionsDatabase;
				FileDlgTitle = Strings.SelectBoWinOptionsFileDlgTitle;
			}
			return EstimatingOpenFileDlgMgr.ShowOpenDatabaseDlg(key, estimatingFileFilter, FileDlgTitle, initialFolder, ref selectedOptionsfile, ref selectedOptionsFolder, parent);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a datafile for a BoWin or a PeWin database.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the database for this datafile.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedDatabaseFolder">The selected database folder.</param>
		/// <param name="selectedDatafile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenDatafileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedDatabaseFolder, ref string selectedDatafile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenDatafileDlg(key, initialFolder, out selectedDatabaseFolder, ref selectedDatafile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a datafile for a BoWin or a PeWin database.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the database for this datafile.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedDatabaseFolder">The selected database folder.</param>
		/// <param name="selectedDatafile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenDatafileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedDatabaseFolder, ref string selectedDatafile, IWin32Window parent)
		{
			// Outputs are cleared first so that on cancel the caller sees empty strings.
			selectedDatabaseFolder = "";
			selectedDatafile = "";

			// Keys other than PeWin use the all-database filter and no preset file name.
			EstFileFilter estFileFilter = EstFileFilter.PeWinAllDatabase;
			if (key == EstimatingDataRegistryKey.PeWin)
			{
				estFileFilter = EstFileFilter.PeWinPeiDatabase;
				// PeWin starts with the default database filename preselected.
				selectedDatafile = Sage.Configuration.Paths.Estimating.PeWinDbFilename;
			}
			
			return EstimatingOpenFileDlgMgr.ShowOpenDatabaseDlg(key, estFileFilter, Strings.SelectDatafileDlgTitle, initialFolder, ref selectedDatafile, ref selectedDatabaseFolder, parent);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a datafile for a BoWin or a PeWin database.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the database for this datafile.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedDatabaseFolder">The selected database folder.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenDatabaseDlg(EstimatingDataRegistryKey key, string initialFolder, ref string selectedDatabaseFolder)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenDatabaseDlg(key, initialFolder, ref selectedDatabaseFolder, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a datafile for a BoWin or a PeWin database.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the database for this datafile.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedDatabaseFolder">The selected database folder.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenDatabaseDlg(EstimatingDataRegistryKey key, string initialFolder, ref string selectedDatabaseFolder, IWin32Window parent)
		{
			// A throwaway file variable; this overload reports only the folder the user picked.
			string selectedDatafile = "";
			return EstimatingOpenFileDlgMgr.ShowOpenDatabaseDlg(key, EstFileFilter.PeWinPeiDatabase, Strings.SelectDatabaseDlgTitle, initialFolder, ref selectedDatafile, ref selectedDatabaseFolder, parent); ;
		}
		/// <summary>
		/// Shows the Open File Dialog to open a datafile for a BoWin or a PeWin database or an options file.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the database for the datafile or options file.</param>
		/// <param name="filter">The filter associated with the open file dialog.</param>
		/// <param name="title">The title associated with the open file dialog.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedDatafile">The file selected by the user.</param>
		/// <param name="selectedDatabaseFolder">The selected database folder.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenDatabaseDlg(EstimatingDataRegistryKey key, EstFileFilter filter, string title, string initialFolder, ref string selectedDatafile, ref string selectedDatabaseFolder, IWin32Window parent)
		{
			// The fallback folder and the remembered folder both come from the BuyoutDatabase slot
			// of the given key, whichever file kind is opened.
			string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.BuyoutDatabase);
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.BuyoutDatabase);
			}
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenFile);
			uacOpenFileDlg.SetFileFilter(filter);
			uacOpenFileDlg.Title = title;
			// SetInitialFolder and Filename are set again inside ShowOpenFileDlg from
			// initialFolder and selectedDatafile, so the values set here are replaced there.
			uacOpenFileDlg.SetInitialFolder(initialFolder);
			uacOpenFileDlg.Filename = Sage.Configuration.Paths.Estimating.PeWinDbFilename;
			uacOpenFileDlg.SetParent(parent);

			if (!EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedDatafile, defaultFolder))
			{	// User has cancelled the operation
				return false;
			}

			// Read after the dialog closes; ShowOpenFileDlg updates only its local copy of
			// initialFolder, so the folder is taken again from the dialog here.
			selectedDatabaseFolder = uacOpenFileDlg.GetFolder();
			selectedDatafile = uacOpenFileDlg.GetFullPath();
			// Options files do not update the remembered database folder, so picking an options
			// file elsewhere leaves later database dialogs opening in the usual place.
			if (filter != EstFileFilter.PeWinOptionsDatabase && filter != EstFileFilter.BoWinOptionsDatabase)
			{
				Sage.Configuration.Paths.Estimating.SetUserDataPath(key, UserDataPath.BuyoutDatabase, selectedDatabaseFolder);
			}
			return true;
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin source or a destination estimate.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="isSource">Whether the file is the estimate being copied (from).</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowCopyEstimateDlg(EstimatingDataRegistryKey key, bool isSource, ref string initialFolder, ref string selectedEstimate)
		{
			return EstimatingOpenFileDlgMgr.ShowCopyEstimateDlg(key, isSource, ref initialFolder, ref selectedEstimate, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin source or a destination estimate.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="isSource">Whether the file is the estimate being copied (from).</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowCopyEstimateDlg(EstimatingDataRegistryKey key, bool isSource, ref string initialFolder, ref string selectedEstimate, IWin32Window parent)
		{
			// The source is opened with shouldSave false, so copying from an estimate never
			// changes the remembered last estimate.
			if (isSource)
			{	// Open a source estimate file and not a destination estimate file for Save
				return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, Strings.SelectCopyEstimateSourceDlgTitle, ref initialFolder, ref selectedEstimate, false, parent);
			}
			// The destination uses a save dialog because the copy target may not exist yet;
			// nothing is persisted for it.
			UACSaveFileDlg uacSaveFileDlg = new UACSaveFileDlg();
			uacSaveFileDlg.SetFlags((uint)EstimatingSaveFileDlgSetting.SaveFile);
			uacSaveFileDlg.SetFileFilter(EstFileFilter.PeWinEstimate);
			uacSaveFileDlg.Title = Strings.SelectCopyEstimateDestinationDlgTitle;
			// The default extension lets a typed name without extension still get the estimate
			// extension.
			uacSaveFileDlg.SetDefaultExtension(FilterStrings.DefaultEstimateExtension);
			uacSaveFileDlg.SetParent(parent);

			string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.DataPath);
			return EstimatingSaveFileDlgMgr.ShowSaveFileDlg(uacSaveFileDlg, ref initialFolder, ref selectedEstimate, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a master estimate file for a BoWin or a PeWin estimate.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMergeEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenMergeEstimateDlg(key, ref initialFolder, ref selectedEstimate, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a master estimate file for a BoWin or a PeWin estimate.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMergeEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate, IWin32Window parent)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, Strings.SelectMasterEstimateDlgTitle, ref initialFolder, ref selectedEstimate, false, parent); ;
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin to email.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenEstimateForEmailDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenEstimateForEmailDlg(key, ref initialFolder, ref selectedEstimate, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin to email.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenEstimateForEmailDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate, IWin32Window parent)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, Strings.SelectEstimateToEmailDlgTitle, ref initialFolder, ref selectedEstimate, false, parent);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, ref initialFolder, ref selectedEstimate, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate, IWin32Window parent)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, Strings.SelectEstimateDlgTitle, ref initialFolder, ref selectedEstimate, true, parent); ;
		}
		/// <summary>
		/// Shows the Open File Dialog to open an estimate file for a BoWin or a PeWin.
		/// </summary>
		/// <param name="key">The EstimatingDataRegistryKey associated with the estimate.</param>
		/// <param name="title">The title associated with the open file dialog.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimate">The file selected by the user.</param>
		/// <param name="shouldSave">The nature of the dialog.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenEstimateDlg(EstimatingDataRegistryKey key, string title, ref string initialFolder, ref string selectedEstimate, bool shouldSave, IWin32Window parent)
		{
			// DataPath is only the fallback given to the path checker; the starting point comes
			// from the last estimate below.
			string defaultFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.DataPath);
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				// selectedEstimate is overwritten here with the stored last estimate path, so the
				// dialog preselects that file whenever no folder was passed.
				selectedEstimate = Sage.Configuration.Paths.Estimating.GetUserDataPath(key, UserDataPath.Estimate);
				if (!string.IsNullOrEmpty(selectedEstimate))
				{	// The initial folder is set from the last estimate file used (if any).
					// initialFolder stays empty if no estimate was ever stored; ShowOpenFileDlg
					// then relies on defaultFolder.
					initialFolder = PathString.GetAbsoluteDirectory(selectedEstimate);
				}
			}
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenFile);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.PeWinEstimate);
			uacOpenFileDlg.Title = title;
			uacOpenFileDlg.SetDefaultExtension(FilterStrings.DefaultEstimateExtension);
			uacOpenFileDlg.SetParent(parent);

			if (!EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedEstimate, defaultFolder))
			{	// User has cancelled the operation
				return false;
			}
			// Only the plain open-estimate path passes true; copy, merge and email selections do
			// not replace the remembered last estimate.
			if (shouldSave)
			{
				// The full file path is stored, not the folder, and the empty-folder branch above
				// derives the folder from it.
				Sage.Configuration.Paths.Estimating.SetUserDataPath(key, UserDataPath.Estimate, selectedEstimate);
			}
			return true;
		}
		/// <summary>
		/// Shows the Open File Dialog to open a project file for Microsoft Project or a "known" project format.
		/// </summary>
		/// <param name="useStandardFilter">Whether the dialog uses the standard filter or a non-standard one.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedProject">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenProjectDlg(bool useStandardFilter, ref string initialFolder, ref string selectedProject)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenProjectDlg(useStandardFilter, ref initialFolder, ref selectedProject, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a project file for Microsoft Project or a "known" project format.
		/// </summary>
		/// <param name="useStandardFilter">Whether the dialog uses the standard filter or a non-standard one.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedProject">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenProjectDlg(bool useStandardFilter, ref string initialFolder, ref string selectedProject, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			// Projects use the OpenLocalFile flag set rather than OpenFile.
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenLocalFile);
			uacOpenFileDlg.SetParent(parent);
			if (useStandardFilter)
			{	// Use standard filters
				uacOpenFileDlg.SetFileFilter(DefaultFileFilter.MicrosoftProject);
			}
			else
			{	// Use non-standard filters
				uacOpenFileDlg.SetFileFilter(EstFileFilter.MiscSchedulingProject);
			}
			uacOpenFileDlg.Title = Strings.SelectProjectDlgTitle;
			// Projects default to the Live application's export folder and nothing is persisted
			// afterwards.
			string defaultFolder = Estimating.GetFolderPathByApp(EstimatingSpecialFolder.Export, EstimatingDataRegistryKey.Live);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedProject, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an OST file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedOSTFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenOSTDlg(ref string initialFolder, ref string selectedOSTFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenOSTDlg(ref initialFolder, ref selectedOSTFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open an OST file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedOSTFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenOSTDlg(ref string initialFolder, ref string selectedOSTFile, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableIncludeItemsFromSubfoldersCheckbox);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.OST);
			uacOpenFileDlg.Title = Strings.SelectOSTDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			string defaultFolder = Estimating.GetFolderPath(EstimatingSpecialFolder.AdditionalFiles);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedOSTFile, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Cut and Fill file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedCutAndFillFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenCutAndFillDlg(ref string initialFolder, ref string selectedCutAndFillFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenCutAndFillDlg(ref initialFolder, ref selectedCutAndFillFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Cut and Fill file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedCutAndFillFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenCutAndFillDlg(ref string initialFolder, ref string selectedCutAndFillFile, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.IncludeItemsFromSubfoldersCheckbox);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.CutAndFillVolumeFile);
			uacOpenFileDlg.Title = Strings.SelectCutAndFillDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			string defaultFolder = Estimating.GetFolderPath(EstimatingSpecialFolder.AdditionalFiles);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedCutAndFillFile, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a program file.
		/// </summary>
		/// <param name="programName">The program's name.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedProgram">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenProgramsDlg(string programName, ref string initialFolder, ref string selectedProgram)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenProgramsDlg(programName, ref initialFolder, ref selectedProgram, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a program file.
		/// </summary>
		/// <param name="programName">The program's name.</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedProgram">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenProgramsDlg(string programName, ref string initialFolder, ref string selectedProgram, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableCheckPaths);
			uacOpenFileDlg.SetFileFilter(DefaultFileFilter.EXE);
			uacOpenFileDlg.Title = string.Format(Strings.SelecProgramDlgTitle, programName);
			uacOpenFileDlg.SetParent(parent);
			// Set after SetFlags so the path checking in ShowOpenFileDlg is skipped and the
			// caller's folder and file pass through unchanged.
			uacOpenFileDlg.CheckPaths = false;
			string defaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedProgram, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a tablet menu file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedTabletMenuFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenTabletMenuDlg(ref string initialFolder, ref string selectedTabletMenuFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenTabletMenuDlg(ref initialFolder, ref selectedTabletMenuFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a tablet menu file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedTabletMenuFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenTabletMenuDlg(ref string initialFolder, ref string selectedTabletMenuFile, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableCheckFileExists);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.DigitizerTabletMenu);
			uacOpenFileDlg.Title = Strings.SelectTabletMenuDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			string defaultFolder = Estimating.GetFolderPathByApp(EstimatingSpecialFolder.BmpFiles, EstimatingDataRegistryKey.PeWinDigitizer);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedTabletMenuFile, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Report Manager file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="initialFilterIndex">The initial filter index</param>
		/// <param name="selectedReportFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenReportManagerFileDlg(ref string initialFolder, int initialFilterIndex, ref string selectedReportFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenReportManagerFileDlg(ref initialFolder, initialFilterIndex, ref selectedReportFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Report Manager file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="initialFilterIndex">The initial filter index</param>
		/// <param name="selectedReportFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenReportManagerFileDlg(ref string initialFolder, int initialFilterIndex, ref string selectedReportFile, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableCheckFileMustExist);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.ReportManagerReport);
			uacOpenFileDlg.Title = Strings.SelectReportManagerDlgTitle;
			uacOpenFileDlg.FilterIndex = initialFilterIndex;
			uacOpenFileDlg.SetParent(parent);
			string defaultFolder = Estimating.GetFolderPathByApp(EstimatingSpecialFolder.BmpFiles, EstimatingDataRegistryKey.Live);
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedReportFile, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Microsoft Access EXE file.
		/// </summary>
		/// <param name="selectedMSAccessEXE">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMSAccessEXEFileDlg(ref string selectedMSAccessEXE)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenMSAccessEXEFileDlg(ref selectedMSAccessEXE, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Microsoft Access EXE file.
		/// </summary>
		/// <param name="selectedMSAccessEXE">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMSAccessEXEFileDlg(ref string selectedMSAccessEXE, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableCheckFileMustExist);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.MicrosoftAccessEXE);
			uacOpenFileDlg.Title = Strings.SelectMicrosoftAccessEXEDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			// With path checking off, the Program Files folder below is passed straight to the
			// dialog.
			uacOpenFileDlg.CheckPaths = false;
			string defaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			// defaultFolder is passed as initialFolder, so this dialog always starts in Program
			// Files and the caller gets no folder back.
			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref defaultFolder, ref selectedMSAccessEXE, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Microsoft Access MDB file.
		/// </summary>
		/// <param name="selectedMSAccessMDBFile">The file selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMSAccessMDBFileDlg(ref string selectedMSAccessMDBFile)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenMSAccessMDBFileDlg(ref selectedMSAccessMDBFile, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a Microsoft Access MDB file.
		/// </summary>
		/// <param name="selectedMSAccessMDBFile">The file selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMSAccessMDBFileDlg(ref string selectedMSAccessMDBFile, IWin32Window parent)
		{
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.EnableCheckFileMustExist);
			uacOpenFileDlg.SetFileFilter(DefaultFileFilter.MicrosoftAccessMDB);
			uacOpenFileDlg.Title = Strings.SelectMicrosoftAccessMDBDlgTitle;
			uacOpenFileDlg.SetParent(parent);
			// The start folder is derived from the file the caller passed, and the caller never
			// receives the folder back.
			string initialFolder = PathString.GetAbsoluteDirectory(selectedMSAccessMDBFile);
			string defaultFolder = Estimating.ExportsFolder;

			return EstimatingOpenFileDlgMgr.ShowOpenFileDlg(uacOpenFileDlg, ref initialFolder, ref selectedMSAccessMDBFile, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a MIM file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedMIMFiles">The file(s) selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMIMFileDlg(ref string initialFolder, out string[] selectedMIMFiles)
		{
			return EstimatingOpenFileDlgMgr.ShowOpenMIMFileDlg(ref initialFolder, out selectedMIMFiles, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a MIM file.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedMIMFiles">The file(s) selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenMIMFileDlg(ref string initialFolder, out string[] selectedMIMFiles, IWin32Window parent)
		{
			selectedMIMFiles = null;
			string defaultFolder = Sage.Configuration.Paths.Estimating.DefaultDataFolder;
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				// MIM files share the Utilities key's BuyoutDatabase slot as their starting
				// folder, and nothing is written back to it.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Utilities, UserDataPath.BuyoutDatabase);
			}
            // Checked here unconditionally, and again in ShowOpenFilesDlg if CheckPaths is set.
            EstimatingPathChecker.CheckInitialFolder(ref initialFolder, defaultFolder);
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.OpenMIMFile);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.MeansIntegratorMIM);
			uacOpenFileDlg.Title = Strings.SelectMIMDlgTitle;
			uacOpenFileDlg.SetInitialFolder(initialFolder);
			uacOpenFileDlg.SetParent(parent);

			return EstimatingOpenFileDlgMgr.ShowOpenFilesDlg(uacOpenFileDlg, ref initialFolder, out selectedMIMFiles, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to delete estimates from a BoWin or a PeWin estimate.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimates">The file(s) selected by the user.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowDeleteEstimatesFileDlg(ref string initialFolder, out string[] selectedEstimates)
		{
			return EstimatingOpenFileDlgMgr.ShowDeleteEstimatesFileDlg(ref initialFolder, out selectedEstimates, null);
		}
		/// <summary>
		/// Shows the Open File Dialog to delete estimates from a BoWin or a PeWin estimate.
		/// </summary>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedEstimates">The file(s) selected by the user.</param>
		/// <param name="parent">The parent.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowDeleteEstimatesFileDlg(ref string initialFolder, out string[] selectedEstimates, IWin32Window parent)
		{
			selectedEstimates = null;
			string defaultFolder = Sage.Configuration.Paths.Estimating.DefaultDataFolder;
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the folder passed in or there was no folder passed in.
				// Falls back first to the last estimate location stored for Utilities, then to its
				// data path.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Utilities, UserDataPath.Estimate);
			}
			// The second check catches the case where no estimate was ever stored for Utilities.
			if (string.IsNullOrEmpty(initialFolder))
			{	// There was a problem with the path passed in, there was no path passed in or there was no estimate file already opened.
				initialFolder = Sage.Configuration.Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Utilities, UserDataPath.DataPath);
			}
			EstimatingPathChecker.CheckInitialFolder(ref initialFolder, defaultFolder);
			UACOpenFileDlg uacOpenFileDlg = new UACOpenFileDlg();
			uacOpenFileDlg.SetFlags((uint)EstimatingOpenFileDlgSetting.DeleteEstimatesSetting);
			uacOpenFileDlg.SetFileFilter(EstFileFilter.PeWinEstimate);
			uacOpenFileDlg.SetDefaultExtension(FilterStrings.DefaultEstimateExtension);
			uacOpenFileDlg.Title = Strings.SelectEstimatesToDeleteDlgTitle;
			uacOpenFileDlg.SetInitialFolder(initialFolder);
			uacOpenFileDlg.SetParent(parent);

			return EstimatingOpenFileDlgMgr.ShowOpenFilesDlg(uacOpenFileDlg, ref initialFolder, out selectedEstimates, defaultFolder);
		}
		/// <summary>
		/// Shows the Open File Dialog to open a file.
		/// </summary>
		/// <param name="openFileDlg">The Open File Dialog component</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedFile">The file selected by the user.</param>
		/// <param name="defaultFolder">The default folder.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenFileDlg(ComCallableWrappers.IUACOpenFileDlg openFileDlg, ref string initialFolder, ref string selectedFile, string defaultFolder)
		{
			// A null dialog counts as a cancel, but selectedFile is left as the caller passed it.
			if (openFileDlg == null)
			{
				return false;
			}
			// When enabled, the checker may replace initialFolder and selectedFile, using
			// defaultFolder as the fallback.
			if (openFileDlg.CheckPaths)
			{
				EstimatingPathChecker.CheckInitialFolder(ref initialFolder, ref selectedFile, defaultFolder);
			}
			openFileDlg.SetInitialFolder(initialFolder);
			openFileDlg.Filename = selectedFile;

			if (!openFileDlg.Show())
			{	// User has cancelled the operation
				// Cancel clears the selected file but keeps initialFolder, so callers can still
				// reuse the folder.
				selectedFile = "";
				return false;
			}

			// initialFolder becomes the folder the user browsed to; callers persist this value.
			initialFolder = openFileDlg.GetFolder();
			selectedFile = openFileDlg.GetFullPath();

			return true;
		}
		/// <summary>
		/// Shows the Open File Dialog to open files.
		/// </summary>
		/// <param name="openFileDlg">The Open File Dialog component</param>
		/// <param name="initialFolder">The original folder.</param>
		/// <param name="selectedFiles">The file selected by the user.</param>
		/// <param name="defaultFolder">The default folder.</param>
		/// <returns><c>true</c> if the operation was sucessful otherwise <c>false</c></returns>
		public static bool ShowOpenFilesDlg(ComCallableWrappers.IUACOpenFileDlg openFileDlg, ref string initialFolder, out string[] selectedFiles, string defaultFolder)
		{
			// Null is the result on cancel or on a null dialog, so callers must check the return
			// value before using the array.
			selectedFiles = null;
			if (openFileDlg == null)
			{
				return false;
			}
			if (openFileDlg.CheckPaths)
			{
				EstimatingPathChecker.CheckInitialFolder(ref initialFolder, defaultFolder);
			}
			openFileDlg.SetInitialFolder(initialFolder);
			if(!openFileDlg.Show())
			{	// User has cancelled the operation
				return false;
			}

			// The names are copied into a new array so the result does not share the dialog's
			// array.
			selectedFiles = new string[openFileDlg.Filenames.Length];
			for (int index = 0; index < selectedFiles.Length; ++index)
			{
				selectedFiles[index] = openFileDlg.Filenames[index];
			}
			initialFolder = openFileDlg.GetFolder();

			return true;
		}
	}
}
