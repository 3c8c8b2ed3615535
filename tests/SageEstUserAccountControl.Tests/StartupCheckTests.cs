/*
 * Runs the legacy settings' startup checks against registry values created for each test. With all
 * three required values present the check passes and marks setup done; with the interval value
 * empty it shows exactly one dialog, returns false and leaves setup unmarked. The values are
 * scoped to each using block, so the setup flag is read after they are gone.
 */
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class StartupCheckTests
    {
        /// <summary>
        /// Builds the three values the check needs. Only the last one varies, so passing an empty
        /// string blanks exactly one required value.
        /// </summary>
        private static MachineValues RequiredKeys(string unmaskingInterval) => new MachineValues()
            .Set(WindowsRegistrySettings.GeneralRegKey, "Test", "1")
            .Set(WindowsRegistrySettings.PrecisionRegKey, "Test", "1")
            .Set(WindowsRegistrySettings.FloatintgPointRegKey, "Unmasking Interval", unmaskingInterval);

        [Fact]
        public void PerformStartupChecks_WithTheRequiredKeys_PassesAndMarksSetupDone()
        {
            var settings = new LegacySettings(EstimatingDataRegistryKey.Live);
            using (RequiredKeys("10"))
                Assert.True(settings.PerformStartupChecks(true));
            Assert.True(settings.HasBeenSetup);
        }

        [Fact]
        public void PerformStartupChecks_WithAnEmptyRequiredValue_TellsTheUserAndFails()
        {
            var settings = new LegacySettings(EstimatingDataRegistryKey.Utilities);
            bool passed = true;
            using (RequiredKeys(""))
            {
                // The assignment inside the lambda captures the check's result, so passed reflects
                // it even though the call runs inside the dialog-answering helper.
                var shown = Dialogs.Answer(() => passed = settings.PerformStartupChecks(true));
                Assert.Single(shown);
            }
            Assert.False(passed);
            Assert.False(settings.HasBeenSetup);
        }
    }
}
