/*
 * Exposes file-open, file-save and folder-browse dialogs to COM clients through one shared object
 * of this class. The static FileDlgMgr property creates that object on first read and returns the
 * same one afterwards, typed as the interface. Every dialog member is an explicit interface
 * implementation, so it can only be reached through IEstimatingFileDlgMgr. The three Create
 * methods build a new dialog object on each call. Every other member forwards its arguments
 * unchanged to a static helper (EstimatingBrowseFolderDlgMgr, EstimatingOpenFileDlgMgr or
 * EstimatingSaveFileDlgMgr) and returns that helper's bool as is, and the only state kept here is
 * the shared instance.
 */
using System;

using System.Runtime.InteropServices;
using Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers;
using Sage.EstUserAccountControl.FileDialogs.Internal;
using Sage.Configuration;


namespace Sage.EstUserAccountControl.FileDialogs
{
    /// <summary>
    /// Part of the facade for accessing Sage Estimating elevated tasks via a COM interface for old CTL code and converting
    /// older FileDialogs to ones that observe UAC on Windows Vista.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AC179720-809B-4e23-AB87-9245155ADD99"), ProgId("Sage.EstimatingFileDlgMgr")]
    [ComVisible(true)]
    public class EstimatingFileDlgMgr : IEstimatingFileDlgMgr
    {
        #region Private Data

        /// <summary>
        /// Backing field for FileDlgMgr: it is null until the property is first read, then holds
        /// the shared instance, and nothing in this class resets it.
        /// </summary>
        private static EstimatingFileDlgMgr m_fileDlgMgr;

        #endregion

        #region Public Data

        /// <summary>
        /// Typed as IEstimatingFileDlgMgr rather than the class because this property is the
        /// class's only public member of its own; callers need the interface type to reach any
        /// dialog method.
        /// </summary>
        public static IEstimatingFileDlgMgr FileDlgMgr
        {
            get
            {
                // Only the first read takes this branch and creates the instance; later reads
                // return the stored object, so every caller of FileDlgMgr gets the same one.
                if (m_fileDlgMgr == null)
                {
                    m_fileDlgMgr = new EstimatingFileDlgMgr();
                }

                return m_fileDlgMgr;
            }
        }

        #endregion

        #region Public Methods

        #region IEstimatingFileDlgMgr Interface implementation

        /// <summary>
        /// Each call constructs a new dialog object rather than handing out a cached one, so two
        /// calls never return the same object.
        /// </summary>
        IUACOpenFileDlg IEstimatingFileDlgMgr.CreateOpenFileDlg()
        {
            return new UACOpenFileDlg();
        }

        IUACSaveFileDlg IEstimatingFileDlgMgr.CreateSaveFileDlg()
        {
            return new UACSaveFileDlg();
        }

        IUACFolderBrowserDlg IEstimatingFileDlgMgr.CreateFolderBrowserDlg()
        {
            return new UACFolderBrowserDlg();
        }

        // browse dialogs (aka folder dialogs).

        bool IEstimatingFileDlgMgr.BrowseDataFileRegistrationDlg(ref string initialFolder)
        {
            // The browse methods pass initialFolder by ref, so whatever the helper assigns to it
            // is what the caller sees afterwards. No check is made here, so a null or empty folder
            // reaches the helper exactly as the caller gave it.
            return EstimatingBrowseFolderDlgMgr.BrowseDataFileRegistrationDlg(ref initialFolder);
        }
        bool IEstimatingFileDlgMgr.BrowseSharedExportsFolderDlg(ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseSharedExportsFolderDlg(ref initialFolder);
        }

