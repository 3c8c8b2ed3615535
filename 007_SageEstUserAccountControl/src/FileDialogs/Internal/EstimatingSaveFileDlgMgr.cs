using System;
using System.Windows.Forms;
using System.Diagnostics.Contracts;

using Sage.Diagnostics;
using Sage.Configuration;
using static Sage.Configuration.Paths;
using Sage.EstUserAccountControl.Shell;
using Sage.EstUserAccountControl.Techcom;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.IO;

namespace Sage.EstUserAccountControl.FileDialogs.Internal
{
	/// <summary>
	/// Manager class for show the EstimatingSaveFileDialog and its supported types.
	/// </summary>
	public static class EstimatingSaveFileDlgMgr
	{
		/// <summary>
		/// Shows the save new estimate file dialog.
		/// </summary>
		public static bool ShowSaveNewEstimateFileDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
		{
			return ShowSaveNewEstimateFileDlg(key, ref initialFolder, ref selectedEstimate, null);
		}

        /// <summary>
        /// Shows the save new estimate file dialog.
        /// </summary>
        public static bool ShowSaveNewEstimateFileDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate, IWin32Window parent)
		{
			// Flag value 18436 is shared with the text, PDF and all-files dialogs. Change them
			// together so the save dialogs behave the same way.
			UACSaveFileDlg saveFileDlg = new UACSaveFileDlg();
			saveFileDlg.SetFlags(18436);//chose system default dlg. set no read only, and only check path types.
			saveFileDlg.SetFileFilter(EstFileFilter.PeWinEstimate);
			saveFileDlg.Title = Strings.SelectNewEstimateFileDlgTitle;
			string defaultPath = Estimating.GetUserDataPath(key, UserDataPath.EstimatesFolder);
			// initialFolder and selectedEstimate are updated only when the user confirms. On
			// cancel, selectedEstimate becomes empty.
			return ShowSaveFileDlg(saveFileDlg, ref initialFolder, ref selectedEstimate, defaultPath);
		}
		/// <summary>
		/// Shows the save text file dialog.
		/// </summary>
		public static bool ShowSaveTextFileDlg(ref string initialFolder, ref string selectedTextFile)
		{
			return ShowSaveTextFileDlg(ref initialFolder, ref selectedTextFile, null);
		}  
		/// <summary>
		/// Shows the save text file dialog.
		/// </summary>
		public static bool ShowSaveTextFileDlg(ref string initialFolder, ref string selectedTextFile, IWin32Window parent)
		{
			UACSaveFileDlg saveTextFileDlg = new UACSaveFileDlg();
			saveTextFileDlg.SetFlags(18436);//chose system default dlg. set no read only, and only check path types.
			saveTextFileDlg.SetFileFilter(DefaultFileFilter.Text);
			saveTextFileDlg.Title = Strings.SelectTextFileDlgTitle;
			// Text, PDF, all-files, image and report dialogs all fall back to the shared exports
			// folder when no usable initial folder is given.
			string defaultFolder = Estimating.ExportsFolder;
			return ShowSaveFileDlg(saveTextFileDlg, ref initialFolder, ref selectedTextFile, defaultFolder);
		}

        /// <summary>
		/// Shows the save pdf file dialog.
		/// </summary>
        public static bool ShowSavePDFFileDlg(ref string initialFolder, ref string selectedPDFFile)
        {
            return ShowSavePDFFileDlg(ref initialFolder, ref selectedPDFFile, null);
        }

		/// <summary>
		/// Shows the save pdf file dialog.
		/// </summary>
        public static bool ShowSavePDFFileDlg(ref string initialFolder, ref string selectedPDFFile, IWin32Window parent)
		{
			UACSaveFileDlg SavePDFFileDlg = new UACSaveFileDlg();
			SavePDFFileDlg.SetFlags(18436);//chose system default dlg. set no read only, and only check path types.
            SavePDFFileDlg.SetFileFilter(DefaultFileFilter.PDF);
            SavePDFFileDlg.Title = Strings.SelectPDFFileDlgTitle;
			string defaultFolder = Estimating.ExportsFolder;
            return ShowSaveFileDlg(SavePDFFileDlg, ref initialFolder, ref selectedPDFFile, defaultFolder);
		}

