namespace Sage.EstUserAccountControl.Settings
{
	using System;
    using Sage.Configuration;
	using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
	using Sage.IO;
	using Sage.Diagnostics;

#pragma warning disable 0618
    /// <summary>
    /// TraserGeneralSettings provides access to Traser general data stored in ini files as well as
    /// TraserGeneral and Traser data stored in V9 registry.
    /// </summary>
    public class TraserGeneralSettings : LegacySettings, ITraserGeneralSettings
    {
        /// <summary>
        /// Name of the legacy ini configuration file.
        /// </summary>
        const string m_oldConfigFilename = "TsiCnfg.ini";

        /// <summary>
        /// Returns the single instance of TraserGeneralSettings class.
        /// </summary>
        public static ITraserGeneralSettings Settings
        {
            get
            {
                if (m_settings == null)
                {
                    m_settings = new TraserGeneralSettings();
                }
                return m_settings;
            }
        }

        static ITraserGeneralSettings m_settings = null;

        const string m_traserGeneralDataPath = "TraserGeneral";
        const string m_traserDataPath = "Traser";
        const string m_precisionDataPath = "Precision";

        /// <summary>
        /// SubDirectory must be set before any setting can be read or written. Until then the
        /// derived paths are empty.
        /// </summary>
        private string m_subDirectory = "";
        private string m_fullTraserGeneralDataPath = "";
        private string m_fullPrecisionDataPath = "";
        private readonly string _myTypeName = typeof(TraserGeneralSettings).FullName;

        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            return true;
        }

        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            return true;
        }

        public TraserGeneralSettings()
            : base(EstimatingDataRegistryKey.TraserGeneral) { }

        /// <summary>
        /// Checks if the class object has been properly initialized or
        /// it has been initialized with invalid data.
        /// </summary>
        /// <returns>False if the object is not initialized or the data is invalid.</returns>
        private bool IsInitialized()
        {
            try
            {
                ArgumentValidator.ValidateNonEmptyString(m_subDirectory, "m_subDirectory", _myTypeName + ".IsInitialized");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets or sets the prefix to Traser database files, if any
        /// </summary>
        public string DatabasePrefix
        {
            // Before initialization, getters return fixed defaults and setters discard the value
            // silently.
            get
            {
                if (IsInitialized())
                {
                    return GetStringSetting(m_fullTraserGeneralDataPath, "DBPrefix");
                }
                return "";
            }

            set
            {
                if (IsInitialized())
                {
                    SetStringSetting(m_fullTraserGeneralDataPath, "DBPrefix", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the path to the default Precision item database
        /// </summary>
        public string ItemFile
        {
            get
            {
                if (IsInitialized())
                {
					// A missing or empty stored value falls back to the application's
					// PrecisionData folder, so this getter never returns empty once initialized.
					string itemFile = GetStringSetting(m_fullPrecisionDataPath, "ItemFile");
					if (string.IsNullOrEmpty(itemFile))
					{
						itemFile = Paths.Estimating.GetFolderPathByApp(EstimatingSpecialFolder.PrecisionData, SettingsId);
					}
					return itemFile;
                }
                return "";
            }

            set
            {
                if (IsInitialized())
                {
                    SetStringSetting(m_fullPrecisionDataPath, "ItemFile", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the password to the default Precision item database.
        /// </summary>
        public string ItemPassword
        {
            get
            {
                if (IsInitialized())
                {
                    return GetStringSetting(m_fullPrecisionDataPath, "ItemPswd");
                }
                return "";
            }

            set
            {
                if (IsInitialized())
                {
                    SetStringSetting(m_fullPrecisionDataPath, "ItemPswd", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the multiplier for pricing traser items.
        /// </summary>
        public double Multiplier
        {
            get
            {
                if (IsInitialized())
                {
                    // A missing value defaults to 1.0, which leaves prices unchanged.
                    return GetDoubleSetting(m_fullPrecisionDataPath, "Multiplier", 1.0D);
                }
                return 1.0;
            }

            set
            {
                if (IsInitialized())
                {
                    SetDoubleSetting(m_fullPrecisionDataPath, "Multiplier", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the column of a Traser item that is used for pricing.
        /// </summary>
        public string CostColumn
        {
            get
            {
                if (IsInitialized())
                {
                    return GetStringSetting(m_fullPrecisionDataPath, "CostColumn");
                }
                return "";
            }

            set
            {
                if (IsInitialized())
                {
                    SetStringSetting(m_fullPrecisionDataPath, "CostColumn", value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not the user is allowed to change the UOM of a traser item. If true,
        /// the user cannot change the UOM.  If false, the user can change the UOM.
        /// </summary>
        public bool UOMOverride
        {
            get
            {
                if (IsInitialized())
                {
                    return GetBoolSetting(m_fullPrecisionDataPath, "UOMOverride", false);
                }
                return false;
            }

            set
            {
                if (IsInitialized())
                {
                    SetBoolSetting(m_fullPrecisionDataPath, "UOMOverride", value);
                }
            }
        }

        /// <summary>
        /// Use this property to put Traser general data into a specific category of those available in the registry
        /// Possible values: Metal, Concrete, and blank for general items
        /// </summary>
        public string SubDirectory
        {
            get
            {
                return m_subDirectory;
            }

            // Setting a null or empty value returns the object to the uninitialized state. Any
            // other value rebuilds both key paths; for example, Metal gives Metal\Traser and
            // Metal\Precision.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_subDirectory = "";
                    m_fullTraserGeneralDataPath = "";
                    m_fullPrecisionDataPath = "";
                }
                else
                {
                    m_subDirectory = value;
                    m_fullTraserGeneralDataPath = m_subDirectory + @"\" + m_traserDataPath;
                    m_fullPrecisionDataPath = m_subDirectory + @"\" + m_precisionDataPath;
                }
            }
        }
    }
}
