/*
 * Stores and reads the digitizer program's settings for a user profile. Each setting maps to a
 * named value under one of several data paths, through the base class's typed get and set helpers.
 * Members are explicit IPdWinSettings implementations, so they can only be reached through that
 * interface, which is why the class casts `this` to it when one member calls another. Sound events
 * are kept through WindowsRegistrySettings under "PdWin", keyed by the display names that
 * getSoundEventString produces. Every construction checks the key for each sound event. Button
 * mappings are kept per layout under "ButtonMapping/<layout>" as four values, and the setup
 * overrides copy the installed logfile to the user logfile folder and run startup checks through
 * RunSSV.
 */
using System;
using dtWinSoundEvent = Sage.EstUserAccountControl.Settings.ComCallableWrappers.DigitizerSoundEvent;
using Sage.Configuration;
using System.IO;
using Sage.PInvoke;
using Sage.IO;
using Sage.EstUserAccountControl.PathChecker;
using dtRectangleSetting = Sage.EstUserAccountControl.Settings.ComCallableWrappers.RectangleSetting;
using dtButtonMap = Sage.EstUserAccountControl.Settings.ComCallableWrappers.DigitizerButtonMap;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Settings class for PdWin; Unmanaged code should use the COM callable wrapper proxy class
    /// to access this functionality
    /// </summary>
    public class PdWinSettings : LegacySettings, ComCallableWrappers.IPdWinSettings
    {
        /// <summary>
        /// Bare file name with no folder; GetFullPathTabletMenuFile combines it with the user
        /// application data folder when no usable stored path exists.
        /// </summary>
        private const String m_tabletMenuFile = "pdwmenu.dat";
        /// <summary>
        /// Bare logfile name. GetFullPathLogFile places it in the user logfile folder, and
        /// DoExecGlobalSetup finds the installed copy under the same name.
        /// </summary>
        private const String m_logFile        = "pdextlog.txt";
        /// <summary>
        /// Bare file name returned by SymbolFile.
        /// </summary>
        private const String m_symbolFile     = "pdwin.sym";
        /// <summary>
        /// Data path for the default colour and type values of area, line and segment digitizing,
        /// plus LastCountKey and LastStyle.
        /// </summary>
        private const String m_colorStylesDataPath = "ColorStyles";
        /// <summary>
        /// Data path holding only the Bars value.
        /// </summary>
        private const String m_summaryDataPath     = "DigitizerSummary";
        /// <summary>
        /// Root data path for button mappings. Each layout gets a child path from
        /// createButtonMappingDataPath, and GetLayoutNames lists the entries under this root.
        /// </summary>
        private const String m_buttonMappingDataPath = "ButtonMapping";
        /// <summary>
        /// Data path for the FirstDigitizing and ShowStartupHelp flags.
        /// </summary>
        private const String m_tipsDataPath = "Tips";
        /// <summary>
        /// Cached instance behind Settings; it stays null until Settings is first read.
        /// </summary>
        private static ComCallableWrappers.IPdWinSettings m_settings;
        
        #region static properties

        /// <summary>
        /// The settings instance to use
        /// </summary>
        public static ComCallableWrappers.IPdWinSettings Settings
        {
            get
            {
                // The instance is built on the first read with the default constructor, so it uses
                // a null profile. Every later read returns that same object and never reloads it.
                if (m_settings == null)
                {
                    m_settings = new PdWinSettings();
                }
                return m_settings;
            }
        }

        /// <summary>
        /// The name of the tablet menu file
        /// </summary>
        internal static String TabletMenuFilename
        {
            get { return m_tabletMenuFile; }
        }
        /// <summary>
        /// The name of the logfile
        /// </summary>
        internal static String LogFile
        {
            get { return m_logFile; }
        }
        /// <summary>
        /// The name of the old symbol file
        /// </summary>
        internal static String SymbolFile
        {
            get { return m_symbolFile; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public PdWinSettings()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor with profile
        /// </summary>
        /// <param name="profile">The user profile to use</param>
        public PdWinSettings(UserProfile? profile)
            : base(EstimatingDataRegistryKey.Pdwin, profile)
        {
            // Runs after the base constructor has bound this object to the Pdwin key and the
            // profile. Every construction, including the cached one behind Settings, performs the
            // sound-event checks, so they do not depend on first-time setup having run.
            setupDefaults();
        }

        #endregion

        #region private methods


        

        /// <summary>
        /// Shared by the constructor and DoPerformFirstTimeSetup, so both paths apply the same
        /// defaults; its only step is the sound-event check.
        /// </summary>
        private void setupDefaults()
        {
               setupAppSounds();
        }
        /// <summary>
        /// Set up sounds events
        /// </summary>
        private void setupAppSounds()
        {
            // Enum.GetValues returns every declared value of the sound-event enum, so a value
            // added there is checked here with no change to this loop. Any value without a case in
            // getSoundEventString would be checked under an empty event name.
            Array digitizingSounds = Enum.GetValues(typeof(dtWinSoundEvent));
            foreach (dtWinSoundEvent soundEvent in digitizingSounds)
            {
                checkSoundEvent(soundEvent);
            }
        }

        #endregion

        #region IPdWinSettings Members

        void ComCallableWrappers.IPdWinSettings.CleanupLegacySettings()
        {
            // no work needed - legacy settings will be cleaned up in RunSSV
        }

        /// <summary>
        /// Retrieves or sets the color for default Area Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.AreaColor
        {
            get
            {
                // Read from the colour styles path with 5 as the default argument. The getter and
                // setter must spell the value name identically, or a written value would never be
                // read back.
                return GetIntSetting(m_colorStylesDataPath, "AreaColor", 5);
            }
            set
            {
                // Writes to the same path and name the getter reads, so the next get returns this
                // value instead of 5.
                SetIntSetting(m_colorStylesDataPath, "AreaColor", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the type for default Area Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.AreaType
        {
            get
            {
                // Type values on this path all pass 0 as their default.
                return GetIntSetting(m_colorStylesDataPath, "AreaType", 0);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "AreaType", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the last count key used
        /// indicates which type of count was used last
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.LastCountKey
        {
            get
            {
                // Kept on the colour styles path, not the settings path used by LastCount and the
                // other Last* doubles.
                return GetIntSetting(m_colorStylesDataPath, "LastCountKey", 0);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "LastCountKey", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the last Icon
        /// default is -1
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.LastStyle
        {
            get
            {
                // Passes -1 as its default, unlike the others on this path, whose defaults are 0,
                // 3, 5 or 10.
                return GetIntSetting(m_colorStylesDataPath, "LastStyle", -1);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "LastStyle", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the color for default Line Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.LineColor
        {
            get
            {
                // Default argument here is 10; each digitizing kind has its own default colour
                // number.
                return GetIntSetting(m_colorStylesDataPath, "LineColor", 10);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "LineColor", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the type for default Line Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.LineType
        {
            get
            {
                return GetIntSetting(m_colorStylesDataPath, "LineType", 0);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "LineType", value);
            }
        }

        
        /// <summary>
        /// Retrieves or sets the color for default Segment Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.SegmentColor
        {
            get
            {
                // Default argument here is 3.
                return GetIntSetting(m_colorStylesDataPath, "SegmentColor", 3);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "SegmentColor", value);
            }
        }

        /// <summary>
        /// Retrieves or sets the type for default Segment Digitizing
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.SegmentType
        {
            get
            {
                return GetIntSetting(m_colorStylesDataPath, "SegmentType", 0);
            }
            set
            {
                SetIntSetting(m_colorStylesDataPath, "SegmentType", value);
            }
        }

        /// <summary>
        /// The only value stored under the summary path.
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.Bars
        {
            get
            {
                // An int with 0 as the default argument.
                return GetIntSetting(m_summaryDataPath, "Bars", 0);
            }
            set
            {
                SetIntSetting(m_summaryDataPath, "Bars", value);
            }
        }

        /// <summary>
        /// Every bool on the shared options path passes true as its default, from here through
        /// UsingTabletMenu.
        /// </summary>
        bool ComCallableWrappers.IPdWinSettings.BlackBackground
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "BlackBackground", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "BlackBackground", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ConfirmCancel
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ConfirmCancel", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ConfirmCancel", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ConfirmingTone
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ConfirmingTone", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ConfirmingTone", value);
            }
        }

        /// <summary>
        /// The only int on the options path besides SaveDimensionImage; 2 is passed as the default.
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.Decimals
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.OptionsDataPath, "Decimals", 2);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.OptionsDataPath, "Decimals", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ForceMaximize
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ForceMaximize", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ForceMaximize", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.Imperial
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Imperial", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "Imperial", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ShowCoordinates
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ShowCoordinates", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ShowCoordinates", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ShowInvalidRegion
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ShowInvalidRegion", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "ShowInvalidRegion", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.UsingTabletMenu
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "UsingTabletMenu", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.OptionsDataPath, "UsingTabletMenu", value);
            }
        }

        /// <summary>
        /// Stored and read as an int rather than a bool, with 1 as the default argument.
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.SaveDimensionImage
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.OptionsDataPath, "SaveDimensionImage", 
                    1);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.OptionsDataPath, "SaveDimensionImage", value);
            }
        }

        /// <summary>
        /// From here most values use the shared settings path. EnableLogging and ScreenMaximized
        /// are the two bools there that pass false as their default.
        /// </summary>
        bool ComCallableWrappers.IPdWinSettings.EnableLogging
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, 
                    "EnableLogging", false);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "EnableLogging", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.InitWinTabOnFocus
        {
            get
            {
                // Passes true as its default, unlike EnableLogging just above.
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "InitWinTabOnFocus", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "InitWinTabOnFocus", value);
            }
        }

        /// <summary>
        /// Every Last* value of type double, from here through LastTotal, uses the double helpers
        /// with 0.0 as its default.
        /// </summary>
        double ComCallableWrappers.IPdWinSettings.LastArea
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastArea", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastArea", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastCount
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastCount", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastCount", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastLine
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLine", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLine", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastLineSegment
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLineSegment", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLineSegment", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastPerimeter
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastPerimeter", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastPerimeter", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastSegment
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastSegment", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastSegment", value);
            }
        }

        double ComCallableWrappers.IPdWinSettings.LastTotal
        {
            get
            {
                return GetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastTotal", 0.0);
            }
            set
            {
                SetDoubleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastTotal", value);
            }
        }

        /// <summary>
        /// Window geometry defaults are left 50, top 50, width 500 and height 400. Each value is
        /// read on its own, so a store holding only some of them yields a mix of stored and default
        /// numbers.
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.LeftScreenPosition
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LeftScreenPosition", 50);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LeftScreenPosition", value);
            }
        }

        int ComCallableWrappers.IPdWinSettings.TopScreenPosition
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "TopScreenPosition", 50);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "TopScreenPosition", value);
            }
        }

        int ComCallableWrappers.IPdWinSettings.ScreenWidth
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ScreenWidth", 500);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ScreenWidth", value);
            }
        }
        int ComCallableWrappers.IPdWinSettings.ScreenHeight
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ScreenHeight", 400);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ScreenHeight", value);
            }
        }

        /// <summary>
        /// An int with 0 as its default.
        /// </summary>
        int ComCallableWrappers.IPdWinSettings.PointFilter
        {
            get
            {
                return GetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "PointFilter", 0);
            }
            set
            {
                SetIntSetting(EstimatingDataRegistry.SettingsDataPath,
                    "PointFilter", value);
            }
        }

        /// <summary>
        /// Returns a fixed text as the default when read. The setter writes whatever string it is
        /// given.
        /// </summary>
        string ComCallableWrappers.IPdWinSettings.RegVersion
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "RegVersion", "Basic Reg Version 1.1");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "RegVersion", value);
            }
        }

        /// <summary>
        /// Passes false as its default, so a window is not reported maximized until a value is
        /// written.
        /// </summary>
        bool ComCallableWrappers.IPdWinSettings.ScreenMaximized
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ScreenMaximized", false);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, 
                    "ScreenMaximized", value);
            }
        }

        /// <summary>
        /// Tablet menu file
        /// </summary>
        String ComCallableWrappers.IPdWinSettings.GetFullPathTabletMenuFile()
        {
            // This two-argument overload is given no default, so the test below handles both a
            // null and an empty result. A stored path whose file has since disappeared is treated
            // the same way as no stored path.
            String value = GetStringSetting(EstimatingDataRegistry.SettingsDataPath,"TabletMenuFile");
            // if first-time, or the file could not be found, use the user application data location.
            if (String.IsNullOrEmpty(value) || !File.Exists(value))
            {
                // Example: with nothing stored, the value becomes pdwmenu.dat in the user
                // application data folder for this SettingsId. That path is returned even if no
                // file exists there yet.
                value = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.UserAppData, SettingsId, TabletMenuFilename);
                // update the setting to this version
                ((ComCallableWrappers.IPdWinSettings)this).SetFullPathTabletMenuFile(value);
            }

            return value;
        }
        void ComCallableWrappers.IPdWinSettings.SetFullPathTabletMenuFile(String fullPath)
        {
            // Stores the path without checking it; GetFullPathTabletMenuFile replaces it later if
            // the file cannot be found.
            SetStringSetting(EstimatingDataRegistry.SettingsDataPath,"TabletMenuFile",fullPath);
        }

        /// <summary>
        /// Gets the full path to the pdextlog.txt file in the local user logfile folder.
        /// </summary>
        /// <returns>the full path to the local user logfile folder that contains pdextlog.txt</returns>
        String ComCallableWrappers.IPdWinSettings.GetFullPathLogFile()
        {
            // Builds the path on each call instead of reading a stored setting, so the location
            // cannot be changed through this class.
            return Paths.Estimating.LogfileFolderItem(LogFile);
        }

        /// <summary>
        /// Passes true as its default.
        /// </summary>
        bool ComCallableWrappers.IPdWinSettings.ToolbarVisible
        {
            get
            {
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ToolbarVisible", true);
            }
            set
            {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath,
                    "ToolbarVisible", value);
            }
        }

        /// <summary>
        /// The scale values from here to CountScale come in pairs, a value and a display string for
        /// X, Y and count. All are read with the two-argument overload, which passes no default.
        /// </summary>
        string ComCallableWrappers.IPdWinSettings.XScaleString
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "XScaleString");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "XScaleString", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.XScale
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "XScale");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "XScale", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.YScaleString
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "YScaleString");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "YScaleString", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.YScale
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "YScale");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "YScale", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.CountScaleString
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CountScaleString");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CountScaleString", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.CountScale
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CountScale");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CountScale", value);
            }
        }

        /// <summary>
        /// Read as a rectangle, with dtRectangleSetting.Empty as the default when nothing usable is
        /// stored.
        /// </summary>
        dtRectangleSetting ComCallableWrappers.IPdWinSettings.TMenuPosition
        {
            get
            {
                return GetRectangleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "TMenuPosition", dtRectangleSetting.Empty);
            }
            set
            {
                SetRectangleSetting(EstimatingDataRegistry.SettingsDataPath,
                    "TMenuPosition", value);
            }
        }

        /// <summary>
        /// Stored under the name CurInputMapping rather than the property name, with an empty
        /// string as its default. Callers that test for "no mapping" should expect that empty
        /// string.
        /// </summary>
        string ComCallableWrappers.IPdWinSettings.CurrentInputMapping
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CurInputMapping", "");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "CurInputMapping", value);
            }
        }

        /// <summary>
        /// Clears by writing an empty string through the explicit property. The stored value stays
        /// present but blank rather than being removed.
        /// </summary>
        void ComCallableWrappers.IPdWinSettings.ClearInputMapping()
        {
            ((ComCallableWrappers.IPdWinSettings)this).CurrentInputMapping = "";
        }

        /// <summary>
        /// Unit names for the last count, line, continuous line, area and perimeter-area values. No
        /// default is passed for any of them.
        /// </summary>
        string ComCallableWrappers.IPdWinSettings.LastCountUnit
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastCountUnit");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastCountUnit", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.LastLineUnit
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLineUnit");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastLineUnit", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.LastContinuousLineUnit
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastContinuousLineUnit");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastContinuousLineUnit", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.LastAreaUnit
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastAreaUnit");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastAreaUnit", value);
            }
        }

        string ComCallableWrappers.IPdWinSettings.LastPerimeterAreaUnit
        {
            get
            {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastPerimeterAreaUnit");
            }
            set
            {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath,
                    "LastPerimeterAreaUnit", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.FirstDigitizing
        {
            get
            {
                // Both tips flags pass true as their default until something writes them.
                return GetBoolSetting(m_tipsDataPath, "FirstDigitizing", true);
            }
            set
            {
                SetBoolSetting(m_tipsDataPath, "FirstDigitizing", value);
            }
        }

        bool ComCallableWrappers.IPdWinSettings.ShowStartupHelp
        {
            get
            {
                return GetBoolSetting(m_tipsDataPath, "ShowStartupHelp", true);
            }
            set
            {
                SetBoolSetting(m_tipsDataPath, "ShowStartupHelp", value);
            }
        }

        /// <summary>
        /// Sets the specified sound event to the given file name,, which must have a full path 
        /// </summary>
        /// <param name="soundEvent">the event key</param>
        /// <param name="value">the value to set</param>
        private void setSoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent, string value)
        {
            // Turns the enum into its display name, then stores the given text under the "PdWin"
            // application. The summary asks for a full path, but PlaySoundEvent also accepts a
            // bare file name.
            String eventText = getSoundEventString(soundEvent);
            WindowsRegistrySettings.SetSoundEvent("PdWin", eventText, value);
        }
        private String getSoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent)
        {
            String eventText = getSoundEventString(soundEvent);
            // Reads back under the same application and event name that setSoundEvent writes, so
            // the two stay paired through getSoundEventString.
            return WindowsRegistrySettings.GetSoundEvent("PdWin", eventText);
        }
        private void checkSoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent)
        {
            String eventText = getSoundEventString(soundEvent);
            // Unlike the get and set helpers, this call also passes "Digitizer". It runs once for
            // each enum value when setupAppSounds loops.
            WindowsRegistrySettings.CheckSoundEventKey("PdWin", "Digitizer", eventText);
        }
        private String getSoundEventString(ComCallableWrappers.DigitizerSoundEvent eventValue)
        {
            // Starts empty, so an enum value with no case below yields an empty event name.
            String result = "";
            // Example: DigitizerSoundEvent.ZoomPoint1 yields "First zoom point". These texts are
            // the event names used in every sound-event call, so renaming one changes which stored
            // entry is read, written or checked.
            switch (eventValue)
            {
                case ComCallableWrappers.DigitizerSoundEvent.Area:
                    result = "Digitize Area";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.Confirmation:
                    result = "Confirmation Tone";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.Count:
                    result = "Digitize Count";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.Line:
                    result = "Digitize Line";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.Segment:
                    result = "Digitize Segment";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.Text:
                    result = "Digitize Text";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.ZoomPoint1:
                    result = "First zoom point";
                    break;
                case ComCallableWrappers.DigitizerSoundEvent.ZoomPoint2:
                    result = "Second zoom point";
                    break;

            }
            return result;
        }

        string ComCallableWrappers.IPdWinSettings.GetSoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent)
        {
            // Forwards to the private helper, which maps the enum to its event name.
            return getSoundEvent(soundEvent);
        }

        void ComCallableWrappers.IPdWinSettings.SetSoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent, 
            string fullPathToFile)
        {
            // Forwards unchanged; the path is neither checked nor made absolute here.
            setSoundEvent(soundEvent, fullPathToFile);
        }

        void ComCallableWrappers.IPdWinSettings.PlaySoundEvent(ComCallableWrappers.DigitizerSoundEvent soundEvent)
        {
            // Goes through the interface member, which forwards to getSoundEvent.
            String soundFileName = ((ComCallableWrappers.IPdWinSettings)this).GetSoundEvent(soundEvent);
            if (String.IsNullOrEmpty(soundFileName))
            {
                // With no file configured, nothing plays and no error is raised.
                return;
            }
            // ensure this has a full path - if no path, we will assume the windows sounds folder
            if (!PathString.ContainsPathSeparator(soundFileName))
            {
                // Example: a stored name of chime.wav has no path separator, so it becomes the
                // windir folder combined with Media and then chime.wav. A name that already
                // contains a separator is used as given.
                String windowsDir = Environment.GetEnvironmentVariable("windir");
                soundFileName = Path.Combine(windowsDir, Path.Combine("Media", soundFileName));
            }
            // finally, must have the file to play the sound
            if (File.Exists(soundFileName))
            {
                // A missing file is skipped silently. The Async and FileName flags make PlaySound
                // treat the string as a file name and return without waiting for the sound to
                // finish.
                Winmm.PlaySound(soundFileName,IntPtr.Zero, SoundFlags.Async | SoundFlags.FileName);
            }
        }

        void ComCallableWrappers.IPdWinSettings.StopSoundEvent()
        {
            // A null sound name stops whatever waveform sound PlaySound is playing, such as one
            // started asynchronously by PlaySoundEvent.
            Winmm.PlaySound(null, IntPtr.Zero, SoundFlags.NoWait | SoundFlags.Async);
        }

        /// <summary>
        /// Creates a proper path for button-mapping data based on the name of the layout
        /// </summary>
        /// <param name="layoutKeyName"> The name of the key we are adding mapping data to</param>
        /// <returns>The full path to the data</returns>
        private String createButtonMappingDataPath(String layoutKeyName)
        {
            // Example: layout "Tablet1" gives "ButtonMapping/Tablet1". The layout name is inserted
            // as given, with a forward slash as separator, so every button-mapping member must
            // build its path here to stay consistent.
            String dataPath = String.Format("{0}/{1}",m_buttonMappingDataPath, layoutKeyName);
            return dataPath;
        }


        void ComCallableWrappers.IPdWinSettings.RemoveButtonMapping(String layoutKeyName)
        {
            String dataPath = createButtonMappingDataPath(layoutKeyName);
            // Each of the four values is removed only when Contains finds it, so a layout with
            // partial data or no data at all is handled value by value.
            if(Contains(dataPath,"map"))
            {
                Remove(dataPath, "map");
            }
            if (Contains(dataPath, "overridewintabsettings"))
            {
                Remove(dataPath, "overridewintabsettings");
            }
            if (Contains(dataPath, "devicetype"))
            {
                Remove(dataPath, "devicetype");
            }
            if (Contains(dataPath, "numbuttons"))
            {
                Remove(dataPath, "numbuttons");
            }
        }



        void ComCallableWrappers.IPdWinSettings.UpdateButtonMapping(string layoutKeyName, 
            ComCallableWrappers.DigitizerButtonMap buttonMap)
        {
            String dataPath = createButtonMappingDataPath(layoutKeyName);
            // Writes all four values on every update, so a later GetButtonMap finds each of them
            // present.
            SetStringSetting(dataPath, "map", buttonMap.Map);
            SetBoolSetting(dataPath, "overridewintabsettings", buttonMap.OverrideWintabSettings);
            SetIntSetting(dataPath, "devicetype", buttonMap.DeviceType);
            SetIntSetting(dataPath, "numbuttons", buttonMap.NumButtons);
        }

        dtButtonMap ComCallableWrappers.IPdWinSettings.GetButtonMap(String layoutKeyName)
        {
            // Starts from Empty, so any value not stored keeps Empty's field value. A layout with
            // nothing stored comes back as Empty.
            dtButtonMap result = dtButtonMap.Empty;
            // if there are no settings for this key return an empty value.
            String dataPath = createButtonMappingDataPath(layoutKeyName);
            if(Contains(dataPath,"map"))
            {
                // Uses the overloads with no default argument, each called only after Contains has
                // confirmed that value exists.
                result.Map = GetStringSetting(dataPath, "map");
            }
            if (Contains(dataPath, "overridewintabsettings"))
            {
                result.OverrideWintabSettings = GetBoolSetting(dataPath, "overridewintabsettings");
            }
            if (Contains(dataPath, "devicetype"))
            {
                result.DeviceType = GetIntSetting(dataPath, "devicetype");
            }
            if (Contains(dataPath, "numbuttons"))
            {
                result.NumButtons = GetIntSetting(dataPath, "numbuttons");
            }
            return result;

        }

        String[] ComCallableWrappers.IPdWinSettings.GetLayoutNames()
        {
            String dataPath = m_buttonMappingDataPath;
            // Turns the settings id into its key-value set name. ConvertDataPath then rewrites
            // dataPath in place (it is passed by ref) using that name, unlike the relative
            // ButtonMapping path the other button-mapping members pass.
            String dataName =  EstimatingDataRegistry.GetKeyValueSetName(SettingsId);
            DataRegistryBuilder.ConvertDataPath(dataName, ref dataPath);

            dataPath += "/*";
            IKeyedValues values = GetKeyedValues();
            return values.GetKeyValuesNames(dataPath);
       }

       /// <summary>
       /// Performs any checks related to pdwin legacy settings and migrates to new settings structure
       /// </summary>
        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            // copy the logfile to the Local user folder - this is important on Vista, which won't be able to write to
            // it in the Program Files folder anymore.

            String installLogfile = Paths.Estimating.InstallationFolderItem(LogFile);
            // The destination comes from GetFullPathLogFile, so setup and runtime use the same
            // user folder. The copy's outcome does not change the return value, which is true in
            // every case.
            String usrLogfile = ((ComCallableWrappers.IPdWinSettings)this).GetFullPathLogFile();
            CopyFile(writer, installLogfile, usrLogfile);

            return true;
        }



        /// <summary>
        /// Performs any checks related to pdwin legacy settings and migrates to new settings structure; must be executed
        /// AFTER global setup.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            // Performs no per-profile step and returns success.
            return true;
        }

        protected override bool DoPerformStartupChecks(bool isEmbeddedOrAutomated)
        {
            // Hands all startup checks to RunSSV, passing the embedded-or-automated flag through
            // with true as the second argument.
            return RunSSV(isEmbeddedOrAutomated, true);
        }


        protected override bool DoPerformFirstTimeSetup()
        {
            // Repeats the same sound-event checks the constructor makes, then reports success.
            setupDefaults();
            return true;

        }

        #endregion
    }
}