		/// <summary>
		/// Shows the save all file dialog.
		/// </summary>
		public static bool ShowSaveAllFileDlg(ref string initialFolder, ref string selectedFile)
		{
			return ShowSaveAllFileDlg(ref initialFolder, ref selectedFile, null);
		}
		/// <summary>
		/// Shows the save all file dialog.
		/// </summary>
		public static bool ShowSaveAllFileDlg(ref string initialFolder, ref string selectedFile, IWin32Window parent)
		{
            UACSaveFileDlg saveAllFileDlg = new UACSaveFileDlg();
			saveAllFileDlg.SetFlags(18436);//chose system default dlg. set no read only, and only check path types.
            saveAllFileDlg.SetFileFilter(DefaultFileFilter.AllFiles);
			saveAllFileDlg.Title = Strings.SelectAllFileDlgTitle;
            // The dialog is attached to the caller's window so it opens on top of that window.
            saveAllFileDlg.SetParent(parent);
			string defaultFolder = Estimating.ExportsFolder;
			return ShowSaveFileDlg(saveAllFileDlg, ref initialFolder, ref selectedFile, defaultFolder);
		}
		/// <summary>
		/// Shows the save image dialog.
		/// </summary>
		public static bool ShowSaveImageDlg(bool showAllFormats, ref string initialFolder, ref string selectedImageFile, out int selectedFilterIndex, out string fileExtension)
		{
			return ShowSaveImageDlg(showAllFormats, ref initialFolder, ref selectedImageFile, out selectedFilterIndex, out fileExtension, null);
		}

