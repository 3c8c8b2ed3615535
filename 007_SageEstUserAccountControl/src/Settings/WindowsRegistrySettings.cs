/*
 * Holds fixed registry key paths for the estimating product, and helpers that read and write
 * per-user sound event and event label keys. The path properties only return constants, and
 * GetEstimatingRequiredRegistryKeys groups three of them. Each of the six helper methods builds a
 * key path from a format string and opens it in the current user hive through RegistryHelper. Each
 * one swallows any exception, so callers get no signal of failure, and the getters return an empty
 * string instead.
 */
namespace Sage.EstUserAccountControl.Settings
{
    using System;
    using Microsoft.Win32;

    using Sage.Configuration;


    public static class WindowsRegistrySettings
    {
        #region Registry Keys

        private const string m_generalKey = @"SOFTWARE\Solvinor\General";
        private const string m_floatintgPointKey = @"SOFTWARE\Solvinor\General\FloatingPointMasking";
        private const string m_pervasiveErrorCodeRegKey = @"SOFTWARE\Microsoft\Windows\Html Help";
        private const string m_precisionRegKey = @"SOFTWARE\Solvinor\Precision";
        private const string m_jcImportEstimatesRegKey = @"SOFTWARE\Solvinor\Job Cost\Import Estimates";
        private const string m_jcImportCommitmentsRegKey = @"SOFTWARE\Solvinor\Job Cost\Import Commitments";
        private const string m_installationRegKey = @"SOFTWARE\Solvinor\OfficeInstalls\Estimating";
        private const string m_eosRegKey = @"SOFTWARE\Eos Group\Explorer\Extended\Settings";
        /// <summary>
        /// Format string whose {0} takes the application name, so "Est" gives
        /// AppEvents\Schemes\Apps\Est.
        /// </summary>
        private static string m_appSoundEventRegKey = @"AppEvents\Schemes\Apps\{0}";
        /// <summary>
        /// Format string whose {0} takes a label name, placing it directly under
        /// AppEvents\EventLabels.
        /// </summary>
        private static string m_appEventLabelsRegKey = @"AppEvents\EventLabels\{0}";

        #endregion

        #region Public Properties

        public static string GeneralRegKey
        {
            get { return m_generalKey; }
        }

        public static string FloatintgPointRegKey
        {
            get { return m_floatintgPointKey; }
        }

        public static string PervasiveErrorCodeRegKey
        {
            get { return m_pervasiveErrorCodeRegKey; }
         }

        public static string PrecisionRegKey
        {
            get { return m_precisionRegKey; }
        }

        public static string JcImportEstimatesRegKey
        {
            get { return m_jcImportEstimatesRegKey; }
        }

        public static string JcImportCommitmentsRegKey
        {
            get { return m_jcImportCommitmentsRegKey; }
        }

        public static string InstallationRegKey
        {
            get { return m_installationRegKey; }
        }

        public static string EosRegKey
        {
            get { return m_eosRegKey; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A new array is built on each call, so a caller changing it does not affect later calls.
        /// It holds the general, floating point masking and precision keys and none of the other
        /// paths above.
        /// </summary>
        public static string[] GetEstimatingRequiredRegistryKeys()
        {
            string[] requiredRegistryKeysArr =
            {
                GeneralRegKey,
                FloatintgPointRegKey,
                PrecisionRegKey,
            };

            return requiredRegistryKeysArr;
        }

        /// <summary>
        /// Writes description under the empty value name of the application key only when that key
        /// is missing, so an existing description is kept. The event's .current subkey is then
        /// treated the same way, getting an empty value only if it does not exist yet.
        /// </summary>
        public static void CheckSoundEventKey(string appName, string description, string soundEvent)
        {
            try
            {
                string appKey = String.Format(m_appSoundEventRegKey, appName);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, appKey);

                if (!registryHelper.Exists(appKey))
                {
                    registryHelper.SetKeyValue("", description);
                }

                // For appName "Est" and soundEvent "Save" this gives
                // AppEvents\Schemes\Apps\Est\Save\.current, the same path that SetSoundEvent and
                // GetSoundEvent build.
                string eventKey = String.Format(@"{0}\{1}\.current", appKey, soundEvent);

                registryHelper.SetSubKey(eventKey, false);

                if (!registryHelper.Exists(eventKey))
                {
                    registryHelper.SetKeyValue("", "");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the sound file path under the empty value name of the event's .current subkey
        /// every time. This differs from CheckSoundEventKey, which writes only to keys that are
        /// missing.
        /// </summary>
        public static void SetSoundEvent(string appName, string soundEvent, string fullPathSoundFile)
        {
            try
            {
                string appKey = String.Format(m_appSoundEventRegKey, appName);
                
                string eventKey = String.Format(@"{0}\{1}\.current", appKey, soundEvent);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, eventKey);

                registryHelper.SetKeyValue("", fullPathSoundFile);
            }
            catch (Exception)
            {
            }
        }

        public static string GetSoundEvent(string appName, string soundEvent)
        {
            try
            {
                string appKey = String.Format(m_appSoundEventRegKey, appName);
                
                string eventKey = String.Format(@"{0}\{1}\.current", appKey, soundEvent);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, eventKey);

                // Any exception from building the path or reading the value lands in the catch
                // below and yields an empty string.
                return registryHelper.GetKeyValue("");
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Sets the label key's description only when that key does not exist yet, so repeated
        /// calls never replace a label already stored there.
        /// </summary>
        public static void CheckEventLabelsKey(string labelName, string description)
        {
            try
            {
                string labelsKey = String.Format(m_appEventLabelsRegKey, labelName);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, labelsKey);

                if (!registryHelper.Exists(labelsKey))
                {
                    registryHelper.SetKeyValue("", description);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes value every time, replacing whatever CheckEventLabelsKey or an earlier call
        /// stored.
        /// </summary>
        public static void SetEventLabel(string labelName, string value)
        {
            try
            {
                string labelsKey = String.Format(m_appEventLabelsRegKey, labelName);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, labelsKey);

                registryHelper.SetKeyValue("", value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads back the empty-named value of the label key, returning an empty string on any
        /// exception.
        /// </summary>
        public static string GetEventLabel(string labelName)
        {
            try
            {
                string labelsKey = String.Format(m_appEventLabelsRegKey, labelName);

                RegistryHelper registryHelper =
                    new RegistryHelper(RegistryHive.CurrentUser, labelsKey);

                return registryHelper.GetKeyValue("");
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion
    }
}
