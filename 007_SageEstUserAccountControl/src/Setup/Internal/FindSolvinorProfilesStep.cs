using Microsoft.Win32;
using System;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.EstUserAccountControl.Internal;
using Sage.EstUserAccountControl.Settings;

namespace Sage.EstUserAccountControl.Setup.Internal
{
	/// <summary>
	/// Addresses the scenario where the Installer needs to find all UserAccountControl Profiles on the system
	/// This will loop through every profile on the system, checking if it is loaded, and loading it if it isn't
	/// 
	/// uses a custom RegistryHelper to get at the registry in an abstracted manner. 
	/// </summary>
	internal class FindSolvinorProfilesStep : BaseUpgradeStep
	{
		#region Construction

		/// <summary>
		/// Setup constructor
		/// </summary>
		/// <param name="stringWriter"></param>
		public FindSolvinorProfilesStep (Sage.IO.IStringWriter stringWriter) : base(stringWriter)
		{
		}

		#endregion

		#region Overrides

		// *********************************************************************
		protected override bool FailOnException
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Summary
		/// </summary>
		public override string Name
		{
			get
			{
				return SetupStrings.FindEstimatingProfilesStep;
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		public override string Description
		{
			get
			{
				return SetupStrings.FindEstimatingProfilesStepDescription;
			}
		}

		/// <summary>
		/// The shared profile list is cleared first so a rerun of this step does not add profiles
		/// twice. A failure on one profile is logged and the loop carries on, and the step always
		/// reports success.
		/// </summary>
		protected override bool DoExec()
		{
			LogMessage(SetupStrings.FindAllProfiles);
			UserAccountControlSetup.SolvinorProfiles.Clear();

			var helper = new RegistryHelper(RegistryHive.Users);

			// A helper rooted at HKEY_USERS serves every profile; each profile is reached through
			// its SID subkey.
			foreach (var profile in UserAccountControlSetup.FillProfiles())
			{
				try
				{
					handleSingleProfile(helper, profile);
				}
				catch(Exception ex)
				{
					LogMessage(string.Format(SetupStrings.CheckUserProfileLoadedFailedMsg, profile.Name, ex.Message));
				}
			}

			return true;
		}

		// *********************************************************************
		private void handleSingleProfile(RegistryHelper regHelper, UserProfile profile)
		{
			LogMessage(string.Format(SetupStrings.CheckUserProfileLoadedMsg, profile.Name));

			if (!profile.IsLoaded())
			{
				LogMessage(string.Format(SetupStrings.CheckUserProfileNotLoadedMsg, profile.Name));
				// When the load fails the profile is skipped, because without a loaded hive its
				// SID subkey cannot be checked.
				if (!profile.Load())
				{
					LogMessage(string.Format(SetupStrings.CheckUserProfileLoadedFailedMsg, profile.Name, "(none)"));
					return;
				}
				else
				{
					LogMessage(string.Format(SetupStrings.CheckUserProfileLoadedSuccessfulMsg, profile.Name));
					UserAccountControlSetup.LoadedProfiles.Add(profile);
				}
			}

            // The path is relative to HKEY_USERS, for example "<sid>\Software\Solvinor".
            if (regHelper.Exists(profile.Sid + @"\Software\Solvinor"))
            {
                LogMessage(string.Format(SetupStrings.ProfileEstimatingSettingsExist, profile.Name));
                UserAccountControlSetup.SolvinorProfiles.Add(profile);
            }
            else
            {
                LogMessage(string.Format(SetupStrings.ProfileSolvinorSettingsNotExist, profile.Name));
            }
		}

		#endregion
	}
}
