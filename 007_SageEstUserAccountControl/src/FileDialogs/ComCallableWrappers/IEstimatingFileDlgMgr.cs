#region

using System;
using System.Runtime.InteropServices;
using Sage.Configuration;
using Sage.PInvoke;

#endregion

namespace Sage.EstUserAccountControl.FileDialogs.ComCallableWrappers
{
    /// <summary>
    /// A bit set: values combine with OR, so each new member needs its own unused power of two.
    /// </summary>
    [ComVisible(true)]
    [Flags]
    public enum DefaultFileFilter
    {
        /// <summary>
        /// Zero means no filter bits are set.
        /// </summary>
        None = 0x0,
        AllFiles = 0x1,
        Text = 0x2,
        RTF = 0x4,
        BMP = 0x8,
        JPEG = 0x10,
        PNG = 0x20,
        GIF = 0x40,
        AllImages = 0x80,
        MicrosoftProject = 0x100,
        PDF = 0x200,
        XML = 0x400,
        MicrosoftAccessMDB = 0x800,
        EXE = 0x1000
        //change tswDefaultFileFilter if you add anything here that must be
        //included in managed code!
    };

    /// <summary>
    /// Bit flags for estimating file types; any combination can be passed as one value.
    /// </summary>
    [ComVisible(true)]
    [Flags]
    public enum EstFileFilter
    {
        None = 0x0,
        AllFiles = 0x1,
        PeWinAllDatabase = 0x2,
        PeWinEstimate = 0x4,
        PeWinPeiDatabase = 0x8,
        PeWinOptionsDatabase = 0x10,
        BoWinOptionsDatabase = 0x20,
        BoWinWorkfile = 0x40,
        PricerReport = 0x80,
        MiscSchedulingProject = 0x100,
        OST = 0x200,
        CutAndFillVolumeFile = 0x400,
        FileTools = 0x800,
        DigitizerTabletMenu = 0x1000,
        ReportManagerReport = 0x2000,
        MicrosoftAccessEXE = 0x4000,
        MeansIntegratorMIM = 0x8000,
        BoWinStandardsDatabase = 0x10000,
        /// <summary>
        /// An umbrella bit of its own, not the OR of the other database bits.
        /// </summary>
        AllEstimatingDatabase = 0x20000,
        BoWinReport = 0x40000,
        PeWinReport = 0x80000,
        /// <summary>
        /// Estimates of either extension, *.pee and *.ptd.
        /// </summary>
        EFF_ALL_ESTIMATE_FILES = 0x100000
        //change tswEstimatingFileFilters if you add anything here that must be
        //included in managed code!
    };

    /// <summary>
    /// The interface for the Estimating File Dialog Manager, which
    /// is responsible for launching common estimating data file browser dialogs.
    /// </summary>
    [ComVisible(true),
    Guid("8F3F90C3-B52B-4f55-A2F7-8BC8FCB08B2E"),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    AutomationProxy(true)]
    public interface IEstimatingFileDlgMgr
    {
        /// <summary>
        /// Create an OpenFile dialog.
        /// </summary>
        /// <returns>a pointer to a new OpenFile file dialog.</returns>
        [DispId(1)]
        IUACOpenFileDlg CreateOpenFileDlg();

        /// <summary>
        /// Create a SaveFile dialog.
        /// </summary>
        /// <returns>a pointer to a new SaveFile file dialog.</returns>
        [DispId(2)]
        IUACSaveFileDlg CreateSaveFileDlg();

        /// <summary>
        /// Create a FolderBrowserDlg.
        /// </summary>
        /// <returns>a pointer to a new IUACFolderBrowserDlg.</returns>
        [DispId(3)]
        IUACFolderBrowserDlg CreateFolderBrowserDlg();

        /// <summary>
        /// Show the Browse For Data File Registration dialog.
        /// </summary>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(10)]
        bool BrowseDataFileRegistrationDlg(ref String initialFolder);

        /// <summary>
        /// Show the Browse Shared Exports dialog
        /// </summary>
        /// <param name="initialFolder">default folder</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(11)]
        bool BrowseSharedExportsFolderDlg(ref String initialFolder);

