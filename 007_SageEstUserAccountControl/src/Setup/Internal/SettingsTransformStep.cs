/*
 * Upgrade step that runs the global and per-profile setup hooks of each legacy settings object
 * returned by EstimatingSettings. Settings that are not installed are only logged. For installed
 * ones, global setup runs once and profile setup runs once per Solvinor profile. A false result
 * marks the step as failed but lets the loops continue; an exception stops all remaining work.
 */
#region

using System;
using Sage.IO;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;

#endregion

namespace Sage.EstUserAccountControl.Setup.Internal
{
    internal class SettingsTransformStep : BaseUpgradeStep
    {
        public SettingsTransformStep(IStringWriter stringWriter) : base(stringWriter)
        {
        }

        #region implementation of UpgradeStep

        public override string Name
        {
            get { return SetupStrings.SettingsTransformStep; }
        }

        public override string Description
        {
            get { return SetupStrings.SettingsTransformStepDescription; }
        }


        protected override bool DoExec()
        {
            LogMessage(SetupStrings.TransformRegistryValuesMsg);
            var es = new EstimatingSettings();
            // Starts as success and only turns false, so one failing hook fails the whole step
            // while later hooks still run.
            bool exitResult = true;
            try
            {
                string legacyAppName;
                var settings = es.GetSettings();
                foreach (LegacySettings setting in settings)
                {
                    legacyAppName = EstimatingDataRegistry.GetNameFromDataRegistryKey(setting.SettingsId);
                    if (!setting.IsInstalled())
                    {
                        LogMessage(string.Format(SetupStrings.TransformRegistryValuesNotInstalledMsg, legacyAppName));
                    }
                    else
                    {
                        // A failed global setup does not skip the profile loop below; profile
                        // setup still runs.
                        if (!setting.ExecGlobalSetup(StringWriter))
                        {
                            exitResult = false;
                        }
                        // With no Solvinor profiles, profile setup never runs and the installed
                        // message below is never logged.
                        foreach (UserProfile profile in UserAccountControlSetup.SolvinorProfiles)
                        {
                            // Logged inside the loop, so the message repeats once per profile;
                            // with three profiles it appears three times.
                            LogMessage(string.Format(SetupStrings.TransformRegistryValuesInstalledMsg, legacyAppName));
                            if (!setting.ExecUserProfileSetup(StringWriter, profile))
                            {
                                exitResult = false;
                            }
                        }
                    }
                }
            }

            catch (Exception)
            {
                // Any exception abandons the remaining settings and profiles, and the exception
                // itself is not logged.
                exitResult = false;
            }
            return exitResult;
        }

        #endregion
    }
}
