using System.Runtime.InteropServices;
using Sage.Configuration;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.EstUserAccountControl.SSV;
using Sage.IO;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Configures Sage Estimating's Gateway application.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class PtWinSettings : LegacySettings, IPtWinSettings
    {
        #region Constructors

        /// <summary>
        /// A null profile is passed on to the base LegacySettings for the PtWin key.
        /// </summary>
        public PtWinSettings()
            : this(null)
        {
        }

        public PtWinSettings(UserProfile? profile)
            : base(EstimatingDataRegistryKey.PtWin, profile)
        {
        }

        #endregion

        #region IPtWinSettings Members


        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        string IPtWinSettings.DiffSource
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.DebugDataPath, "DiffSource");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.DebugDataPath, "DiffSource", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        string IPtWinSettings.DiffTarget
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.DebugDataPath, "DiffTarget");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.DebugDataPath, "DiffTarget", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterGUIDs
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterGUIDs");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterGUIDs", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterDates
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterDates");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterDates", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterDBPaths
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterDBPaths");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterDBPaths", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterRoundFloats
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterRoundFloats");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterRoundFloats", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterSequenceNumbers
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterSequenceNumbers");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterSequenceNumbers", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        string IPtWinSettings.FilterFields
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.DebugDataPath, "FilterFields");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.DebugDataPath, "FilterFields", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterShowSequenceTables
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterShowSequenceTables");
            }
            set
            {   
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterShowSequenceTables", value);
            }
        }

        // This is used by the Diff tool application that ships with the estimating software (it's a peWin admin program).
        // The values are persisted to the registry.
        bool IPtWinSettings.FilterTrailingWhitespace
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterTrailingWhitespace");
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.DebugDataPath, "FilterTrailingWhitespace", value);
            }
        }
    
        /// <summary>
        /// The audit log lives in the estimating log folder under the fixed name "ptwin audit.txt".
        /// </summary>
        string IPtWinSettings.GetFullPathAuditFile()
        {
            return Sage.Configuration.Paths.Estimating.LogfileFolderItem(AuditLogFile);
        }

        // Controls whether to check the box on the prefrences dialog which enables/disables whether or not phases will be truncated when exporting.
        bool IPtWinSettings.DisplayPhasePaddingOptions
        {
            get
            {
                // Defaults to false when the value has never been written.
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DisplayPhasePaddingOptions", false);
            }
            set
            {   
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DisplayPhasePaddingOptions", value);
            }
        }

        // Controls whether or not to pad phases with trailing spaces if reading in older peWin 9.10 estimates.
        bool IPtWinSettings.PadPhasesOnUpgrade
        {
            get
            {
                // Defaults to true, so older estimates are padded unless the setting has been
                // turned off.
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "PadPhasesOnUpgrade", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "PadPhasesOnUpgrade", value);
            }
        }

        // Controls whether or not to remove leading spaces from phasecodes if checked on the prefrences dialog.
        bool IPtWinSettings.RemoveLeadingPhaseCodeSpaces
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RemoveLeadingPhaseCodeSpaces", false);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "RemoveLeadingPhaseCodeSpaces", value);
            }
        }
        #endregion

        #region Protected Members

        /// <summary>
        /// Machine-wide setup: copies the installed audit log and Gateway menu file into their
        /// working locations. The copy results are not checked, and the method always reports
        /// success.
        /// </summary>
        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            #region Legacy -- Copy files into the proper location

            string srcFile;
            string destFile;

            // Setup the audit log file location
            srcFile = Sage.Configuration.Paths.Estimating.InstallationFolderItem(AuditLogFile);
            // Goes through the interface because GetFullPathAuditFile is implemented explicitly,
            // so it cannot be called on this directly.
            destFile = ((IPtWinSettings)this).GetFullPathAuditFile();
            CopyFile(writer, srcFile, destFile);

            // Setup the Gateway menu file location
            srcFile = Sage.Configuration.Paths.Estimating.InstallationFolderItem(GatewayMenuFile);
            // The menu file is placed in the estimate folders under this application's settings
            // id, not in the log folder.
            destFile = Sage.Configuration.Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.EstimateFolders, SettingsId, GatewayMenuFile);
            CopyFile(writer, srcFile, destFile);

            #endregion

            return true;
        }

        /// <summary>
        /// PtWin has nothing to set up per user profile.
        /// </summary>
        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            return true;
        }

        protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
        {
            // Startup checks are handed off entirely to the SSV run. The second argument is always
            // true here.
            return RunSSV(isEmbeddedOrAutomated, true);
        }

        #endregion

        #region Private/Internal

        private const string m_auditLogFilename = @"ptwin audit.txt";
        private const string m_gatewayMenuFile = @"ptwin.mnu";
        private static IPtWinSettings m_settings;

        /// <summary>
        /// Lazily built on first use for the current user. There is no locking, so threads racing
        /// on the first access may each create an instance.
        /// </summary>
        public static IPtWinSettings Settings
        {
            get
            {
                if (m_settings == null)
                    m_settings = new PtWinSettings();
                return m_settings;
            }
        }

        /// <summary>
        /// Return the audit log file name.
        /// </summary>
        public static string AuditLogFile
        {
            get { return m_auditLogFilename; }
        }

        /// <summary>
        /// Returns the name of the Gateway menu mapping file.  This file maps friendly
        /// words to Gateway menu options and can be customized by users.
        /// </summary>
        internal static string GatewayMenuFile
        {
            get { return m_gatewayMenuFile; }
        }

        #endregion                
    }
}
