/*
 * Gives COM and .NET callers one shared entry point to each application's settings object.
 * GetSettings builds the list of settings kept in the legacy store, and the by-name and by-key
 * lookups search that list in order, returning the first match. The by-key lookup falls back to a
 * new LegacySettings for a key that no entry covers. The typed getters return each class's
 * Settings value directly, and three of them return null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Sage.Configuration;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Hands out each application's settings object, by interface, by name or by key.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7F5FCB87-8BB1-49A7-A15D-D6B8E9A7106D"), ProgId("Sage.EstimatingSettings")]
    [ComVisible(true)]
    public class EstimatingSettings : IEstimatingSettings
    {
        #region Private Data

        /// <summary>
        /// Filled on the first read of Settings and then kept for the life of the process.
        /// </summary>
        private static EstimatingSettings m_settings;

        #endregion

        #region Public Properties

        public static EstimatingSettings Settings
        {
            get
            {
                if (m_settings == null)
                {
                    m_settings = new EstimatingSettings();
                }
                return m_settings;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The settings of every application kept in the legacy settings store.
        /// </summary>
        public List<LegacySettings> GetSettings()
        {
            // A new list is built on each call, holding each class's Settings value. The order of
            // the list decides which entry the lookups below return when two entries share a name
            // or key.
            return new List<LegacySettings>
            {
                (LegacySettings)GeneralSettings.Settings,
                (LegacySettings)UserGeneralSettings.Settings,
                (LegacySettings)AddressBookWizardSettings.Settings,
                (LegacySettings)AssemblyGuideSettings.Settings,
                (LegacySettings)DBESettings.Settings,
                (LegacySettings)MetriconSettings.Settings,
                (LegacySettings)MiWinSettings.Settings,
                (LegacySettings)OptionsFileEditorSettings.Settings,
                (LegacySettings)PdWinSettings.Settings,
                (LegacySettings)PeWinSettings.Settings,
                (LegacySettings)PtWinSettings.Settings,
                (LegacySettings)ReportManagerSettings.Settings,
                (LegacySettings)TraserSettings.Settings,
                (LegacySettings)TraserGeneralSettings.Settings
            };
        }

        /// <summary>
        /// SettingsUtility is not in the GetSettings list, so the name and key lookups never return
        /// this object.
        /// </summary>
        public ISettingsUtility GetSettingsUtility() { return SettingsUtility.Settings; }
        public IGeneralSettings GetGeneralSettings() { return GeneralSettings.Settings; }
        public IAddressBookWizardSettings GetAddressBookWizardSettings() { return AddressBookWizardSettings.Settings; }
        public IAssemblyGuideSettings GetAssemblyGuideSettings() { return AssemblyGuideSettings.Settings; }
        public IDBESettings GetDbEditorSettings() { return DBESettings.Settings; }
        public IMetriconSettings GetMetriconSettings() { return MetriconSettings.Settings; }
        public IMiWinSettings GetMiWinSettings() { return MiWinSettings.Settings; }
        public IPdWinSettings GetPdWinSettings() { return PdWinSettings.Settings; }
        public IOptionsFileEditorSettings GetOptionsFileEditorSettings() { return OptionsFileEditorSettings.Settings; }
        public IPeWinSettings GetPeWinSettings() { return PeWinSettings.Settings; }
        public IPtWinSettings GetPtWinSettings() { return PtWinSettings.Settings; }
        public IReportManagerSettings GetReportManagerSettings() { return ReportManagerSettings.Settings; }
        public ITraserSettings GetTraserSettings() { return TraserSettings.Settings; }
        public IUserGeneralSettings GetUserGeneralSettings() { return UserGeneralSettings.Settings; }
        /// <summary>
        /// Like SettingsUtility, LocalizationSettings is absent from GetSettings, so the name and
        /// key lookups never return this object.
        /// </summary>
        public ILocalizationSettings GetLocalizationSettings() { return LocalizationSettings.Settings; }
        public ITraserGeneralSettings GetTraserGeneralSettings() { return TraserGeneralSettings.Settings; }

        /// <summary>
        /// No class of this assembly holds these settings, so there is none to hand out.
        /// </summary>
        public IDatabaseSerializationSettings GetDatabaseSerializationSettings() { return null; }
        /// <summary>
        /// These also return null, so callers must check the result before using it.
        /// </summary>
        public IBoWinSettings GetBoWinSettings() { return null; }
        public ITSVSettings GetTSVSettings() { return null; }

        /// <summary>
        /// The settings whose name or key name is appName (any case); null when no key has that name.
        /// </summary>
        public ILegacySettings GetSettingsByName(string appName)
        {
            foreach (LegacySettings settings in GetSettings())
            {
                // Names are compared ignoring case, so a settings object named "Traser" matches
                // "TRASER".
                if (string.Equals(settings.Name, appName, StringComparison.OrdinalIgnoreCase))
                {
                    return settings;
                }
            }
            EstimatingDataRegistryKey key;
            // With no name match, the text is tried as a key name, also ignoring case; text that
            // is neither gives null. Enum.TryParse also accepts a numeric string, so "3" reads as
            // the key whose value is 3.
            if (!Enum.TryParse(appName, true, out key))
            {
                return null;
            }
            // A key that parses but has no settings class still returns settings: a new
            // LegacySettings from the fallback below.
            return GetSettingsByKey(key);
        }

        /// <summary>
        /// The application's settings object; plain legacy settings for a key no class covers.
        /// </summary>
        public ILegacySettings GetSettingsByKey(EstimatingDataRegistryKey keyValue)
        {
            foreach (LegacySettings settings in GetSettings())
            {
                if (settings.SettingsId == keyValue)
                {
                    return settings;
                }
            }
            // A new object is created on each call, so changes made to it are not kept here.
            return new LegacySettings(keyValue);
        }

        public bool IsInstalled(EstimatingDataRegistryKey keyValue)
        {
            // Goes through GetSettingsByKey, so a key with no settings class is checked through a
            // new LegacySettings for that key.
            return GetSettingsByKey(keyValue).IsInstalled();
        }

        #endregion
    }
}
