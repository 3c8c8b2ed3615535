/*
 * Gives the estimating application typed access to its stored settings, all read and written
 * through the key-based Get/Set helpers inherited from LegacySettings. A single shared instance is
 * created on first use of Settings; its constructor resolves the relative data paths for this
 * application's value set and then seeds display defaults that are still missing. Most members are
 * explicit IPeWinSettings implementations that map one property to one stored key under a data
 * path. The LegacySettings overrides supply the dictionary file list, copy the log and menu files
 * during global setup, and register sound events. Static helpers work out the running product
 * category by scanning process names.
 */
using System.Drawing;
using System.Globalization;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.IO;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Provides access to the application's legacy settings
    /// </summary>
    public class PeWinSettings : LegacySettings, IPeWinSettings, ILegacySettings
    {
        /// <summary>
        /// Values are explicit and consecutive: None is 0, Print 1, Preview 2, Export 3, Options 4
        /// and PreviewHeaderFooter 5, so any stored or exchanged integer must use this numbering.
        /// </summary>
        public enum PrintState { None = 0, Print, Preview, Export, Options, PreviewHeaderFooter };
        /// <summary>
        /// Numbering starts at 1, giving PhaseItem 1, Description 2, MaterialClass 3, PriceCode 4
        /// and StartUserSequence 5; GetSortFlag also falls back to 1 when a flag is not stored.
        /// </summary>
        public enum SortFlag { PhaseItem = 1, Description, MaterialClass, PriceCode, StartUserSequence };

        /// <summary>
        /// The relative data path for grid settings. The constructor replaces it through
        /// DataRegistryBuilder.ConvertDataPath, so no accessor sees this literal.
        /// </summary>
        private readonly string m_gridDataPath = "Grid";
        private readonly string m_ePlanTakeoffDataPath = "ePlan Takeoff";
        private readonly string m_itemDialogDataPath = "ItemDialog";
        private readonly string m_sortDataPath = "Sort";
        /// <summary>
        /// Unlike its neighbours this relative path already contains a separator; the constructor
        /// converts it the same way. It holds the totals window state and SkipTotalsCheck.
        /// </summary>
        private readonly string m_totalsWindows = "Settings/Totals Window";
        /// <summary>
        /// Holds the per-key integers read by GetLastDataSource and written by SetLastDataSource.
        /// </summary>
        private readonly string m_dataSourceWindows = "Settings/LastDataSource";

        /// <summary>
        /// The list returned by DoGetDictionaryFiles. The method hands out this same static array,
        /// so a caller that changes an element changes it for every later call.
        /// </summary>
        static string[] m_peWinDictionaryFilesArr = new string[] 
        {
            "opt.dct", 
            "pee.dct", "pei.dct", 
            "pem.dct", "pes.dct", "pew.dct", 
            "pwa.dct", "pwc.dct", "pwr.dct"
        };

        /// <summary>
        /// Fallback colors passed to GetColorSetting when the matching key is missing. They are
        /// built with Color.FromArgb(red, green, blue), so this one is pure red.
        /// </summary>
        private static Color m_defaultIncompleteEntryColor = Color.FromArgb(255, 0, 0);
        /// <summary>
        /// Pure blue, used as the SourceGroupBoxBorderColor fallback.
        /// </summary>
        private static Color m_defaultSourceGroupBoxBorderColor = Color.FromArgb(0, 0, 255);
        /// <summary>
        /// Full red and green with little blue, used as the WarningBkgdColor fallback.
        /// </summary>
        private static Color m_defaultWarningBackColor = Color.FromArgb(255, 255, 64);

        /// <summary>
        /// Lazily created shared instance. The first read runs the parameterless constructor, so
        /// seeding defaults and registering sounds happen at that moment, and every later read
        /// returns the same object.
        /// </summary>
        public static IPeWinSettings Settings
        {
            get
            {
                // The check-then-create has no locking, so the instance is not guaranteed to be
                // unique if first accessed from more than one thread at once.
                if (m_settings == null)
                {
                    m_settings = new PeWinSettings();
                }

                return m_settings;
            }
        }

        /// <summary>
        /// Name of the log file that DoExecGlobalSetup copies from the installation folder into the
        /// log file folder.
        /// </summary>
        internal static string LogFile
        {
            get { return m_logFile; }
        }
        private const string m_logFile = "pewinlog.txt";

        /// <summary>
        /// Name of the menu file that DoExecGlobalSetup copies into this application's estimate
        /// folder.
        /// </summary>
        internal static string GatewayMenuFile
        {
            get { return m_gatewayMenuFile; }
        }
        private const string m_gatewayMenuFile = "pewin.mnu";

        #region Constructors

        /// <summary>
        /// Instantiates this class
        /// </summary>
        public PeWinSettings() : this(null)
        {
        }

        /// <summary>
        /// Instantiates this class for the specified user
        /// </summary>
        public PeWinSettings(UserProfile? profile) : 
            base(EstimatingDataRegistryKey.PeWin, profile)
        {
            // SettingsId comes from the base class. Its value-set name is what each relative data
            // path is converted against.
            string valueSetName = EstimatingDataRegistry.GetKeyValueSetName(SettingsId);

            // Readonly fields can be passed by ref only inside a constructor or initializer, so
            // this conversion has to stay in the constructor. Every property that uses one of
            // these six paths depends on it having run first.
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_gridDataPath);
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_ePlanTakeoffDataPath);
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_itemDialogDataPath);
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_sortDataPath);
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_totalsWindows);
            DataRegistryBuilder.ConvertDataPath(valueSetName, ref m_dataSourceWindows);

            // Runs after the base constructor and the path conversion. Defaults are therefore
            // written with the instance fully set up, before any caller can read a property.
            SetupDefaults();
        }

        /// <summary>
        /// Sets up default settings
        /// </summary>
        private void SetupDefaults()
        {
            // The four text groups only write keys under EstimatingDataRegistry.SettingsDataPath.
            // The order among them does not matter because they touch distinct keys.
            SetupVarHelpText();
            SetupZeroDollarText();
            SetupLumpSumText();
            SetupBidHighlightText();
            SetupAppSounds();
        }

        /// <summary>
        /// Seeds the three VarHelp keys. Each key is written only when absent, so a value the user
        /// already saved is never overwritten on construction.
        /// </summary>
        private void SetupVarHelpText()
        {
            // Each key is checked separately. For example, if VarHelpFont is stored but
            // VarHelpBkgdColor is not, only the background color gets its default here.
            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "VarHelpBkgdColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "VarHelpBkgdColor", VarHelpDefaultBackColor);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "VarHelpFont"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "VarHelpFont", VarHelpDefaultFont);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "VarHelpTextColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "VarHelpTextColor", VarHelpDefaultTextColor);
            }
        }

        /// <summary>
        /// Same per-key seeding for the ZeroDollar keys, which ZeroDollarFontSampleText later reads
        /// back as one Text value.
        /// </summary>
        private void SetupZeroDollarText()
        {
            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarBkgdColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarBkgdColor", ZeroDollarDefaultBackColor);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarFont"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarFont", ZeroDollarDefaultFont);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarTextColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarTextColor", ZeroDollarDefaultTextColor);
            }
        }

        /// <summary>
        /// Same per-key seeding for the LumpSum keys that LumpSumFontSampleText reads and writes.
        /// </summary>
        private void SetupLumpSumText()
        {
            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "LumpSumBkgdColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumBkgdColor", LumpSumDefaultBackColor);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "LumpSumFont"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumFont", LumpSumDefaultFont);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "LumpSumTextColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumTextColor", LumpSumDefaultTextColor);
            }
        }

        /// <summary>
        /// Same per-key seeding for the BidHighlight keys behind BidHighlightFontSampleText.
        /// </summary>
        private void SetupBidHighlightText()
        {
            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "BidHighlightBkgdColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightBkgdColor", BidHighlightDefaultBackColor);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "BidHighlightFont"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightFont", BidHighlightDefaultFont);
            }

            if (!Contains(EstimatingDataRegistry.SettingsDataPath, "BidHighlightTextColor"))
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightTextColor", BidHighlightDefaultTextColor);
            }
        }

        /// <summary>
        /// Called on every construction and again from DoPerformFirstTimeSetup. The two registry
        /// helpers are invoked regardless of earlier runs, so repeated calls must be harmless for
        /// them.
        /// </summary>
        private void SetupAppSounds()
        {
            // Registers the ItemsAddedToEstimate event for PeWin under Estimating through
            // WindowsRegistrySettings.
            WindowsRegistrySettings.CheckSoundEventKey("PeWin", "Estimating", "ItemsAddedToEstimate");
            // Gives the same ItemsAddedToEstimate event its display label, so the event name here
            // must stay in step with the one on the line above.
            WindowsRegistrySettings.CheckEventLabelsKey("ItemsAddedToEstimate", "Generation of Items to Estimate Spreadsheet");
        }

        #endregion

        #region ComCallable Wrapper Strings

        /// <summary>
        /// Default text styles are kept as opaque comma-separated strings and written verbatim by
        /// SetStringSetting. ZeroDollar and LumpSum share the same font string.
        /// </summary>
        const string ZeroDollarDefaultFont   = "-13,0,0,0,700,255,0,0,0,3,2,1,34,Arial";
        const string ZeroDollarDefaultBackColor = "223,255,253";
        const string ZeroDollarDefaultTextColor = "0,0,0";

        const string LumpSumDefaultFont      = "-13,0,0,0,700,255,0,0,0,3,2,1,34,Arial";
        const string LumpSumDefaultBackColor = "255,255,255"; // white
        const string LumpSumDefaultTextColor = "0,0,128";

        /// <summary>
        /// BidHighlight defaults, seeded by SetupBidHighlightText only when the matching key is
        /// missing.
        /// </summary>
        const string BidHighlightDefaultFont      = "-11,0,0,0,400,0,0,0,0,3,2,1,34,Arial";
        const string BidHighlightDefaultBackColor = "216,255,176";
        const string BidHighlightDefaultTextColor = "0,0,0";

        /// <summary>
        /// VarHelp defaults, seeded by SetupVarHelpText only when the matching key is missing.
        /// </summary>
        const string VarHelpDefaultFont      = "-10,0,0,0,400,0,0,0,0,3,2,1,34,Arial";
        const string VarHelpDefaultBackColor = "255,255,128";
        const string VarHelpDefaultTextColor = "0,0,0";

        #endregion

        #region PeWinSettings PInvoke Util Members

        /// <summary>
        /// Backing field for the Settings property. It is typed as the interface, so callers of
        /// Settings reach only the explicit IPeWinSettings members.
        /// </summary>
        private static IPeWinSettings m_settings = null;

        #endregion

        #region ComCallable Wrapper Members

        /// <summary>
        /// The members below are explicit interface implementations, so they are callable only
        /// through an IPeWinSettings reference. This one lives under the totals window path, not
        /// the grid path.
        /// </summary>
        bool IPeWinSettings.SkipTotalsCheck
        {
            get { return GetBoolSetting(m_totalsWindows, "SkipTotalsCheck"); }
            set { SetBoolSetting(m_totalsWindows, "SkipTotalsCheck", value); }
        }

        /// <summary>
        /// The stored key name differs from the property name. Renaming either the key or the path
        /// would leave values already saved under the old key unread.
        /// </summary>
        bool IPeWinSettings.ShowExpandedTotals
        {
            get { return GetBoolSetting(m_gridDataPath, "ShowExpandedOverlineTotals"); }
            set { SetBoolSetting(m_gridDataPath, "ShowExpandedOverlineTotals", value); }
        }

        bool IPeWinSettings.ShowOverlineAddonTotals
        {
            get { return GetBoolSetting(m_gridDataPath, "ShowOverlineAddonTotals"); }
            set { SetBoolSetting(m_gridDataPath, "ShowOverlineAddonTotals", value); }
        }

        bool IPeWinSettings.ShowOverlineGrandTotals
        {
            get { return GetBoolSetting(m_gridDataPath, "ShowOverlineGrandTotals"); }
            set { SetBoolSetting(m_gridDataPath, "ShowOverlineGrandTotals", value); }
        }

        /// <summary>
        /// The key contains spaces and has an explicit default of true, so a missing entry reads as
        /// showing descriptions.
        /// </summary>
        bool IPeWinSettings.ShowOverlineDescription
        {
            get { return GetBoolSetting(m_gridDataPath, "Show Overline Descriptions", true); }
            set { SetBoolSetting(m_gridDataPath, "Show Overline Descriptions", value); }
        }

        /// <summary>
        /// Missing entry reads true, so lists start expanded until the user turns this off.
        /// </summary>
        bool IPeWinSettings.StartExpanded
        {
            get { return GetBoolSetting(m_gridDataPath, "StartExpanded", true); }
            set { SetBoolSetting(m_gridDataPath, "StartExpanded", value); }
        }

        /// <summary>
        /// Reads fall back to m_defaultSourceGroupBoxBorderColor when nothing is stored. Writes
        /// store the ColorSettings value through SetColorSetting under the general settings path.
        /// </summary>
        ColorSettings IPeWinSettings.SourceGroupBoxBorderColor
        {
            get
            {
                return GetColorSetting(EstimatingDataRegistry.SettingsDataPath, "SourceGroupBoxBorderColor",
                    m_defaultSourceGroupBoxBorderColor);
            }

            set
            {
                SetColorSetting(EstimatingDataRegistry.SettingsDataPath, "SourceGroupBoxBorderColor", value);
            }
        }

        /// <summary>
        /// Same color pattern, falling back to m_defaultWarningBackColor.
        /// </summary>
        ColorSettings IPeWinSettings.WarningBkgdColor
        {
            get
            {
                return GetColorSetting(EstimatingDataRegistry.SettingsDataPath, "WarningBkgdColor",
                    m_defaultWarningBackColor);
            }

            set
            {
                SetColorSetting(EstimatingDataRegistry.SettingsDataPath, "WarningBkgdColor", value);
            }
        }

        /// <summary>
        /// Property and key names differ; the stored key is ShowGrandTotalInStatus, with a default
        /// of true.
        /// </summary>
        bool IPeWinSettings.ShowGrandTotal
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ShowGrandTotalInStatus", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ShowGrandTotalInStatus", value); }
        }

        /// <summary>
        /// Backed by the OpenMRU key with a default of true, so an unset installation reports true.
        /// </summary>
        bool IPeWinSettings.OpenEstimateOnStart
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenMRU", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenMRU", value); }
        }

        bool IPeWinSettings.RoundAddonsBeforeTotal
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RoundAddonsBeforeTotaling", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RoundAddonsBeforeTotaling", value); }
        }

        bool IPeWinSettings.ScanStopOnSubName
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ScanStopOnSubName", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ScanStopOnSubName", value); }
        }

        /// <summary>
        /// No default argument is passed here, so a missing key yields whatever the base
        /// GetBoolSetting returns in that case.
        /// </summary>
        bool IPeWinSettings.NoRecalcMessage
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "NoRecalcMessage"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "NoRecalcMessage", value); }
        }

        bool IPeWinSettings.OpenLastUsedSeq
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenLastUsedSeq"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenLastUsedSeq", value); }
        }

        /// <summary>
        /// Shares the OpenListsExpanded key with ExpandLists, so writing either property changes
        /// both. This getter passes false explicitly, while ExpandLists relies on the base default.
        /// </summary>
        bool IPeWinSettings.OpenListsExpanded
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenListsExpanded", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenListsExpanded", value); }
        }

        bool IPeWinSettings.PassAuditGridOrientation
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "PassAuditGridOrientation"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "PassAuditGridOrientation", value); }
        }

        /// <summary>
        /// Both ePlan members use the converted ePlan Takeoff path. Their string values are stored
        /// and returned as given, without parsing here.
        /// </summary>
        string IPeWinSettings.ePlanImportNames
        {
            get { return GetStringSetting(m_ePlanTakeoffDataPath, "ImportNames"); }
            set { SetStringSetting(m_ePlanTakeoffDataPath, "ImportNames", value); }
        }

        string IPeWinSettings.ePlanImportCheckBoxes
        {
            get { return GetStringSetting(m_ePlanTakeoffDataPath, "ImportCheckboxes"); }
            set { SetStringSetting(m_ePlanTakeoffDataPath, "ImportCheckboxes", value); }
        }

        bool IPeWinSettings.EstimateSpecificLayouts
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "EstimateSpecificLayouts"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "EstimateSpecificLayouts", value); }
        }

        bool IPeWinSettings.IncludeAddNewItem
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "IncludeAddNewItem"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "IncludeAddNewItem", value); }
        }

        /// <summary>
        /// Same color pattern as the other color settings, falling back to the red
        /// m_defaultIncompleteEntryColor.
        /// </summary>
        ColorSettings IPeWinSettings.IncompleteEntryColor
        {
            get
            {
                return GetColorSetting(EstimatingDataRegistry.SettingsDataPath, "IncompleteEntryColor",
                    m_defaultIncompleteEntryColor);
            }

            set
            {
                SetColorSetting(EstimatingDataRegistry.SettingsDataPath, "IncompleteEntryColor", value);
            }
        }

        /// <summary>
        /// Returns an empty string rather than a missing value when PricerFile is not stored.
        /// </summary>
        string IPeWinSettings.PricerFile
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerFile", string.Empty); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerFile", value); }
        }

        /// <summary>
        /// The getter has side effects: it may write the setting and it calls CheckCreateDirectory
        /// on the path on every read.
        /// </summary>
        string IPeWinSettings.PricerFolder
        {
            get 
            {
                string friendlyName = string.Empty;
                friendlyName = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerFilePath");

                // Both null and empty count as unset, so storing an empty string makes the next
                // read recompute the default folder.
                if (string.IsNullOrEmpty(friendlyName))
                {
                    // The default is the Pricer item under the DataStores special folder. It is
                    // saved back through the interface setter, which is required because that
                    // setter is an explicit implementation, so later reads find it stored.
                    friendlyName = Paths.Estimating.GetFolderPathItem(EstimatingSpecialFolder.DataStores, "Pricer");
                    ((IPeWinSettings)this).PricerFolder = friendlyName;
                }

                // Runs whether the path came from storage or was just computed, so a folder
                // deleted since the last run gets the same treatment on the next read.
                CheckCreateDirectory(friendlyName);

                return friendlyName;
            }

            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerFilePath", value); }
        }

        /// <summary>
        /// Defaults to the extension text without a leading dot when the key is missing.
        /// </summary>
        string IPeWinSettings.PricerExtension
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerExt", "txt"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "PricerExt", value); }
        }

        bool IPeWinSettings.IsUsingMWBE
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "IsUsingMWBE", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "IsUsingMWBE", value); }
        }

        string IPeWinSettings.ItemTakeoffProportions
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ItemTakeoffProportions", string.Empty); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ItemTakeoffProportions", value); }
        }

        /// <summary>
        /// keyName is chosen by the caller and becomes a key under the LastDataSource path. Missing
        /// keys read as 0.
        /// </summary>
        int IPeWinSettings.GetLastDataSource(string keyName)
        {
            return GetIntSetting(m_dataSourceWindows, keyName, 0);
        }

        /// <summary>
        /// Passes through the success flag returned by SetIntSetting.
        /// </summary>
        bool IPeWinSettings.SetLastDataSource(string keyName, int value)
        {
            return SetIntSetting(m_dataSourceWindows, keyName, value);
        }

        bool IPeWinSettings.JobCostAddPhaseWarn
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddPhaseWarn", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddPhaseWarn", value); }
        }

        /// <summary>
        /// Uses the two-argument GetIntSetting, so a missing key yields the base default.
        /// JobCostReportType, by contrast, passes 0 explicitly.
        /// </summary>
        int IPeWinSettings.JobCostReferenceNumber
        {
            get { return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostReferenceNumber"); }
            set { SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostReferenceNumber", value); }
        }

        string IPeWinSettings.JobCostTransactionDesc
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostTransactionDesc"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostTransactionDesc", value); }
        }

        bool IPeWinSettings.JobCostUseJCNumber
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostUseJCNumber", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostUseJCNumber", value); }
        }

        bool IPeWinSettings.JobCostUseJCDesc
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostUseJCDesc", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostUseJCDesc", value); }
        }

        /// <summary>
        /// The WBS location and description strings are stored and returned unchanged; pairs 1 and
        /// 2 are independent keys.
        /// </summary>
        string IPeWinSettings.JobCostProposalWbsLocation1
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocation1"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocation1", value); }
        }

        string IPeWinSettings.JobCostProposalWbsLocation2
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocation2"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocation2", value); }
        }

        string IPeWinSettings.JobCostProposalWbsLocationDesc1
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocationDesc1"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocationDesc1", value); }
        }

        string IPeWinSettings.JobCostProposalWbsLocationDesc2
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocationDesc2"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostProposalWbsLocationDesc2", value); }
        }

        string IPeWinSettings.JobCostChangeOrderWbsLocation1
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrderWbsLocation1"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrderWbsLocation1", value); }
        }

        string IPeWinSettings.JobCostChangeOrderWbsLocation2
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrderWbsLocation2"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrderWbsLocation2", value); }
        }

        string IPeWinSettings.JobCostCONonAllocAddonWbsLoc1
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostCONonAllocAddonWbsLoc1"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostCONonAllocAddonWbsLoc1", value); }
        }

        string IPeWinSettings.JobCostCONonAllocAddonWbsLoc2
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostCONonAllocAddonWbsLoc2"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostCONonAllocAddonWbsLoc2", value); }
        }

        bool IPeWinSettings.JobCostChangeOrder
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrder", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostChangeOrder", value); }
        }

        bool IPeWinSettings.JobCostRoundQuantities
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostRoundQuantities", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostRoundQuantities", value); }
        }

        bool IPeWinSettings.JobCostAllocateAddons
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAllocateAddons", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAllocateAddons", value); }
        }

        bool IPeWinSettings.JobCostAddLocation
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddLocation", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddLocation", value); }
        }

        bool IPeWinSettings.JobCostAddJobWarn
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddJobWarn", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostAddJobWarn", value); }
        }

        /// <summary>
        /// Missing key reads as 0.
        /// </summary>
        int IPeWinSettings.JobCostReportType
        {
            get { return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostReportType", 0); }
            set { SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostReportType", value); }
        }

        string IPeWinSettings.JobCostWbsLocation1
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostWbsLocation1"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostWbsLocation1", value); }
        }

        string IPeWinSettings.JobCostWbsLocation2
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostWbsLocation2"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "JobCostWbsLocation2", value); }
        }

        /// <summary>
        /// Falls back to the literal shown when no value is stored. An explicitly stored empty
        /// string is returned as empty.
        /// </summary>
        string IPeWinSettings.DefaultOneTimeCategories
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DefaultOneTimeCategories", "LM"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DefaultOneTimeCategories", value); }
        }

        string IPeWinSettings.AssemblyTakeoffProportions
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "AssemblyTakeoffProportions"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "AssemblyTakeoffProportions", value); }
        }

        /// <summary>
        /// The stored key names are abbreviated forms of the property names (AutoAddPhaseDialog,
        /// AutoAddAsmDialog, and so on). Each reads false when missing.
        /// </summary>
        bool IPeWinSettings.AutoAddPhase
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddPhaseDialog", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddPhaseDialog", value); }
        }

        bool IPeWinSettings.AutoAddAssembly
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddAsmDialog", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddAsmDialog", value); }
        }

        bool IPeWinSettings.AutoAddFormula
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddFmlaDialog", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddFmlaDialog", value); }
        }

        bool IPeWinSettings.AutoAddSub
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddSubDialog", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddSubDialog", value); }
        }

        bool IPeWinSettings.AutoAddRest
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddRestDialog", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoAddRestDialog", value); }
        }

        /// <summary>
        /// Same stored key as OpenListsExpanded; see that property for the shared-key effect.
        /// </summary>
        bool IPeWinSettings.ExpandLists
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenListsExpanded"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "OpenListsExpanded", value); }
        }

        bool IPeWinSettings.AutoSaveImage
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoSaveImage", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "AutoSaveImage", value); }
        }

        bool IPeWinSettings.BestFitAll
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BestFitAll", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BestFitAll", value); }
        }

        /// <summary>
        /// A column index stored as an integer, with no range check here. It pairs with
        /// BidGridSortAscending, which defaults to false.
        /// </summary>
        int IPeWinSettings.BidGridSortCol
        {
            get { return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "BidGridSortCol"); }
            set { SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "BidGridSortCol", value); }
        }

        bool IPeWinSettings.BidGridSortAscending
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BidGridSortAscending", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BidGridSortAscending", value); }
        }

        bool IPeWinSettings.BOMIncludeLinkedItems
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BOMIncludeLinkedItems", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BOMIncludeLinkedItems", value); }
        }

        bool IPeWinSettings.BOMCombineItems
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BOMCombineItems"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "BOMCombineItems", value); }
        }

        bool IPeWinSettings.WriteZeroQuantityAssemblyItems
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "WriteZeroQuantityAssemblyItems", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "WriteZeroQuantityAssemblyItems", value); }
        }

        /// <summary>
        /// The stored key contains spaces and a hyphen and must be matched exactly.
        /// </summary>
        bool IPeWinSettings.AutoClosePassAudit
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "Auto-Close Pass Audit"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "Auto-Close Pass Audit", value); }
        }

        bool IPeWinSettings.DontDisplayOverlineAddonGrandTotalAmountsWarning
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DontDisplayOverlineAddonGrandTotalAmountsWarning"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DontDisplayOverlineAddonGrandTotalAmountsWarning", value); }
        }
        
        bool IPeWinSettings.DontDisplayOverlineAddonAmountsWarning
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DontDisplayOverlineAddonAmountsWarning"); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DontDisplayOverlineAddonAmountsWarning", value); }
        }

        bool IPeWinSettings.EnterDimensionsOnDrop
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "EnterDimensionsOnDrop", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "EnterDimensionsOnDrop", value); }
        }

        /// <summary>
        /// Cat1Default through Cat5Default are five independent keys under the converted ItemDialog
        /// path.
        /// </summary>
        string IPeWinSettings.Cat1Default
        {
            get { return GetStringSetting(m_itemDialogDataPath, "Cat1Default"); }
            set { SetStringSetting(m_itemDialogDataPath, "Cat1Default", value); }
        }

        string IPeWinSettings.Cat2Default
        {
            get { return GetStringSetting(m_itemDialogDataPath, "Cat2Default"); }
            set { SetStringSetting(m_itemDialogDataPath, "Cat2Default", value); }
        }

        string IPeWinSettings.Cat3Default
        {
            get { return GetStringSetting(m_itemDialogDataPath, "Cat3Default"); }
            set { SetStringSetting(m_itemDialogDataPath, "Cat3Default", value); }
        }

        string IPeWinSettings.Cat4Default
        {
            get { return GetStringSetting(m_itemDialogDataPath, "Cat4Default"); }
            set { SetStringSetting(m_itemDialogDataPath, "Cat4Default", value); }
        }

        string IPeWinSettings.Cat5Default
        {
            get { return GetStringSetting(m_itemDialogDataPath, "Cat5Default"); }
            set { SetStringSetting(m_itemDialogDataPath, "Cat5Default", value); }
        }

        bool IPeWinSettings.ConfirmChange
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ConfirmChange", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ConfirmChange", value); }
        }

        /// <summary>
        /// Missing key reads 0 for the column. The companion CutAddSortAscending defaults to true.
        /// </summary>
        int IPeWinSettings.CutAddSortCol
        {
            get { return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CutAddSortCol", 0); }
            set { SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CutAddSortCol", value); }
        }

        string IPeWinSettings.DatabaseWizardFolder
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DatabaseWizardFolder"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DatabaseWizardFolder", value); }
        }

        bool IPeWinSettings.CutAddSortAscending
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "CutAddSortAscending", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "CutAddSortAscending", value); }
        }

        /// <summary>
        /// The three Debug members live under EstimatingDataRegistry.DebugDataPath, not the general
        /// settings path.
        /// </summary>
        string IPeWinSettings.DebugCommandLine
        {
            get { return GetStringSetting(EstimatingDataRegistry.DebugDataPath, "CmdLine", string.Empty); }
            set { SetStringSetting(EstimatingDataRegistry.DebugDataPath, "CmdLine", value); }
        }

        bool IPeWinSettings.DebugTraceFormulaCalcError
        {
            get { return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "TraceFormulaCalcError", false); }
            set { SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "TraceFormulaCalcError", value); }
        }

        bool IPeWinSettings.DebugEditTakenoffAssemblies
        {
            get { return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "EditTakenoffAssemblies", false); }
            set { SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "EditTakenoffAssemblies", value); }
        }

        /// <summary>
        /// Stored under an empty data path rather than one of the named paths. ClearLastPerimeter
        /// and HasLastPerimeter go through this property.
        /// </summary>
        string IPeWinSettings.LastPerimeter
        {
            get { return GetStringSetting(string.Empty, "Last Perimeter"); }
            set { SetStringSetting(string.Empty, "Last Perimeter", value); }
        }

        /// <summary>
        /// Combines three separately stored strings into one Text value. After construction, keys
        /// the user never changed hold the LumpSum defaults seeded by SetupLumpSumText.
        /// </summary>
        Text IPeWinSettings.LumpSumFontSampleText
        {
            get
            {
                // Starts from Text.Empty and fills the three parts from the same keys the setter
                // writes.
                Text t = Text.Empty;
                t.BackColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumBkgdColor");
                t.Font = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumFont");
                t.ForeColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumTextColor");

                return t;
            }

            // Writes the three parts as separate keys. The values are not written atomically, so a
            // failure part way through leaves a mix of old and new parts.
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumBkgdColor", value.BackColor);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumFont", value.Font);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "LumpSumTextColor", value.ForeColor);
            }
        }

        /// <summary>
        /// The merge options default to true except MergeClearAllQuantities, which defaults to
        /// false.
        /// </summary>
        bool IPeWinSettings.MergeAudit
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeAudit", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeAudit", value); }
        }

        bool IPeWinSettings.MergeDimensions
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeDimensions", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeDimensions", value); }
        }

        bool IPeWinSettings.MergeClearUnit
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearUnit", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearUnit", value); }
        }

        bool IPeWinSettings.MergeClearAllQuantities
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearAllQuantities", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearAllQuantities", value); }
        }

        bool IPeWinSettings.MergeClearQuantity
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearQuantity", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "MergeClearQuantity", value); }
        }

        /// <summary>
        /// Same three-key pattern as LumpSumFontSampleText, using the ZeroDollar keys seeded by
        /// SetupZeroDollarText.
        /// </summary>
        Text IPeWinSettings.ZeroDollarFontSampleText
        {
            get
            {
                Text t = Text.Empty;
                t.BackColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarBkgdColor");
                t.Font = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarFont");
                t.ForeColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarTextColor");

                return t;
            }

            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarBkgdColor", value.BackColor);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarFont", value.Font);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ZeroDollarTextColor", value.ForeColor);
            }
        }

        /// <summary>
        /// Same three-key pattern, using the BidHighlight keys seeded by SetupBidHighlightText.
        /// </summary>
        Text IPeWinSettings.BidHighlightFontSampleText
        {
            get
            {
                Text t = Text.Empty;
                t.BackColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightBkgdColor");
                t.Font = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightFont");
                t.ForeColor = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightTextColor");

                return t;
            }

            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightBkgdColor", value.BackColor);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightFont", value.Font);
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "BidHighlightTextColor", value.ForeColor);
            }
        }

        string IPeWinSettings.WindowFormulaDialogProportions
        {
            get { return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "WindowFormulaDialogProportions"); }
            set { SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "WindowFormulaDialogProportions", value); }
        }

        /// <summary>
        /// Kept under the Sort path with a default of 1, the same default GetSortFlag uses.
        /// </summary>
        int IPeWinSettings.WindowQuickTakeoff
        {
            get { return GetIntSetting(m_sortDataPath, "WindowQuickTakeoff", 1); }
            set { SetIntSetting(m_sortDataPath, "WindowQuickTakeoff", value); }
        }

        /// <summary>
        /// name is a caller-chosen key under the Sort path. Missing keys read as 1, the value of
        /// SortFlag.PhaseItem.
        /// </summary>
        int IPeWinSettings.GetSortFlag(string name)
        {
            return GetIntSetting(m_sortDataPath, name, 1);
        }

        /// <summary>
        /// Writes any integer without checking it against the SortFlag values.
        /// </summary>
        void IPeWinSettings.SetSortFlag(string name, int value)
        {
            SetIntSetting(m_sortDataPath, name, value);
        }

        /// <summary>
        /// Clears by storing an empty string through the interface property, which is needed
        /// because LastPerimeter is an explicit implementation.
        /// </summary>
        void IPeWinSettings.ClearLastPerimeter()
        {
            ((IPeWinSettings)this).LastPerimeter = string.Empty;
        }

        /// <summary>
        /// Reports false for both null and empty, so it reads false right after ClearLastPerimeter.
        /// </summary>
        bool IPeWinSettings.HasLastPerimeter()
        {
            return !string.IsNullOrEmpty(((IPeWinSettings)this).LastPerimeter);
        }

        /// <summary>
        /// Missing key yields the base default, since no default argument is passed.
        /// </summary>
        int IPeWinSettings.PhaseSuffix
        {
            get { return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "PhaseSuffix"); }
            set { SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "PhaseSuffix", value); }
        }

        bool IPeWinSettings.RefreshLists
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RefreshLists", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RefreshLists", value); }
        }

        /// <summary>
        /// The totals window integers live under the Totals Window path. TotalsDockState defaults
        /// to 0, and the grid row, column and scroll positions default to 1.
        /// </summary>
        int IPeWinSettings.TotalsDockState
        {
            get { return GetIntSetting(m_totalsWindows, "TotalsDockState", 0); }
            set { SetIntSetting(m_totalsWindows, "TotalsDockState", value); }
        }

        int IPeWinSettings.TotalsGridCurrentCol
        {
            get { return GetIntSetting(m_totalsWindows, "TotalsGridCurrentCol", 1); }
            set { SetIntSetting(m_totalsWindows, "TotalsGridCurrentCol", value); }
        }

        int IPeWinSettings.TotalsGridCurrentRow
        {
            get { return GetIntSetting(m_totalsWindows, "TotalsGridCurrentRow", 1); }
            set { SetIntSetting(m_totalsWindows, "TotalsGridCurrentRow", value); }
        }

        int IPeWinSettings.TotalsGridScrollCol
        {
            get { return GetIntSetting(m_totalsWindows, "TotalsGridScrollCol", 1); }
            set { SetIntSetting(m_totalsWindows, "TotalsGridScrollCol", value); }
        }

        int IPeWinSettings.TotalsGridScrollRow
        {
            get { return GetIntSetting(m_totalsWindows, "TotalsGridScrollRow", 1); }
            set { SetIntSetting(m_totalsWindows, "TotalsGridScrollRow", value); }
        }

        /// <summary>
        /// A string stored under the totals path with no explicit default.
        /// </summary>
        string IPeWinSettings.TotalsMostRecentEstimate
        {
            get { return GetStringSetting(m_totalsWindows, "TotalsMostRecentEstimate"); }
            set { SetStringSetting(m_totalsWindows, "TotalsMostRecentEstimate", value); }
        }

        bool IPeWinSettings.TotalsShowControls
        {
            get { return GetBoolSetting(m_totalsWindows, "TotalsShowControls", true); }
            set { SetBoolSetting(m_totalsWindows, "TotalsShowControls", value); }
        }

        /// <summary>
        /// Stored and returned as given; unlike PricerFolder, no default folder is computed and no
        /// directory is created.
        /// </summary>
        string IPeWinSettings.ScanFolder
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ScanFolder");
            }

            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ScanFolder", value);
            }
        }

        /// <summary>
        /// Missing key reads true.
        /// </summary>
        bool IPeWinSettings.CciLockManuallyEnteredPrices
        {
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "CciLockManuallyEnteredPrices", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "CciLockManuallyEnteredPrices", value); }
        }

        #endregion

        #region LegacySettings Members

        /// <summary>
        /// Supplies the base class with this application's dictionary file names from the shared
        /// static array.
        /// </summary>
        protected override string[] DoGetDictionaryFiles()
        {
            return m_peWinDictionaryFilesArr;
        }

        /// <summary>
        /// Performs two copies from the installation folder. The log file goes to the log file
        /// folder; the menu file goes to the estimate folders item for this SettingsId.
        /// </summary>
        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            // Copy the log file
            string sourceFile = Paths.Estimating.InstallationFolderItem(LogFile);
            // The source and destination use the same file name; only the folder changes.
            string destinationFile = Paths.Estimating.LogfileFolderItem(LogFile);
            CopyFile(writer, sourceFile, destinationFile);
            
            // Copy the menu file
            sourceFile = Paths.Estimating.InstallationFolderItem(GatewayMenuFile);
            // Unlike the log file, the destination depends on SettingsId, so each application key
            // gets its own copy of the menu file.
            destinationFile = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.EstimateFolders,
                SettingsId, GatewayMenuFile);
            CopyFile(writer, sourceFile, destinationFile);

            // Returns true once both CopyFile calls return; their outcome is not examined here,
            // and failure reporting is left to CopyFile and the writer.
            return true;
        }

        /// <summary>
        /// Nothing is done per user profile; success is reported so the base setup can continue.
        /// </summary>
        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            return true;
        }

        /// <summary>
        /// Delegates to RunSSV, forwarding the embedded-or-automated flag and passing true as its
        /// second argument.
        /// </summary>
        protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
        {
            return RunSSV(isEmbeddedOrAutomated, true);
        }

        /// <summary>
        /// Re-runs the sound registration that every constructor already performs, then reports
        /// success.
        /// </summary>
        protected override bool DoPerformFirstTimeSetup()
        {
            SetupAppSounds();

            return true;
        }

        #endregion

        #region PeWinSettings Members

        /// <summary>
        /// Trys the current category.
        /// </summary>
        /// <returns> Returns the current category</returns>
        public static ApplicationCategory TryGetCurrentCategory()
        {
            // Any exception from the process scan, for example while enumerating processes or
            // reading a process name, is swallowed and mapped to CategoryEstimater.
            try
            {
                return GetCurrentCategory();
            }
            catch
            {
                // On any failure fall back to the standard estimating category
                return ApplicationCategory.CategoryEstimater;
            }
        }

        /// <summary>
        /// Gets the current category.
        /// </summary>
        /// <returns>Where possible the current category is determined from the currently processes</returns>
        public static ApplicationCategory GetCurrentCategory()
        {
            // Takes a snapshot of the processes on the local machine. The result depends on which
            // of the matched programs happen to be running, not on the calling process.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            // Returns on the first process whose name matches. If, say, PEWinViewer appears in the
            // array before PEWinExt, the result is CategoryViewer even though both are running.
            for (int i = 0; i < processes.Length; i++)
            {
                System.Diagnostics.Process p = processes[i];
                // Comparisons ignore case under the current culture, so a process named
                // pewinbasicd matches PEWinBasicd. Each name is listed both with and without a
                // trailing d.
                if ((string.Compare(p.ProcessName, "PEWinBasicd", true, CultureInfo.CurrentCulture) == 0) ||
                    (string.Compare(p.ProcessName, "PEWinBasic", true, CultureInfo.CurrentCulture) == 0))
                    return ApplicationCategory.CategoryPebasic;
                if ((string.Compare(p.ProcessName, "PEWinViewer", true, CultureInfo.CurrentCulture) == 0) ||
                    (string.Compare(p.ProcessName, "PEWinViewerd", true, CultureInfo.CurrentCulture) == 0))
                    return ApplicationCategory.CategoryViewer;
                if ((string.Compare(p.ProcessName, "PEWinExt", true, CultureInfo.CurrentCulture) == 0) ||
                    (string.Compare(p.ProcessName, "PEWinExtd", true, CultureInfo.CurrentCulture) == 0))
                    return ApplicationCategory.CategoryEstimaterEnterprise;
                if ((string.Compare(p.ProcessName, "PEWinStd", true, CultureInfo.CurrentCulture) == 0) ||
                    (string.Compare(p.ProcessName, "PEWinStd", true, CultureInfo.CurrentCulture) == 0))
                    return ApplicationCategory.CategoryEstimater;
            }
            // Reached when no process name matches, giving the same category that
            // TryGetCurrentCategory uses on failure.
            return ApplicationCategory.CategoryEstimater;
        }

        #endregion
    }
}