		/// <summary>
		/// Shows the save image dialog.
		/// </summary>
		public static bool ShowSaveImageDlg(bool showAllFormats, ref string initialFolder, ref string selectedImageFile, out int selectedFilterIndex, out string fileExtension, IWin32Window parent)
		{
			// The out values are set first so the caller gets -1 and an empty extension when the
			// user cancels.
			selectedFilterIndex = -1;
			fileExtension = "";
            UACSaveFileDlg saveImageDlg = new UACSaveFileDlg();
			// This flag value differs from the other dialogs because image saving needs a default
			// extension.
			saveImageDlg.SetFlags(2054);//check path only. default extension. also support all images;
            saveImageDlg.SetParent(parent);
			if (showAllFormats)
			{
                saveImageDlg.SetFileFilter(DefaultFileFilter.AllImages);
			}
			else
			{
                saveImageDlg.SetFileFilter(DefaultFileFilter.BMP);
			}
			saveImageDlg.Title = Strings.SelectImageDlgTitle;
			string defaultFolder = Estimating.ExportsFolder;
			if (ShowSaveFileDlg(saveImageDlg, ref initialFolder, ref selectedImageFile, defaultFolder))
			{
                // These are read only after a confirmed save, since the filter index and extension
                // depend on the user's final choice.
                selectedFilterIndex = saveImageDlg.FilterIndex;
                fileExtension = saveImageDlg.GetExtension();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the save pricer report dlg
		/// </summary>
		public static bool ShowSavePricerReportDlg(ref string initialFolder, ref string selectedReport)
		{
			return ShowSavePricerReportDlg(ref initialFolder, ref selectedReport, null);
		}

		/// <summary>
		/// Shows the save pricer report dlg
		/// </summary> 
		public static bool ShowSavePricerReportDlg(ref string initialFolder, ref string selectedReport, IWin32Window parent)
		{
			return ShowSaveReportDlg(EstFileFilter.PricerReport, ref initialFolder, ref selectedReport, parent);
		}

		/// <summary>
		/// Shows the save buyout report dlg
		/// </summary>
		public static bool ShowSaveBuyoutReportDlg(ref string initialFolder, ref string selectedReport)
		{
			return ShowSaveBuyoutReportDlg(ref initialFolder, ref selectedReport, null);
		}

		/// <summary>
		/// Shows the save buyout report dlg
		/// </summary>
		public static bool ShowSaveBuyoutReportDlg(ref string initialFolder, ref string selectedReport, IWin32Window parent)
		{
			return ShowSaveReportDlg(EstFileFilter.BoWinReport, ref initialFolder, ref selectedReport, parent);
		}

		/// <summary>
		/// Shows the save estimating report
		/// </summary>
		public static bool ShowSaveEstimatingReportDlg(ref string initialFolder, ref string selectedReport)
		{
			return ShowSaveEstimatingReportDlg(ref initialFolder, ref selectedReport, null);
		}

		/// <summary>
		/// Shows the save estimating report
		/// </summary>
		public static bool ShowSaveEstimatingReportDlg(ref string initialFolder, ref string selectedReport, IWin32Window parent)
		{
			return ShowSaveReportDlg(EstFileFilter.PeWinReport, ref initialFolder, ref selectedReport, parent);
		}

		private static bool ShowSaveReportDlg(EstFileFilter filter, ref string initialFolder, ref string selectedReport, IWin32Window parent)
		{
			// Only estimating reports get a dialog built with true and a Help handler. Buyout and
			// pricer reports use the plain one.
			UACSaveFileDlg saveReportDlg = new UACSaveFileDlg(false);
			if(filter == EstFileFilter.PeWinReport)
			{
				saveReportDlg = new UACSaveFileDlg(true);
				saveReportDlg.HelpRequested += new System.EventHandler(saveReportDlg_HelpRequested);
			}
			// This flag value is only for report dialogs.
			saveReportDlg.SetFlags(1030);//check path only. default extension.
			saveReportDlg.SetFileFilter(filter);
			saveReportDlg.Title = Strings.SelectReportDlgTitle;
            saveReportDlg.SetParent(parent);
			string defaultFolder = Estimating.ExportsFolder;
			if (ShowSaveFileDlg(saveReportDlg, ref initialFolder, ref selectedReport, defaultFolder))
			{
				// A confirmed folder is written back to Estimating.ExportsFolder, so the next save
				// dialog of any kind opens there.
				Estimating.ExportsFolder = initialFolder;
				return true;
			}
			return false;
		}

		private static void saveReportDlg_HelpRequested(object sender, EventArgs e)
		{
            // The item number must match the topic in the estimating help file. Changing it
            // changes which help page opens.
            int id = HelpInvoker.BaseControlItem(1261);

			// The help file is chosen by the current application category, so each product level
			// opens its own help file.
			ApplicationCategory category = Settings.PeWinSettings.TryGetCurrentCategory();
			//Get the Peinfoll helpfile for the right level
			string estimatingFile = EstimatingTechcomResources.TechcomResources.GetPeWinHelpFile(category, false);

			//Invoke the help
            HelpInvoker.InvokeHelp((Control)null, estimatingFile, (object)id);
		}

        /// <summary>
        /// Shows the save file dlg.
        /// </summary>
        /// <param name="saveFileDlg">The save file Dialog.</param>
        /// <param name="initialFolder">initial folder.</param>
        /// <param name="selectedFile">selected file. without initialFoldeh</param>
        /// <param name="defaultFolder">default folder.</param>
        /// <returns></returns>
        public static bool ShowSaveFileDlg(IUACSaveFileDlg saveFileDlg, ref string initialFolder, ref string selectedFile, string defaultFolder)
        {
            // A null dialog counts as a cancel. The ref arguments are left unchanged in this case.
            if (saveFileDlg == null)
            {
                return false;
            }


            //Should the UAC Dialog do the checking?
            if (saveFileDlg.CheckPaths)
            {
                //check initial/selecteded called before display the file dlg.
                EstimatingPathChecker.CheckInitialFolder(ref initialFolder, ref selectedFile, defaultFolder);
            }
            //initial folder.
            saveFileDlg.SetInitialFolder(initialFolder);
            // This is set after the initial folder, so a bare file name is shown inside that
            // folder.
            saveFileDlg.Filename = selectedFile;
            //show the dialog box
            if (!saveFileDlg.Show())
            {
                //user cancel it.
                selectedFile = "";
                // Cancelling clears selectedFile, but initialFolder keeps whatever value was set
                // before the dialog opened.
                return false;
            }
            //after dlg box, always check path types.
            initialFolder = saveFileDlg.GetFolder();
            // On success, selectedFile becomes a full path, not just the bare name that was passed
            // in.
            selectedFile = saveFileDlg.GetFullPath();
            //no need to check file extension as we always have selected a file filter.
            return true;
        }
	}
}
