using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.IO;
using Sage.PInvoke;
using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings
{
    public class ReportManagerSettings : LegacySettings, IReportManagerSettings, ILegacySettings
    {
        private const string m_mdbFilename = "EstimatingReportManager.mdb";
        private const string m_templateMdbFilename = "EstimatingReportManagerTemplate.mdb";
        private const string m_teTablesMdbFilename = "TETables.mdb";
        private const string m_sampleReportsDirectoryName = "Sample Reports";
        private const string m_estimatingDSNSubKey = @"Software\\ODBC\\ODBC.INI\\Estimate";
        private const string m_solvinorDSNDriver = "Solvinor Data";
        private const string m_dsnRemoveAttributes = "DSN=Estimate";
        private const string m_dsnString = 
            "DSN=Estimate_Access\t" +
            "Description=Solvinor Data Source\t" +
            "DatabaseType=2\t" +
            "DictionaryMode=0\t" +
            "MaxColSupport=255\t" +
            "StandardMode=0\t" +
            "DBQ={0}\t";
            private const string m_dsnDbqValueName = "DBQ";
        private const string m_dsnDbTypeValueName = "DatabaseType";
		

		static IReportManagerSettings m_settings;
        static string m_reportMgrAppDataFolder = "";
         
        /// <summary>
        /// This is the static for the settings
        /// </summary>
        public static IReportManagerSettings Settings
        {
            get
            {
              // The instance is created on first access and reused afterwards. It uses the
              // constructor with no profile.
              if (m_settings == null)
              {
                  m_settings = new ReportManagerSettings();
              }
              return m_settings;
            }
        }
		/// <summary>
		/// This is the name of the MDB
		/// </summary>
		public static string MdbFilename 
		{
			get 
			{
				return m_mdbFilename;
			}
		}

		/// <summary>
		/// This is the name of the template MDB
		/// </summary>
		public static string TemplateMdbFilename 
		{
			get 
			{
				return m_templateMdbFilename;
			}
		}

		/// <summary>
		/// This is the name of the TETables MDB
		/// </summary>
		public static string TeTablesMdbFilename
		{
			get 
			{
				return m_teTablesMdbFilename;
			}
		}

		/// <summary>
		/// This is the name of the Sample Reports directory
		/// </summary>
		public static string SampleReportsDirectoryName
		{
			get 
			{
				return m_sampleReportsDirectoryName;
			}
		}
		


        /// <summary>
        /// The app data folder is resolved once per process, before the first use of any static
        /// member. Later changes to the registry or profile are not picked up.
        /// </summary>
        static ReportManagerSettings()
        {
            m_reportMgrAppDataFolder = Paths.Estimating.GetFolderPathByApp( EstimatingSpecialFolder.Application,
				                                                            EstimatingDataRegistryKey.ReportManager);
        }


        /// <summary>
        /// Constructor for the settings
        /// </summary>
        public ReportManagerSettings() : this(default(UserProfile?))
        {
        }
            
        /// <summary>
        /// Constructor for the settings for a given profile
        /// </summary>
        /// <param name="profile">Profile with which settings relate</param>
        public ReportManagerSettings(UserProfile? profile) : base(EstimatingDataRegistryKey.ReportManager, profile)
        {
        }
		
		/// <summary>
        /// Configures the **main** ODBC DSN ('Estimate') for the report manager
        /// </summary>
        /// <remarks>
        /// This ensures that the 'Estimate' DSN is properly configured for the ReportManager.
        /// This consists of ensuring that the DBQ (database to query) is set to the correct database.
        /// If the 'Estimate' DSN is not configured at all, it will be automatically set up.
        /// If the 'Estimate' DSN is configured for a database other than ReportManager's,
        /// it will be deleted and recreated with ReportManager's database.
        /// Note: Any ODBC DSN can be stored with either a User or System scope.  However, it
        /// seems that DSNs with the same name are stored in the same registry key locations 
        /// (which is Software\ODBC\ODBC.INI\<dsn-name>), regardless of scope.  Furthermore, if a
        /// DSN is saved, and one with the same name exists, the already existing will be replaced
        /// with the new definition.  The only time a DSN with the same name does not conflict is when
        /// one is in user-scope and the other in system scope.  In this case, simply configuring the
        /// DSN in the already existing scope (rather than deleting and recreating with a new one) will
        /// preserve the scope that the user originally set (which is the primary reason for doing things
        /// this way).  Another danger of deleting and recreating is that the driver itself (ODBCJT32.DLL)
        /// is documented as simply overwriting all settings in the registry for the given DSN.  So, for
        /// example, if we write a "DSN" value to "Software\ODBC\ODBC.INI\ODBC Data Sources" saying that
        /// our DSN is of type Microsoft Access, there will be values written to "Software\ODBC\ODBC.INI\Estimate"
        /// telling the driver how to find the database, and notifying it that it is an Access DB.  This
        /// driver then writes it's own DatabaseType value.  It is documented that you can pass in an
        /// arbitrary number for this value which will suppress creation of the type-specific keys, but I tried
        /// it and it doesn't seem to have any effect.
		/// </remarks>
        /// <param name="shouldNotify">True to notify user of invalid DSN config, false to just return false</param>
        /// <returns>True if DSN successfully configured, false otherwise</returns>
        public bool ConfigureMainDSN(bool shouldNotify)
        {
            RegistryHelper helper = new RegistryHelper(RegistryHive.CurrentUser, m_estimatingDSNSubKey);
			string dbqValue = helper.GetKeyValue(m_dsnDbqValueName);
            bool result = true;
            // The existing DSN is removed only when it has a DBQ and that DBQ differs from the
            // report manager folder, compared case-insensitively. A DSN with no DBQ, or one
            // already pointing at the folder, is left in its current scope.
            bool otherDatabase = !string.IsNullOrEmpty(dbqValue) && 
				string.Compare(dbqValue, m_reportMgrAppDataFolder, true, CultureInfo.CurrentCulture) != 0;
            if (otherDatabase)
            {
                // Removal identifies the DSN by the "DSN=Estimate" attribute alone. The driver
                // name must still match the one passed when the DSN is added.
                result = ODBCCP32.SQLConfigDataSource(IntPtr.Zero, RequestFlags.RemoveDsn, 
					m_solvinorDSNDriver, m_dsnRemoveAttributes); 
                if (!result)
                {
                    if (shouldNotify)
                        MessageBox.Show(Strings.FailedReconfigureDSNMsg, Strings.ReportManagerDlgCaption, 
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // A failed removal ends the method before anything is added, so the old
                    // definition stays in place.
                    return false;
                }
            }
            string attributes;
            // A new DSN is added when no DBQ was found at the start, or when the old DSN was
            // removed above. The path is inserted into the DBQ slot of the template.
            if (string.IsNullOrEmpty(dbqValue) || otherDatabase)  
            {
                attributes = string.Format(m_dsnString, m_reportMgrAppDataFolder);
                // SQLConfigDataSource expects attributes as key=value pairs, each ending in a null
                // character, with an extra null after the last pair. Tabs stand in for those nulls
                // while formatting. The trailing tab after DBQ, plus the string's own terminator
                // when marshalled, supplies the final double null. For example,
                // "DSN=Estimate_Access\t...DBQ=C:\x\t" becomes
                // "DSN=Estimate_Access\0...DBQ=C:\x\0".
                attributes = attributes.Replace('\t', '\0');
                result = ODBCCP32.SQLConfigDataSource(IntPtr.Zero, RequestFlags.AddDsn, 
					m_solvinorDSNDriver, attributes); 
                if (!result)
                {
                    if (shouldNotify)
                        MessageBox.Show(Strings.FailedReconfigureDSNMsg, Strings.ReportManagerDlgCaption, 
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
			// The registry key is read again after any change. Only what the driver actually wrote
			// decides success, not the return value of the add call.
			helper = new RegistryHelper(RegistryHive.CurrentUser, m_estimatingDSNSubKey);
			dbqValue = helper.GetKeyValue(m_dsnDbqValueName);
            // If the DBQ is still empty after setup, the method returns false without showing a
            // message, even when shouldNotify is true.
            if (string.IsNullOrEmpty(helper.GetKeyValue(m_dsnDbqValueName))) 
            { 
                return false; 
            }
            else
            {
                if (string.Compare(dbqValue, m_reportMgrAppDataFolder, true, CultureInfo.CurrentCulture) != 0)
                {
                    if (shouldNotify)
                        MessageBox.Show(Strings.ImproperDSNMsg, Strings.ReportManagerDlgCaption, 
							MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            ((IReportManagerSettings)this).EstimatePath = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.Application, 
				                                                       this.SettingsId, "Estimate.pee");
			
            // For some reason the DatabaseType value for Estimate DSN is Access, but the driver is Data Dynamics ODBC driver
			helper = new RegistryHelper(RegistryHive.CurrentUser, m_estimatingDSNSubKey);
			string databaseType = helper.GetKeyValue(m_dsnDbTypeValueName);
            // Convert.ToInt32 throws a FormatException if the stored DatabaseType is not numeric.
            // Any value other than 2 is overwritten with "2".
            if (string.IsNullOrEmpty(databaseType) || Convert.ToInt32(databaseType) != 2)
                helper.SetKeyValue(m_dsnDbTypeValueName, "2");

			return true;
        }
		
		/// <summary>
        /// Configures the ODBC DSN for Estim8R Add-On Detail (reports)
        /// </summary>
        /// <remarks>
		/// Since this DSN is required by the ReportManager, it's expected that:
		/// 1) It exists AND
		/// 2) it is valid (ie. actually points to the necessary data)
        /// </remarks>
        /// <param name="shouldNotify">true for notifications to be displayed</param>
        /// <returns>True if DSN successfully configured, false otherwise</returns>
        public bool ConfigureAddonDetailDSN(bool shouldNotify)
        {return true;}
		
        #region IReportMgrSettings

        /// <summary>
		/// Gets or sets the ID of the currently selected Subcontractor or Proposal
		/// when the user enters the Subcontractor Price Base task. 
		/// </summary>
		int IReportManagerSettings.CurrentSelectId
		{
			// The value defaults to 0 when nothing is stored.
			get {return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CurrentSelectID", 0);}
			set {SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CurrentSelectID", value);}
		}

		/// <summary>
		/// Gets or sets the type of the ID (Subcontractor or Proposal) selected when the user
		/// enters the Subcontractor Price Base task.
		/// </summary>
		int IReportManagerSettings.CurrentSelectType
		{
			get {return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CurrentSelectType", 0);}
			set {SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "CurrentSelectType", value);}
		}

		/// <summary>
		/// Gets or sets the ODBC DSN entry for the data set for the Estimate Access application.
		/// </summary>
		string IReportManagerSettings.EstimateAccessDSN
		{
			get
			{
				return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "Estimate_AccessDSN");
			}
			set
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "Estimate_AccessDSN", value);
			}
		}

		/// <summary>
		/// Gets or sets the ODBC DSN entry for the data set for the Estimate application.
		/// </summary>
		string IReportManagerSettings.EstimateDSN
		{
			get
			{
				return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "EstimateDSN");
			}
			set
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "EstimateDSN", value);
			}
		}

		int IReportManagerSettings.ScreenHeight
		{
			get 
			{
				// The height defaults to 600 when nothing is stored.
				return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenHeight", 600);
			}
			set
			{
				SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenHeight", value);
			}
		}

		/// <summary>
		/// The Left coordinate of the "screen."
		/// </summary>
		int IReportManagerSettings.ScreenLeft
		{
			get
			{
				return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenLeft");
			}
			set
			{
				SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenLeft", value);
			}
		}

		/// <summary>
		/// The Top coordinate of the "screen."
		/// </summary>
		int IReportManagerSettings.ScreenTop
		{
			get
			{
				return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenTop");
			}
			set
			{
				SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenTop", value);
			}
		}

		int IReportManagerSettings.ScreenWidth
		{
			get 
			{
				// The value is stored under the name "ScreenWidy" and defaults to 800. Existing
				// saved values are read back only under this exact name.
				return GetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenWidy", 800);
			}
			set
			{
				SetIntSetting(EstimatingDataRegistry.SettingsDataPath, "ScreenWidy", value);
			}
		}
		
		/// <summary>
		/// Gets or sets whether or not the ReportManager should be shown maximized.
		/// </summary>
		bool IReportManagerSettings.ShowMaxSize
		{
			get 
			{
                // The value defaults to false, so the window is not maximized, when nothing is
                // stored.
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "SizeMax", false);
			}
			set
			{
				SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "SizeMax", value);
			}
		}

		/// <returns>Returns the default database path from the registry.</returns>
		private string GetDefaultDatabasePath() 
		{
			return Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.Application, 
				                                           this.SettingsId, MdbFilename);
		}

		/// <summary>
		/// Gets or sets the path to the current Estimate.pee. 
		/// </summary>
		string IReportManagerSettings.EstimatePath
		{
			get 
			{
				return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "EstimatePath");
			}
			set
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "EstimatePath", value);
			}
		}

		/// <summary>
		/// Gets the path to the database containing the user's reports. 
		/// </summary>
		/// <remarks>If the Path Settings are null, empty, or the file doesn't exist, the default database path is used. </remarks>
		string IReportManagerSettings.ReportsDatabasePath 
		{
			get 
			{
				string path = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ReportsDatabasePath");
				// Reading this property can write to the settings. A missing or nonexistent path
				// is replaced by the default database path, and that default is saved. The default
				// file itself may not exist.
				if (string.IsNullOrEmpty(path) || !File.Exists(path)) 
				{
					path = GetDefaultDatabasePath();
					((IReportManagerSettings)this).ReportsDatabasePath = path;
				}
				return path;
			}
			set 
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "ReportsDatabasePath", value);
			}
		}

		/// <summary>
		/// Gets the path to the database containing the report definitions. 
		/// </summary>
		/// <remarks>If the Path Settings are null an empty, the SpecialFolder.Application database path is used. </remarks>
		string IReportManagerSettings.EstimateAccessPath
		{
			get 
			{
				string path = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "Estimate_AccessPath");
				// Unlike the reports database path, this path is not checked on disk. Only an
				// empty value falls back to the application folder, which is then saved.
				if (string.IsNullOrEmpty(path)) 
				{
					path = Paths.Estimating.GetFolderPathByApp(EstimatingSpecialFolder.Application, 
						                                       this.SettingsId);
					((IReportManagerSettings)this).EstimateAccessPath = path;
				}
				return path;
			}
			set 
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "Estimate_AccessPath", value);
			}
		}

		/// <summary>
		/// Gets the path to the MSAccess database engine. 
		/// </summary>
		/// <remarks>If the Path Settings are null an empty, an attempt is made to find the MSAccess database executable path for launching.</remarks>
		string IReportManagerSettings.MSAccessPath
		{
			get 
			{
				string path = GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "MSAccessPath");
				// The lookup runs only when the stored path is empty or the file is missing. If
				// the lookup fails, the stale or empty stored value is returned unchanged and
				// nothing is saved.
				if (string.IsNullOrEmpty(path) || !File.Exists(path)) 
				{
					string dataPath = GetDefaultDatabasePath();
					// The 1024-character buffer receives the executable path found by
					// FindExecutable.
					StringBuilder sb = new StringBuilder(1024);
					// FindExecutable returns a value greater than 32 on success; 32 or less is an
					// error code. The lookup uses the default database path, so it finds the
					// program associated with that file's extension.
					if (Shell32.FindExecutable(dataPath, string.Empty, sb) > 32) 
					{
						path = sb.ToString();
						((IReportManagerSettings)this).MSAccessPath = path;
					}
				}
				return path;
			}
			set 
			{
				SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "MSAccessPath", value);
			}
		}

		/// <summary>
		/// Gets the Path to the Sample Reports 
		/// </summary>

		string IReportManagerSettings.SampleReportsDirectory
		{
			get 
			{
				return Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.Application, 
					                                           this.SettingsId, SampleReportsDirectoryName);

			}
		}

        bool IReportManagerSettings.SetupPaths()
        {
            // make sure the user's app data dir exists (where later we will be creating ReportManager.mdb)
            string appDataUserDir = m_reportMgrAppDataFolder;

			try 
            {
                // CreateDirectory also creates any missing parent folders. It does nothing if the
                // folder already exists.
                if (!Directory.Exists(appDataUserDir)) // ReportManager.mdb created in app data folder later so make sure it exists
                {
                    Directory.CreateDirectory(appDataUserDir);
                }
            }
			catch 
			{
				// Any exception from the check or the creation is reported with one generic
				// message, and the method returns false.
				MessageBox.Show(Strings.FailedPathDSNMsg, Strings.ReportManagerDlgCaption, 
					            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

            return true;
        }

		#endregion

        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            // Global setup performs no work here and always reports success.
            return true;
        }

        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            return true;
        }

        protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
        {
            // Startup checks are delegated to RunSSV, passing through the embedded-or-automated
            // flag.
            return RunSSV(isEmbeddedOrAutomated, true);
        }
    }
}
