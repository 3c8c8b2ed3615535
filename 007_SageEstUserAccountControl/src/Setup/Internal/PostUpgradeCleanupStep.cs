using Sage.EstEventLogger;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Setup.Internal
{
    /// <summary>
    /// Clears the don't-ask prompts and file history of every legacy settings set after an upgrade.
    /// </summary>
    internal class PostUpgradeCleanupStep : BaseUpgradeStep
    {
        public PostUpgradeCleanupStep(Sage.IO.IStringWriter stringWriter) : base(stringWriter) { }
        public override string Name { get { return SetupStrings.PostSetupCleanupStep; } }
        public override string Description { get { return SetupStrings.PostSetupCleanupStepDescription; } }

        protected override bool DoExec()
        {
            resetSettingsHistory();

            // Always reports success; a throw in the reset is handled by Exec in the base class.
            return true;
        }

        private void resetSettingsHistory()
        {
            //Re-initialize the file history 
            //NOTE: We are reseting the history for 8.0 in general. Should be OK, because the accounting_system_login and other
            //program specific settings are under a specific subkey.
            LogMessage(SetupStrings.ResetSettingsHistory);

            string settingsName;

            foreach (ILegacySettings legacy in EstimatingSettings.Settings.GetSettings())
            {
                legacy.ClearAllDontAsk();
                legacy.ClearFileHistory();
                
                //Log message
                settingsName = Sage.Configuration.EstimatingDataRegistry.GetNameFromDataRegistryKey(((Sage.EstUserAccountControl.Settings.LegacySettings)legacy).SettingsId);
                LogMessage(string.Format(SetupStrings.ResetSettingsHistoryByKey, settingsName));
            }
        }
    }
}