        /// <summary>
        /// The EstimatingDataRegistryKey is only passed along and this class never reads it, so how
        /// the key is used is decided entirely by EstimatingBrowseFolderDlgMgr.
        /// </summary>
        bool IEstimatingFileDlgMgr.BrowsePervasiveDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowsePervasiveDatabaseFolderDlg(key, ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseCurrentEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseCurrentEstimateFolderDlg(key, ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseNewEstimateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseNewEstimateFolderDlg(key, ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseCurrentDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseCurrentDatabaseFolderDlg(key, ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseNewDatabaseFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseNewDatabaseFolderDlg(key, ref initialFolder);
        }

        /// <summary>
        /// Unlike the other browse methods, initialFolder goes by value here and is never written
        /// back. The result comes through the separate out parameter, which the helper must assign
        /// before a normal return.
        /// </summary>
        bool IEstimatingFileDlgMgr.BrowseOptionsDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseOptionsDlg(key, initialFolder, out selectedOptionsFolder);
        }

        bool IEstimatingFileDlgMgr.BrowsePriceUpdateFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowsePriceUpdateFolderDlg(key, ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseCurrentWorkfilesFolderDlg(EstimatingDataRegistryKey key, ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseCurrentWorkfilesFolderDlg(key, ref initialFolder);
        }

        /// <summary>
        /// The scheduling and transaction browse methods take no registry key, so their helper
        /// receives only the ref folder.
        /// </summary>
        bool IEstimatingFileDlgMgr.BrowseSchedulingFolderDlg(ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseSchedulingFolderDlg(ref initialFolder);
        }

        bool IEstimatingFileDlgMgr.BrowseTransactionFolderDlg(ref string initialFolder)
        {
            return EstimatingBrowseFolderDlgMgr.BrowseTransactionFolderDlg(ref initialFolder);
        }

        // Open File Dialogs

        bool IEstimatingFileDlgMgr.ShowOpenOptionsFileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedOptionsFolder, ref string selectedOptionsfile)
        {
            // As with BrowseOptionsDlg, the folder comes back through an out parameter and
            // initialFolder goes by value. The file name is ref, though, so the caller's value is
            // both sent in and overwritten.
            return EstimatingOpenFileDlgMgr.ShowOpenOptionsFileDlg(key, initialFolder, out selectedOptionsFolder, ref selectedOptionsfile);
        }

        bool IEstimatingFileDlgMgr.ShowOpenDatafileDlg(EstimatingDataRegistryKey key, string initialFolder, out string selectedDatabaseFolder, ref string selectedDatafile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenDatafileDlg(key, initialFolder, out selectedDatabaseFolder, ref selectedDatafile);
        }

        bool IEstimatingFileDlgMgr.ShowOpenDatabaseDlg(EstimatingDataRegistryKey key, string initialFolder, ref string selectedDatabaseFolder)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenDatabaseDlg(key, initialFolder, ref selectedDatabaseFolder);
        }

        /// <summary>
        /// isSource is forwarded as given, and one helper call serves both values of the flag, so
        /// any difference between source and target handling lies in EstimatingOpenFileDlgMgr.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowCopyEstimateDlg(EstimatingDataRegistryKey key, bool isSource, ref string initialFolder, ref string selectedEstimate)
        {
            return EstimatingOpenFileDlgMgr.ShowCopyEstimateDlg(key, isSource, ref initialFolder, ref selectedEstimate);
        }

        bool IEstimatingFileDlgMgr.ShowOpenMergeEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenMergeEstimateDlg(key, ref initialFolder, ref selectedEstimate);
        }

        bool IEstimatingFileDlgMgr.ShowOpenEstimateDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenEstimateDlg(key, ref initialFolder, ref selectedEstimate);
        }

