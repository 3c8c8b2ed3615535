/*
 * Settings for the TRASER legacy application, exposed as one lazily created shared instance
 * through the ITraserSettings wrapper interface. Construction passes the TRASER registry key and
 * an optional user profile to LegacySettings. Both setup hooks do no work and report success.
 */
#region

using Sage.Configuration;
using Sage.IO;

#endregion

namespace Sage.EstUserAccountControl.Settings
{

    public class TraserSettings : LegacySettings, EstUserAccountControl.Settings.ComCallableWrappers.ITraserSettings, ComCallableWrappers.ILegacySettings
    {
        #region private fields

        // Map to old TRASERSETUP12.INI configuration filename
        private const string m_oldConfigFilename = "TsiCnfg.ini";

        // Where the  data and config files live
        private const string m_traserDataPath = "Traser";

        private const string m_precisionDataPath = "Precision";

        #endregion

        // Singleton
        private static ComCallableWrappers.ITraserSettings m_settings = null;

        public static ComCallableWrappers.ITraserSettings Settings
        {
            get
            {
                // The instance is created on first read of Settings, with no user profile, and
                // every later read returns that same object.
                if (m_settings == null)
                {
                    m_settings = new TraserSettings();
                }
                return m_settings;
            }
        }

        #region constructors

        public TraserSettings()
            : this(null)
        {
        }

        /// <summary>
        /// A null profile is passed unchanged to the LegacySettings constructor together with the
        /// TRASER key.
        /// </summary>
        public TraserSettings(UserProfile? profile)
            : base(EstimatingDataRegistryKey.TRASER, profile)
        {
        }

        #endregion

        #region implementation of LegacySettings (hooks)

        /// <summary>
        /// Does no global setup and always reports success.
        /// </summary>
        protected override bool DoExecGlobalSetup(IStringWriter writer)
        {
            return true;
        }

        /// <summary>
        /// Returns true without using the profile, so per-profile setup can never report failure
        /// for this application.
        /// </summary>
        protected override bool DoExecUserProfileSetup(IStringWriter writer, UserProfile profile)
        {
            return true;
        }

        #endregion
    }
}