        /// <summary>
        /// Show the Browse Pervasive Database folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(12)]
        bool BrowsePervasiveDatabaseFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse Current Estimate folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(13)]
        bool BrowseCurrentEstimateFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse New Estimate folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialfolder is updated to the selected folder if user selected a folder.</returns>
        [DispId(14)]
        bool BrowseNewEstimateFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse Current Database folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(15)]
        bool BrowseCurrentDatabaseFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse New Database folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(16)]
        bool BrowseNewDatabaseFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse Options Folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <param name="selectedOptionsFolder">The folder selected by the user, if the user selected a folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  selectedOptionsFolder is set to the selected folder if usre selected a folder.</returns>
        [DispId(17)]
        bool BrowseOptionsDlg(EstimatingDataRegistryKey key, String initialFolder, out String selectedOptionsFolder);

        /// <summary>
        /// Show the Browse Price Update Folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(18)]
        bool BrowsePriceUpdateFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse Work Files folder dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(19)]
        bool BrowseCurrentWorkfilesFolderDlg(EstimatingDataRegistryKey key, ref String initialFolder);

        /// <summary>
        /// Show the Browse Scheduling folder dialog.
        /// </summary>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(20)]
        bool BrowseSchedulingFolderDlg(ref String initialFolder);

        /// <summary>
        /// Show the Browse Transaction folder dialog.
        /// </summary>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <returns>True if the user selected a folder, false otherwise.  initialFolder is set to the selected folder if user selected a folder.</returns>
        [DispId(21)]
        bool BrowseTransactionFolderDlg(ref String initialFolder);

        /// <summary>
        /// Show the Open Options File dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <param name="selectedOptionsFolder">The folder selected by the user, if the user selected a file.</param>
        /// <param name="selectedOptionsfile">The options file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(50)]
        bool ShowOpenOptionsFileDlg(EstimatingDataRegistryKey key, String initialFolder, out String selectedOptionsFolder, ref String selectedOptionsfile);

        /// <summary>
        /// Show the Open DataFile dialog for a shared database.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <param name="selectedDatabaseFolder">The folder selected by the user, if the user selected a file.</param>
        /// <param name="selectedDatafile">The Data file, of extension .LEK, selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(51)]
        bool ShowOpenDatafileDlg(EstimatingDataRegistryKey key, String initialFolder, out String selectedDatabaseFolder, ref String selectedDatafile);

        /// <summary>
        /// Show the Open Database dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">Start showing files in this folder.</param>
        /// <param name="selectedDatabaseFolder">The folder selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(52)]
        bool ShowOpenDatabaseDlg(EstimatingDataRegistryKey key, String initialFolder, ref String selectedDatabaseFolder);

        /// <summary>
        /// Show the Copy Estimate dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="isSource">Whether or not this dialog is the source of a copy</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimate">The Estimate file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(53)]
        bool ShowCopyEstimateDlg(EstimatingDataRegistryKey key, bool isSource, ref String initialFolder, ref String selectedEstimate);

        /// <summary>
        /// Show the Merge Estimate dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimate">The Estimate file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(54)]
        bool ShowOpenMergeEstimateDlg(EstimatingDataRegistryKey key, ref String initialFolder, ref String selectedEstimate);

        /// <summary>
        /// Show the Merge Estimate dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimate">The Estimate file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(55)]
        bool ShowOpenEstimateDlg(EstimatingDataRegistryKey key, ref String initialFolder, ref String selectedEstimate);

        /// <summary>
        /// Show the Open Estimate dialog, but with only estimates that can be emailed listed in the dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimate">The Estimate file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(56)]
        bool ShowOpenEstimateForEmailDlg(EstimatingDataRegistryKey key, ref String initialFolder, ref String selectedEstimate);

        /// <summary>
        /// Show the Open Project dialog.
        /// </summary>
        /// <param name="useStandardFilter">Use standard filter to restrict the files shown in the dialog.</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedProject">The Project file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(57)]
        bool ShowOpenProjectDlg(bool useStandardFilter, ref String initialFolder, ref String selectedProject);

        /// <summary>
        /// Show the Open OST dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedOSTFile">The OST chart file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(58)]
        bool ShowOpenOSTDlg(ref String initialFolder, ref String selectedOSTFile);

        /// <summary>
        /// Show the Open Cut and fill dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedCutAndFillFile">The Cut and fill file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(59)]
        bool ShowOpenCutAndFillDlg(ref String initialFolder, ref String selectedCutAndFillFile);

        /// <summary>
        /// Show the Open program dialog.
        /// </summary>
        /// <param name="programName">The name of the program to start. (for error message if program cannot be run).</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedProgram">The program file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(60)]
        bool ShowOpenProgramsDlg(String programName, ref String initialFolder, ref String selectedProgram);

        /// <summary>
        /// Show the Open Tablet Menu dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedTabletMenuFile">The selected tablet menu file, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(61)]
        bool ShowOpenTabletMenuDlg(ref String initialFolder, ref String selectedTabletMenuFile);
        /// <summary>
        /// Show the Open Report Manager Files dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="initialFilterIndex">The initial index to filter files on. (PR file or file tool export file)</param>
        /// <param name="selectedReportFile">The PR report file, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(62)]
        bool ShowOpenReportManagerFileDlg(ref String initialFolder, int initialFilterIndex, ref String selectedReportFile);

        /// <summary>
        /// Show the Open MS Access EXE dialog.
        /// </summary>
        /// <param name="selectedMSAccessEXE">The MS Access EXE file, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(63)]
        bool ShowOpenMSAccessEXEFileDlg(ref String selectedMSAccessEXE);

        /// <summary>
        /// Show the Open MS Access .MDB dialog.
        /// </summary>
        /// <param name="selectedMSAccessMDBFile">The MS Access .MDB file, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(64)]
        bool ShowOpenMSAccessMDBFileDlg(ref String selectedMSAccessMDBFile);

        /// <summary>
        /// Show the Open MIM file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedMIMFiles">The MIM files, if the user selected one or more files.</param>
        /// <returns>true if the user selected one or more files, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(65)]
        bool ShowOpenMIMFileDlg(ref String initialFolder, out string[] selectedMIMFiles);

        /// <summary>
        /// Show the Open BuyOut Workfile dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedWorkFile">The Workfile selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(66)]
        bool ShowOpenBuyoutWorkfileFileDlg(ref String initialFolder, ref String selectedWorkFile);

        /// <summary>
        /// Show the Open BuyOut Standards dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedStandardsFile">The selected Standards file, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(67)]
        bool ShowOpenBuyoutStandardsDbFileDlg(ref String initialFolder, ref String selectedStandardsFile);

        /// <summary>
        /// Show the Delete Estimt Files dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimates">The estimates the user selected for deletion</param>
        /// <returns>True if the user selected one or more files, false otherwise. selected* variables are updated when files are selected</returns>
        [DispId(68)]
        bool ShowDeleteEstimatesFileDlg(ref String initialFolder, out String[] selectedEstimates);

        /// <summary>
        /// Show the Save As New Estimate file dialog.
        /// </summary>
        /// <param name="key">Config Key for Folder</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedEstimate">The Estimate file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(100)]
        bool ShowSaveNewEstimateFileDlg(EstimatingDataRegistryKey key, ref String initialFolder, ref String selectedEstimate);

        /// <summary>
        /// Show the Save As Pricer Report file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedReport">The report file file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(101)]
        bool ShowSavePricerReportDlg(ref String initialFolder, ref String selectedReport);

        /// <summary>
        /// Show the Save As Buyout Report file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedReport">The report file file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(102)]
        bool ShowSaveBuyoutReportDlg(ref String initialFolder, ref String selectedReport);

        /// <summary>
        /// Show the Save As Estimating Report file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedReport">The report file file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(103)]
        bool ShowSaveEstimatingReportDlg(ref String initialFolder, ref String selectedReport);

        /// <summary>
        /// Show the Save As All file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedFile">The file file selected by the user, if the user selected a file.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(104)]
        bool ShowSaveAllFileDlg(ref String initialFolder, ref String selectedFile);

        /// <summary>
        /// Show the Save Image file dialog.
        /// </summary>
        /// <param name="showAllFormats">When true, user is allowed to save in all available file formats.</param>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedImageFile">The image file selected by the user, if the user selected a file.</param>
        /// <param name="selectedFilterIndex">The filter the user selected when selecting a file.</param>
        /// <param name="fileExtension">The file extension associated with the selected filter index.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(105)]
        bool ShowSaveImageDlg(Boolean showAllFormats, 
            ref String initialFolder, 
            ref String selectedImageFile, 
            out int selectedFilterIndex, 
            out String fileExtension);

        /// <summary>
        /// Show the Save Text file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedTextFile">The file to save the image to.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(106)]
        bool ShowSaveTextFileDlg(ref String initialFolder, ref String selectedTextFile);

        /// <summary>
        /// Show the Save PDF file dialog.
        /// </summary>
        /// <param name="initialFolder">The folder to start browsing in.</param>
        /// <param name="selectedPDFFile">The file to save the image to.</param>
        /// <returns>True if the user selected a file, false otherwise.  selected* variables are updated when files are selected.</returns>
        [DispId(107)]
        bool ShowSavePDFFileDlg(ref String initialFolder, ref String selectedPDFFile);
    }
}
