/*
 * Stores the database editor's preferences through the LegacySettings base, under the KeyDbe
 * registry key and an optional user profile. Each interface member pairs a section path with a
 * value name and forwards to the base GetXxxSetting/SetXxxSetting helpers, passing a default value
 * to each getter. Section paths are built once in the constructor from
 * EstimatingDataRegistry.SettingsDataPath and then shared by getters and setters, so paired
 * members read and write the same keys. A static Settings property creates one instance on first
 * access and returns it afterwards. Fixed file names are resolved into the provider folder for
 * this SettingsId. The base overrides copy layout and filter files at profile setup, run RunSSV at
 * startup and reset the MRU list when file history is cleared.
 */
using System.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.IO;
using Sage.PInvoke;

namespace Sage.EstUserAccountControl.Settings
{
    public class DBESettings : LegacySettings, IDBESettings
    {
        /// <summary>
        /// The parameterless constructor passes a null profile to the main constructor, which hands
        /// it to the base class.
        /// </summary>
        public DBESettings()
            : this(null)
        {
        }

        /// <summary>
        /// Binds the base to the KeyDbe key, then builds the section paths that the property
        /// accessors use.
        /// </summary>
        public DBESettings(UserProfile? profile)
            : base(EstimatingDataRegistryKey.KeyDbe, profile)
        {
            // Each section path is "{SettingsDataPath}/{Section}"; for example, General settings
            // are read from and written to "{SettingsDataPath}/General".
            m_generalDataPath = string.Format("{0}/General", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath);
            m_dataIntegrityDataPath = string.Format("{0}/DataIntegrity", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath);
            m_bbSettingsDataPath = string.Format("{0}/ButtonBarSettings", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath);
            m_snapinContainerDataPath = string.Format("{0}/SnapinContainer", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath);
            // The window paths are relative and are not prefixed with SettingsDataPath, so the
            // snap-in holder path becomes "Windows/SNAPINHOLDER".
            m_windowsDataPath = "Windows";
            m_snapinHolderDataPath = string.Format("{0}/SNAPINHOLDER", m_windowsDataPath);
        }

        #region "Internal Implementation"

        /// <summary>
        /// Constant file name containing the DBE Services for Forms.
        /// </summary>
        internal static string ServicesFile
        {
            get
            {
                return m_dbeServicesFile;
            }
        }
        /// <summary>
        /// Constant file name containing the Integrity Check data.
        /// </summary>
        internal static string IntegrityChecksFile
        {
            get
            {
                return m_integrityChecksFile;
            }
        }
        /// <summary>
        /// Constant file name containing the Configuration data.
        /// </summary>
        internal static string ConfigFile
        {
            get
            {
                return m_dbeConfigFile;
            }
        }

        /// <summary>
        /// These start empty but the constructor assigns every one of them, so the empty initial
        /// values are never used by an accessor.
        /// </summary>
        private readonly string m_bbSettingsDataPath = "";

        private readonly string m_snapinContainerDataPath = "";

        private readonly string m_generalDataPath = "";

        private readonly string m_dataIntegrityDataPath = "";
        
        private readonly string m_windowsDataPath = "";

        private readonly string m_snapinHolderDataPath = "";


        /// <summary>
        /// Bare file names; GetFullPathToServicesFile, GetFullPathToIntegrityChecksFile and
        /// GetFullPathToConfigFile join them to the provider folder for this SettingsId.
        /// </summary>
        private const string m_dbeServicesFile = "databaseeditorservices.xml";
        private const string m_integrityChecksFile = "integrityChecks.chk";
        private const string m_dbeConfigFile = "config.izf";

        /// <summary>
        /// Extensions of the files copied from the installation folder into the user's provider
        /// folder in DoExecUserProfileSetup.
        /// </summary>
        private const string m_layoutFileExtension = ".lyt";
        private const string m_filterFileExtension = ".ftr";

        /// <summary>
        /// Defaults returned when the button bar width or the item navigator size is read; they are
        /// never written unless a caller sets the properties.
        /// </summary>
        private const int m_defaultButtonBarWidth = 150;
        private const int m_defaultItemNavWidth = 250;
        /// <summary>
        /// An empty MRU XML document, used both as the MRU getter's default and as the value
        /// written by DoClearFileHistory.
        /// </summary>
        private const string m_defaultMruList = "<MRUEntries></MRUEntries>";

        /// <summary>
        /// Backing field for the lazily created shared instance; it stays null until Settings is
        /// first read.
        /// </summary>
        private static IDBESettings m_settings = null;

