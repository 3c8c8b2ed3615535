/*
 * Stores general estimating settings through the LegacySettings base, which is built for the
 * MicrosoftWindows data registry key. It exposes a DOS compatibility flag and DOS drive under the
 * settings data path, integer numeric formats under "Numeric Formats", and the calculator layout
 * under "SciCalc". A lazily created shared instance is reachable through Settings. Global setup
 * first writes the default compatibility flag, then overrides it and the drive from local-machine
 * registry values when present; user profile setup does nothing.
 */
using System.Data.Odbc;
using Sage.Configuration;
using Sage.IO;
using Microsoft.Win32;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using System;

namespace Sage.EstUserAccountControl.Settings {
    /// <summary>
    /// Provides the general estimating settings.
    /// </summary>
    public class GeneralSettings : LegacySettings, ComCallableWrappers.IGeneralSettings, ComCallableWrappers.ILegacySettings {
        private const bool m_defaultDosCompatibility = true;

        private const string m_amountKeyName = "Amount";
        private const string m_hourKeyName = "Hour";
        private const string m_quantityKeyName = "Quantity";
        private const string m_priceKeyName = "Price";
        private const string m_factorKeyName = "Factor";
        private const string m_estPriceKeyName = "EstPrice";
        private const string m_grandTotalUnitPriceKeyName = "GrandTotalUnitPrice";

        private const string m_numericFormatsDataPath = "Numeric Formats";

        /// <summary>
        /// Shared instance, built on the first read of Settings and reused afterwards.
        /// </summary>
        private static IGeneralSettings m_settings;
        public static IGeneralSettings Settings {
            get {
                if (m_settings == null) {
                    m_settings = new GeneralSettings();
                }
                return m_settings;
            }
        }
        public GeneralSettings()
            :base(EstimatingDataRegistryKey.MicrosoftWindows) {
        }

        /// <summary>
        /// Reports the settings as installed in every case.
        /// </summary>
        protected override bool DoIsInstalled() {
            return true;
        }

        public bool DOSCompatibility {
            get {
                return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DOSCompatibility", m_defaultDosCompatibility);
            }
            set {
                SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "DOSCompatibility", value);
            }
        }

        public string DOSDrive {
            get {
                return GetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DOSDrive", "");
            }
            set {
                SetStringSetting(EstimatingDataRegistry.SettingsDataPath, "DOSDrive", value);
            }
        }

        /// <summary>
        /// keyName is passed straight to GetIntSetting under the Numeric Formats path, along with
        /// the caller's fallback value.
        /// </summary>
        public int GetNumericFormats(string keyName, int defaultValue) {
            return GetIntSetting(m_numericFormatsDataPath, keyName, defaultValue);
        }

        /// <summary>
        /// Returns the success flag from the base class's SetIntSetting.
        /// </summary>
        public bool SetNumericFormats(string keyName, int value) {
            return SetIntSetting(m_numericFormatsDataPath, keyName, value);
        }

        #region Calculator Board
        /// <summary>
        /// Builds the command from the stored view's integer value, so a stored layout of 1 yields
        /// "layout=1".
        /// </summary>
        public string GetViewCommand() {
            return "layout=" + (int)View;
        }

        public void SetViewCommand(string command) {
            // Only the final character matters: "layout=0" selects Scientific, and any other
            // ending, such as "layout=1", selects Standard. A null command throws.
            if (command.EndsWith("0")) {
                View = CalculatorView.Scientific;
            } else {
                View = CalculatorView.Standard;
            }
        }

        public CalculatorView View {
            get {
                // Read as an int from "SciCalc"\"layout", with 1 passed as the fallback.
                return (CalculatorView)GetIntSetting("SciCalc", "layout", 1);
            }
            set {
                SetIntSetting("SciCalc", "layout", (int)value);
            }
        }
        #endregion

        /// <summary>
        /// Implementation of base abstract method to perform gloabl setup.
        /// </summary>
        /// <param name="writer">Writer to accumulate verbose text for setup operation.</param>
        /// <returns>true if setup was successful, false if not.</returns>
        protected override bool DoExecGlobalSetup(IStringWriter writer) {
            // Writes the default first so the flag is set even when the registry read below finds
            // nothing or throws.
            DOSCompatibility = m_defaultDosCompatibility;

            try {
                //  PE 2001 keeps the DOS drive as a system-wide setting
                RegistryHelper regHelper = new RegistryHelper(RegistryHive.LocalMachine, "SOFTWARE\\Solvinor\\Precision");
                // Any exception from these lookups is swallowed by the catch below, leaving the
                // values already written.
                string val = regHelper.GetKeyValue("PEDOSCompatible");
                string driveVal = regHelper.GetKeyValue("DOSDrive");
                if (string.IsNullOrEmpty(val) == false) {
                    // Case-insensitive match against "yes" in the current culture; any other
                    // non-empty value, such as "no" or "1", turns compatibility off.
                    if (string.Compare(val, "yes", true, System.Threading.Thread.CurrentThread.CurrentCulture) == 0) {
                        DOSCompatibility = true;
                    } else {
                        DOSCompatibility = false;
                    }
                }
                // The drive is copied only when non-empty; otherwise the stored DOSDrive is left
                // unchanged.
                if (string.IsNullOrEmpty(driveVal) == false) {
                    DOSDrive = driveVal;
                }
            } catch {
            }
            // Setup reports success even when the registry read failed.
            return true;
        }

        /// <summary>
        /// Implementation of base abstract method to perform current user profile setup.
        /// </summary>
        /// <param name="writer">Writer to accumulate verbose text for setup operation.</param>
        /// <returns>true if setup was successful, false if not.</returns>
        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile) {
            // No per-user work is done; success is reported.
            return true;
        }
    }
}