        bool IEstimatingFileDlgMgr.ShowOpenEstimateForEmailDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenEstimateForEmailDlg(key, ref initialFolder, ref selectedEstimate);
        }

        /// <summary>
        /// useStandardFilter is forwarded unchanged and its effect is decided by the helper; no
        /// registry key is involved.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowOpenProjectDlg(bool useStandardFilter, ref string initialFolder, ref string selectedProject)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenProjectDlg(useStandardFilter, ref initialFolder, ref selectedProject);
        }

        bool IEstimatingFileDlgMgr.ShowOpenOSTDlg(ref string initialFolder, ref string selectedOSTFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenOSTDlg(ref initialFolder, ref selectedOSTFile);
        }

        bool IEstimatingFileDlgMgr.ShowOpenCutAndFillDlg(ref string initialFolder, ref string selectedCutAndFillFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenCutAndFillDlg(ref initialFolder, ref selectedCutAndFillFile);
        }

        bool IEstimatingFileDlgMgr.ShowOpenProgramsDlg(string programName, ref string initialFolder, ref string selectedProgram)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenProgramsDlg(programName, ref initialFolder, ref selectedProgram);
        }

        bool IEstimatingFileDlgMgr.ShowOpenTabletMenuDlg(ref string initialFolder, ref string selectedTabletMenuFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenTabletMenuDlg(ref initialFolder, ref selectedTabletMenuFile);
        }

        /// <summary>
        /// initialFilterIndex goes by value, so this method cannot report a changed filter index
        /// back to the caller; only the folder and the file are ref.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowOpenReportManagerFileDlg(ref string initialFolder, int initialFilterIndex, ref string selectedReportFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenReportManagerFileDlg(ref initialFolder, initialFilterIndex, ref selectedReportFile);
        }

        /// <summary>
        /// The two MS Access dialogs take a single ref path and no folder argument.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowOpenMSAccessEXEFileDlg(ref string selectedMSAccessEXE)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenMSAccessEXEFileDlg(ref selectedMSAccessEXE);
        }

        bool IEstimatingFileDlgMgr.ShowOpenMSAccessMDBFileDlg(ref string selectedMSAccessMDBFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenMSAccessMDBFileDlg(ref selectedMSAccessMDBFile);
        }

        /// <summary>
        /// The selected files come back as a string array through out, which the helper must assign
        /// before a normal return. Any array the caller held beforehand is not passed in.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowOpenMIMFileDlg(ref string initialFolder, out string[] selectedMIMFiles)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenMIMFileDlg(ref initialFolder, out selectedMIMFiles);
        }

        bool IEstimatingFileDlgMgr.ShowOpenBuyoutWorkfileFileDlg(ref string initialFolder, ref string selectedWorkFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenBuyoutWorkfileFileDlg(ref initialFolder, ref selectedWorkFile);
        }

        bool IEstimatingFileDlgMgr.ShowOpenBuyoutStandardsDbFileDlg(ref string initialFolder, ref string selectedStandardsFile)
        {
            return EstimatingOpenFileDlgMgr.ShowOpenBuyoutStandardsDbFileDlg(ref initialFolder, ref selectedStandardsFile);
        }

        bool IEstimatingFileDlgMgr.ShowDeleteEstimatesFileDlg(ref string initialFolder, out string[] selectedEstimates)
        {
            return EstimatingOpenFileDlgMgr.ShowDeleteEstimatesFileDlg(ref initialFolder, out selectedEstimates);
        }

        // save file dialogs

        bool IEstimatingFileDlgMgr.ShowSaveNewEstimateFileDlg(EstimatingDataRegistryKey key, ref string initialFolder, ref string selectedEstimate)
        {
            // This is the only save dialog that takes a registry key; the other save methods
            // forward a ref folder and file, plus extra values for the image dialog.
            return EstimatingSaveFileDlgMgr.ShowSaveNewEstimateFileDlg(key, ref initialFolder, ref selectedEstimate);
        }

        bool IEstimatingFileDlgMgr.ShowSavePricerReportDlg(ref string initialFolder, ref string selectedReport)
        {
            return EstimatingSaveFileDlgMgr.ShowSavePricerReportDlg(ref initialFolder, ref selectedReport);
        }

        bool IEstimatingFileDlgMgr.ShowSaveBuyoutReportDlg(ref string initialFolder, ref string selectedReport)
        {
            return EstimatingSaveFileDlgMgr.ShowSaveBuyoutReportDlg(ref initialFolder, ref selectedReport);
        }

        bool IEstimatingFileDlgMgr.ShowSaveEstimatingReportDlg(ref string initialFolder, ref string selectedReport)
        {
            return EstimatingSaveFileDlgMgr.ShowSaveEstimatingReportDlg(ref initialFolder, ref selectedReport);
        }

        bool IEstimatingFileDlgMgr.ShowSaveAllFileDlg(ref string initialFolder, ref string selectedFile)
        {
            return EstimatingSaveFileDlgMgr.ShowSaveAllFileDlg(ref initialFolder, ref selectedFile);
        }

        /// <summary>
        /// Besides the ref folder and file, two out values report a filter index and an extension
        /// string, and showAllFormats is passed by value.
        /// </summary>
        bool IEstimatingFileDlgMgr.ShowSaveImageDlg(bool showAllFormats, ref string initialFolder, ref string selectedImageFile, out int selectedFilterIndex, out string fileExtension)
        {
            return EstimatingSaveFileDlgMgr.ShowSaveImageDlg(showAllFormats, ref initialFolder, ref selectedImageFile, out selectedFilterIndex, out fileExtension);
        }

        bool IEstimatingFileDlgMgr.ShowSaveTextFileDlg(ref string initialFolder, ref string selectedTextFile)
        {
            return EstimatingSaveFileDlgMgr.ShowSaveTextFileDlg(ref initialFolder, ref selectedTextFile);
        }

        bool IEstimatingFileDlgMgr.ShowSavePDFFileDlg(ref string initialFolder, ref string selectedPDFFile)
        {
            return EstimatingSaveFileDlgMgr.ShowSavePDFFileDlg(ref initialFolder, ref selectedPDFFile);
        }



        #endregion

        #endregion
    }
}
