// Stand-in for Sage.Configuration.EstimatingDataRegistryKey of the maker's Sage.Configuration
// library: which application's settings a data registry entry holds. Callers spell two of them in
// two ways (PEWin/PeWin, BOWin/BoWin): one member each, the second name an alias.
namespace Sage.Configuration
{
    public enum EstimatingDataRegistryKey
    {
        General,
        MicrosoftWindows,
        Solvinor,
        Estimating,
        AddressBookWizard,
        AssemblyGuideDataPath,
        KeyDbe,
        MetriconDataPath,
        JOB_ORDER_PROD_SETTINGS,
        OPTION_FILE_EDITOR_SETTINGS,
        Pdwin,
        PeWin,
        PEWin = PeWin,
        PeWinDigitizer,
        DataPeWinDatabasesKey,
        PtWin,
        BoWin,
        BOWin = BoWin,
        ReportManager,
        TRASER,
        TraserGeneral,
        Live,
        Utilities,
        OBIAnalyticsIntegrator
    }
}
