using System.Security.Principal;
using Sage.EstUserAccountControl.Internal;
using Sage.Configuration;


namespace Sage.EstUserAccountControl.Settings
{
    // ***********************************************************************************
    /// <summary>
    /// Retrieves the settings for user app
    /// </summary>
    // ***********************************************************************************
    public class UserGeneralSettings : LegacySettings, ComCallableWrappers.IUserGeneralSettings
    {
		/// <summary>
		/// Lazily created with no lock, like the other shared instances; it reads settings for the
		/// null profile passed by the default constructor.
		/// </summary>
		private static ComCallableWrappers.IUserGeneralSettings m_settings;

		public static ComCallableWrappers.IUserGeneralSettings Settings
		{
			get
			{
				if (m_settings == null)
				{
					m_settings = new UserGeneralSettings();
				}
				return m_settings;
			}
		}

		#region Constructors
        public UserGeneralSettings()
            : this(null)
        {
        }

        /// <summary>
        /// A null profile is passed straight to LegacySettings under the Solvinor registry key.
        /// </summary>
        public UserGeneralSettings(UserProfile? profile)
            : base(EstimatingDataRegistryKey.Solvinor, profile)
        {
        }
        #endregion

        // ***********************************************************************************
        /// <summary>
        /// Whether we should ask the user if we they want to create a non compliant directory
        /// </summary>
        // ***********************************************************************************
        bool ComCallableWrappers.IUserGeneralSettings.ShowCreateNonCompliantDirectory
        {
            // The default of true makes the prompt appear until it has been turned off.
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ShowCreateNonCompliantDirectory", true); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "ShowCreateNonCompliantDirectory", value); }
        }


        // ***********************************************************************************
        /// <summary>
        /// Whether we have run our estimating install one time for this profile (used in Estimating at start up)
        /// </summary>
        // ***********************************************************************************
        bool ComCallableWrappers.IUserGeneralSettings.HasRunOneTime
        {
            // The default of false means a profile with no stored value counts as never having
            // run.
            get { return GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "HasRunOneTime", false); }
            set { SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "HasRunOneTime", value); }
        }


        

        // *********************************************************************
        /// <summary>
        /// Resets all the settings ("Don't Ask Me Again" flags)
        /// </summary>
        // *********************************************************************
        protected override void DoClearAllDontAsk()
        {
            ((ComCallableWrappers.IUserGeneralSettings)this).ShowCreateNonCompliantDirectory = true;
            
        }



        // *********************************************************************
        /// <summary>
        /// Resets the HasRunOneTime property from Estimating.dll
        /// </summary>
        // *********************************************************************
        protected override bool DoExecUserProfileSetup(Sage.IO.IStringWriter writer, UserProfile profile)
        {

            ((ComCallableWrappers.IUserGeneralSettings)this).HasRunOneTime = false;
            // Clearing HasRunOneTime makes the one-time estimating setup run again for this
            // profile; the writer and profile arguments go unused.
            return true;
        }
    }
}