        /// <summary>
        /// Creates a DBESettings with no profile the first time it is read and returns that same
        /// instance afterwards.
        /// </summary>
        public static IDBESettings Settings
        {
            get
            {
                if (m_settings == null)
                    m_settings = new DBESettings();

                return m_settings;
            }
        }

        /// <summary>
        /// Removes the braces from a class id so the braced and bare forms map to the same key,
        /// e.g. "{ABC-1}" becomes "ABC-1"; null or empty ids are left unchanged.
        /// </summary>
        private static void FixupClsId(ref string clsid)
        {
            if (!string.IsNullOrEmpty(clsid))
            {
                clsid = clsid.Replace("{", "");
                clsid = clsid.Replace("}", "");
            }
        }

        #endregion

        #region "IDBESettings"

        /// <summary>
        /// DBE_Settings->ButtonBar->Width.
        /// </summary>
        int IDBESettings.ButtonBarWidth
        {
            get
            {
                // Returns 150 unless a stored width is supplied by the base.
                return GetIntSetting(m_bbSettingsDataPath, "Width", m_defaultButtonBarWidth);
            }
            set
            {
                SetIntSetting(m_bbSettingsDataPath, "Width", value);
            }
        }

        /// <summary>
        /// DBE_Settings->EnableInfornation.
        /// </summary>
        bool IDBESettings.EnableInformation
        {
            get
            {
                return GetBoolSetting(m_generalDataPath, "EnableInformation", true);
            }
            set
            {
                SetBoolSetting(m_generalDataPath, "EnableInformation", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->EnableTips.
        /// </summary>
        bool IDBESettings.EnableTips
        {
            get
            {
                return GetBoolSetting(m_generalDataPath, "EnableTips", true);
            }
            set
            {
                SetBoolSetting(m_generalDataPath, "EnableTips", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->EnableWarnings.
        /// </summary>
        bool IDBESettings.EnableWarnings
        {
            get
            {
                return GetBoolSetting(m_generalDataPath, "EnableWarnings", true);
            }
            set
            {
                SetBoolSetting(m_generalDataPath, "EnableWarnings", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->EnableReferenceReporting.
        /// </summary>
        bool IDBESettings.EnableReferenceReporting
        {
            get
            {
                return GetBoolSetting(m_dataIntegrityDataPath, "EnableReferenceReporting", true);
            }
            set
            {
                SetBoolSetting(m_dataIntegrityDataPath, "EnableReferenceReporting", (value));
            }
        }

        /// <summary>
        /// Retrieves the ButtonBar information from DBE_Settings.
        /// </summary>
        ButtonBar IDBESettings.GetButtonBar()
        {
            ButtonBar bBar = new ButtonBar();

            // Each button bar field is read separately from the ButtonBarSettings section, with
            // the defaults "Record Types", 0 and false.
            bBar.CurrentWindow = GetStringSetting(m_bbSettingsDataPath, "CurrentWindow", "Record Types");
            bBar.GroupID = GetIntSetting(m_bbSettingsDataPath, "GroupID", 0);
            bBar.IsTree = GetBoolSetting(m_bbSettingsDataPath, "IsTree", false);
            // Reads through the interface property so Width shares its key and its default of 150
            // with ButtonBarWidth.
            bBar.Width = ((IDBESettings)this).ButtonBarWidth;

            return bBar;
        }

        /// <summary>
        /// Retrieves the icon style based on a specific group name.
        /// </summary>
        int IDBESettings.GetIconStyle(string groupName)
        {
            // Each group gets its own subsection under the button bar path; for example, group
            // "Main" is read from "{ButtonBarSettings path}/Main", value IconStyle, default 0.
            return GetIntSetting(string.Format("{0}/{1}", m_bbSettingsDataPath, groupName), "IconStyle", 0);
        }

        /// <summary>
        /// Stores the icon style for the associated group name.
        /// </summary>
        void IDBESettings.SetIconStyle(string groupName, int iconStyle)
        {
            SetIntSetting(string.Format("{0}/{1}", m_bbSettingsDataPath, groupName), "IconStyle", iconStyle);
        }

        /// <summary>
        /// Initializes the FilterLayout out parameter. Path is Estimating->Settings->dbe(guid).
        /// </summary>
        FilterLayout IDBESettings.GetFilterLayout(string dlg)
        {
            // Starts from FilterLayout.Empty and fills both fields from
            // "{SettingsDataPath}/{dlg}", falling back to the FilterLayout defaults.
            FilterLayout fto = FilterLayout.Empty;
            string retrievalPath = string.Format("{0}/{1}", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath, dlg);
            fto.CurrentFilter = GetStringSetting(retrievalPath, "CurrentFilter", FilterLayout.DefaultFilter);
            fto.CurrentLayout = GetStringSetting(retrievalPath, "CurrentLayout", FilterLayout.DefaultLayout);

            return fto;
        }

        /// <summary>
        /// Returns the Snapin instance for the corresponding clsId.
        /// </summary>
        Snapin IDBESettings.GetSnapin(string clsId)
        {
            // The id is normalised before it is used in the key path, so a braced id finds the
            // same entry.
            FixupClsId(ref clsId);
            Snapin snapin = Snapin.Empty;
            // Reads from "Snapins/Settings/{clsId}"; every flag defaults to true and every slot or
            // location value defaults to 0.
            string snapinPath = string.Format("Snapins/Settings/{0}", clsId);
            snapin.Anchored = GetBoolSetting(snapinPath, "Anchored", true);
            snapin.AnchoredSlot = GetIntSetting(snapinPath, "AnchoredSlot", 0);
            snapin.Available = GetBoolSetting(snapinPath, "Available", true);
            snapin.DockLocation = GetIntSetting(snapinPath, "DockLocation", 0);
            snapin.Visible = GetBoolSetting(snapinPath, "Visible", true);

            return snapin;
        }

        /// <summary>
        /// DBE_Settings->ItemFrameWindow->ItemNavSize.
        /// </summary>
        int IDBESettings.ItemNavSize
        {
            get
            {
                // Uses a literal "Settings/ItemFrameWindow" path rather than SettingsDataPath,
                // with a default of 250.
                return GetIntSetting("Settings/ItemFrameWindow", "ItemNavSize", m_defaultItemNavWidth);
            }
            set
            {
                SetIntSetting("Settings/ItemFrameWindow", "ItemNavSize", value);
            }
        }

        /// <summary>
        /// DBE_Settings->Title_Bar->IsVisible.  rw
        /// </summary>
        bool IDBESettings.IsTitleBarVisible
        {
            get
            {
                return GetBoolSetting("Settings/TitleBar", "IsVisible", true);
            }
            set
            {
                SetBoolSetting("Settings/TitleBar", "IsVisible", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->ResequenceItem->ModifyItemNumberCheck.
        /// </summary>
        bool IDBESettings.ModifyItemNumberCheck
        {
            get
            {
                // Calls the two-argument overload, so the fallback value is the one chosen inside
                // the base class.
                return GetBoolSetting("ResequenceItemDialog", "ModifyItemNumberCheck");
            }
            set
            {
                SetBoolSetting("ResequenceItemDialog", "ModifyItemNumberCheck", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->MRUList->MRU.
        /// </summary>
        string IDBESettings.MRU
        {
            get
            {
                // The MRU list is kept as one XML string and returned unparsed.
                return GetStringSetting("Settings/MRUList", "MRU", m_defaultMruList);
            }
            set
            {
                SetStringSetting("Settings/MRUList", "MRU", value);
            }
        }

        /// <summary>
        /// DBE_Settings->General->PrefillJCDuringInsert.
        /// </summary>
        bool IDBESettings.PrefillJCDuringInsert
        {
            get
            {
                return GetBoolSetting("Settings/General", "PrefillJCDuringInsert", true);
            }
            set
            {
                SetBoolSetting("Settings/General", "PrefillJCDuringInsert", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->General->PromptBeforeClean - Inverted to match "Don't confirm when cleaning random data" on the UI.
        /// </summary>
        bool IDBESettings.PromptBeforeClean
        {
            get
            {
                // Defaults to false, unlike most of the other prompt flags in this class.
                return GetBoolSetting("Settings/General", "PromptBeforeClean", false);
            }
            set
            {
                SetBoolSetting("Settings/General", "PromptBeforeClean", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->General->PromptForUpdateReferences.
        /// </summary>
        bool IDBESettings.PromptForUpdateReferences
        {
            get
            {
                return GetBoolSetting("Settings/General", "PromptForUpdateReferences", false);
            }
            set
            {
                SetBoolSetting("Settings/General", "PromptForUpdateReferences", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->General->PromptSaveLayout - Inverted to avoid a double negative.
        /// </summary>
        bool IDBESettings.PromptSaveLayout
        {
            get
            {
                return GetBoolSetting("Settings/General", "PromptSaveLayout", true);
            }
            set
            {
                SetBoolSetting("Settings/General", "PromptSaveLayout", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->ReportError->ReportErrorCount.
        /// </summary>
        int IDBESettings.ReportErrorCount
        {
            get
            {
                // Defaults to 50 and is stored under the literal "Settings/DataIntegrity" path.
                return GetIntSetting("Settings/DataIntegrity", "ReportErrorCount", 50);
            }
            set
            {
                SetIntSetting("Settings/DataIntegrity", "ReportErrorCount", (value));
            }
        }

        /// <summary>
        /// DBE_Settings->ButtonBar.
        /// </summary>
        void IDBESettings.SetButtonBar(ButtonBar value)
        {
            // Writes the same keys that GetButtonBar reads, so a stored ButtonBar can be read
            // back.
            SetStringSetting(m_bbSettingsDataPath, "CurrentWindow", value.CurrentWindow);
            SetIntSetting(m_bbSettingsDataPath, "GroupID", value.GroupID);
            SetBoolSetting(m_bbSettingsDataPath, "IsTree", value.IsTree);
            ((IDBESettings)this).ButtonBarWidth = value.Width;
        }

        /// <summary>
        /// Stores the FilterLayout instance for the specific dialog.
        /// </summary>
        void IDBESettings.SetFilterLayout(string dlg, FilterLayout fLayout)
        {
            // Builds the same "{SettingsDataPath}/{dlg}" path as GetFilterLayout, so the stored
            // values round-trip.
            string retrievalPath = string.Format("{0}/{1}", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath, dlg);
            SetStringSetting(retrievalPath, "CurrentFilter", fLayout.CurrentFilter);
            SetStringSetting(retrievalPath, "CurrentLayout", fLayout.CurrentLayout);
        }

        /// <summary>
        /// Stores the Snapin instance for the corresponding clsId.
        /// </summary>
        void IDBESettings.SetSnapin(string clsId, Snapin value)
        {
            // Normalises the id the same way as GetSnapin before it is used in the key.
            FixupClsId(ref clsId);

            // Writes to "Snapins/{SettingsDataPath}/{clsId}".
            string snapinPath = string.Format("Snapins/{0}/{1}", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath, clsId);
            SetBoolSetting(snapinPath, "Anchored", value.Anchored);
            SetIntSetting(snapinPath, "AnchoredSlot", value.AnchoredSlot);
            SetBoolSetting(snapinPath, "Available", value.Available);
            SetIntSetting(snapinPath, "DockLocation", value.DockLocation);
            SetBoolSetting(snapinPath, "Visible", value.Visible);
        }

        /// <summary>
        /// DBE_Settings->SnapinContainer.
        /// </summary>
        SnapinContainer IDBESettings.SnapinHolderContainer
        {
            get
            {
                SnapinContainer container = new SnapinContainer();
                // Joins SettingsDataPath with m_snapinContainerDataPath, which itself begins with
                // SettingsDataPath, giving "{S}/{S}/SnapinContainer"; the setter builds the same
                // string, so the values round-trip.
                string containerSavePath = string.Format("{0}/{1}", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath, m_snapinContainerDataPath);
                // Uses the two-argument overloads, so each splitter value falls back to the base
                // class default.
                container.MainSplitter = GetIntSetting(containerSavePath, "MainSplitter");
                container.RightSplitter = GetIntSetting(containerSavePath, "RightSplitter");
                container.TopBottomSplitter = GetIntSetting(containerSavePath, "TopBottomSplitter");
                container.validxx1 = GetIntSetting(containerSavePath, "validxx1");

                return container;
            }
            set
            {
                string containerSavePath = string.Format("{0}/{1}", Sage.Configuration.EstimatingDataRegistry.SettingsDataPath, m_snapinContainerDataPath);
                SetIntSetting(containerSavePath, "MainSplitter", value.MainSplitter);
                SetIntSetting(containerSavePath, "RightSplitter", value.RightSplitter);
                SetIntSetting(containerSavePath, "TopBottomSplitter", value.TopBottomSplitter);
                SetIntSetting(containerSavePath, "validxx1", value.validxx1);
            }
        }

        /// <summary>
        /// DBE_Settings->Windows->MainWindow.
        /// </summary>
        WindowPlacementSetting IDBESettings.MainWindow
        {
            get
            {
                // The main window placement is stored as the MainWindow value in the relative
                // "Windows" section.
                return GetWindowPlacementSetting(m_windowsDataPath, "MainWindow");
            }
            set
            {
                SetWindowPlacementSetting(m_windowsDataPath, "MainWindow", value);
            }
        }

        /// <summary>
        /// Returns the WindowPlacement settings for the associated clsId.
        /// </summary>
        WindowPlacementSetting IDBESettings.GetSnapinHolderWindowPlacement(string clsId)
        {
            FixupClsId(ref clsId);

            // Each snap-in holder window is stored under "Windows/SNAPINHOLDER", with the
            // brace-free class id as the value name.
            return GetWindowPlacementSetting(m_snapinHolderDataPath, clsId);
        }

        /// <summary>
        /// Stores the WindowPlacement setting for the associated clsId.
        /// </summary>
        void IDBESettings.SetSnapinHolderWindowPlacement(string clsId, WindowPlacementSetting wpSetting)
        {
            FixupClsId(ref clsId);

            SetWindowPlacementSetting(m_snapinHolderDataPath, clsId, wpSetting);
        }

        string IDBESettings.GetFullPathToServicesFile()
        {
            // Resolves the services file inside the provider folder for this settings id.
            string result = Sage.Configuration.Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.WWAdvProvider, SettingsId, ServicesFile);
            return result;
        }

        string IDBESettings.GetFullPathToIntegrityChecksFile()
        {
            string result = Sage.Configuration.Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.WWAdvProvider, SettingsId, IntegrityChecksFile);
            return result;
        }

        string IDBESettings.GetFullPathToConfigFile()
        {
            string result = Sage.Configuration.Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.WWAdvProvider, SettingsId, ConfigFile);
            return result;
        }

        /// <summary>
        /// Gets the Tip window position.
        /// </summary>
        bool IDBESettings.GetTipWindow(out WindowPlacementSetting wps)
        {
            // Returns true with the stored placement when a TipWindow entry exists; otherwise it
            // fills in a default and returns false, so callers can tell which case applied.
            wps = new WindowPlacementSetting();
            if (Contains("GridActions\\Windows", "TipWindow"))
            {
                wps = GetWindowPlacementSetting("GridActions\\Windows", "TipWindow");
                return true;
            }
            // The default placement is an 800 by 600 rectangle at the origin.
            wps.rcNormalPosition.left = 0;
            wps.rcNormalPosition.right = 800;
            wps.rcNormalPosition.top = 0;
            wps.rcNormalPosition.bottom = 600;
            // The command enum is cast to int and then to uint to fit the showCmd field.
            wps.showCmd = (uint)(int)Sage.PInvoke.ShowWindowCommand.SW_SHOWNORMAL;
            return false;
        }

        /// <summary>
        /// Puts the Tip window position.
        /// </summary>
        void IDBESettings.PutTipWindow(WindowPlacementSetting wps)
        {
            // Writes to the same backslash-separated path that GetTipWindow checks with Contains.
            SetWindowPlacementSetting("GridActions\\Windows", "TipWindow", wps);
        }

        /// <summary>
        /// DBE_Settings->General->ExclusiveAccess.
        /// </summary>
        bool IDBESettings.ExclusiveAccess
        {
            get
            {
                // Defaults to true when read from the General section.
                return GetBoolSetting(m_generalDataPath, "ExclusiveAccess", true);
            }
            set
            {
                SetBoolSetting(m_generalDataPath, "ExclusiveAccess", value);
            }
        }

        #endregion

        #region "Base Overrides"

        /// <summary>
        /// Has nothing to set up globally and reports success.
        /// </summary>
        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            //No global settings at this time - indicate success
            return true;
        }

        protected override bool DoExecUserProfileSetup(IStringWriter writer,UserProfile profile)
        {
            // Copies both .lyt layout files and .ftr filter files.
            string[] fileExtensions = {m_layoutFileExtension, m_filterFileExtension};

            // Copies from the installation folder into this provider's user folder and returns the
            // copy result as the setup result.
            return CopyFileByExtension(writer,
                                Sage.Configuration.Paths.Estimating.InstallationFolder,
                                fileExtensions,
                                Sage.Configuration.Paths.Estimating.GetFolderPathByApp(EstimatingSpecialFolder.WWAdvProvider,SettingsId));
        }

        /// <summary>
        /// Performs checks that have to do with starting up the 'provider'.
        /// </summary>
        /// <param name="isEmbeddedOrAutomated">flag to determine whether specific behavior is desired in an automated scenario</param>
        protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
        {
            // Perform the SSV check before the dataset is loaded.
            return RunSSV(isEmbeddedOrAutomated, true);
        }

        /// <summary>
        /// Writes the empty MRU document through the interface property, so it uses the same key as
        /// the MRU getter.
        /// </summary>
        protected override void DoClearFileHistory()
        {
            ((IDBESettings)this).MRU = m_defaultMruList;
        }

        #endregion
    }
}
