/*
 * Checks the settings utility's registry and file-system checks. Machine values are set through
 * MachineValues and restored when it is disposed. The job-cost import file name is written under
 * the current user and removed afterwards. The database check runs with and without an installed
 * module folder and its dictionary.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class SettingsUtilityTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance per test, so each test gets its own utility.
        /// </summary>
        private readonly ISettingsUtility m_utility = new SettingsUtility();

        [Fact]
        public void WorkstationMode_FollowsTheAccountingSystemMode()
        {
            using (new MachineValues().Set(@"SOFTWARE\Sage\Accounting", "SystemMode", "Workstation"))
                Assert.True(m_utility.IsInWorkstationMode());
            // A null value removes SystemMode for the duration of the block.
            using (new MachineValues().Set(@"SOFTWARE\Sage\Accounting", "SystemMode", null))
                Assert.False(m_utility.IsInWorkstationMode());
        }

        [Fact]
        public void RegistrationName_IsEmpty_AsTheLicensingToolkitRefuses()
        {
            Assert.Equal("", m_utility.GetRegistrationName());
        }

        [Fact]
        public void FeatureAccessControl_AndJobCostImportPath_AreStoredAndReadBack()
        {
            using (new MachineValues().Set(WindowsRegistrySettings.EosRegKey, "FeatureAccessControl", null))
            {
                Assert.False(m_utility.GetFeatureAccessControl());
                // The setter is reached through the class, not the interface.
                Assert.True(((SettingsUtility)m_utility).SetFeatureAccessControl(true));
                Assert.True(m_utility.GetFeatureAccessControl());
                ((SettingsUtility)m_utility).SetFeatureAccessControl(false);
                Assert.False(m_utility.GetFeatureAccessControl());
            }
            string subKey = WindowsRegistrySettings.JcImportEstimatesRegKey;
            try
            {
                // The doubled separator is collapsed in the stored value.
                Assert.True(m_utility.SetJobCostImportEstimateFilename("/tmp/jc//estimate.txt"));
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subKey))
                    Assert.Equal("/tmp/jc/estimate.txt", key.GetValue("Import"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(subKey, false);
            }
        }

        [Fact]
        public void CheckDatabaseSettings_NeedsEmbeddedSpaces_AndEveryInstalledDictionary()
        {
            const string pervasive = @"SOFTWARE\Pervasive Software\Microkernel Router\Settings";
            string modules = Path.Combine(Paths.Estimating.InstallationFolder, EstimatingDataRegistryKey.JOB_ORDER_PROD_SETTINGS.ToString());
            string dictionary = Paths.Estimating.DictionariesFolderItem("mim.dct");
            using (var values = new MachineValues().Set(pervasive, "Embedded Spaces", "no"))
            {
                try
                {
                    // "no" fails the check; the same MachineValues then writes "YES", and Dispose
                    // restores the value from before both writes.
                    Assert.False(m_utility.CheckDatabaseSettings(false));
                    values.Set(pervasive, "Embedded Spaces", "YES");
                    Assert.True(m_utility.CheckDatabaseSettings(false));

                    // MiWin installed: its dictionary must be there.
                    Directory.CreateDirectory(modules);
                    // With the module folder present and no mim.dct the check fails; an empty file
                    // is enough to pass.
                    Assert.False(m_utility.CheckDatabaseSettings(false));
                    Directory.CreateDirectory(Path.GetDirectoryName(dictionary));
                    File.WriteAllText(dictionary, "");
                    Assert.True(m_utility.CheckDatabaseSettings(false));
                }
                finally
                {
                    Directory.Delete(modules, true);
                    // Removes the whole dictionaries folder, not only the file.
                    Directory.Delete(Path.GetDirectoryName(dictionary), true);
                }
            }
        }

        [Fact]
        public void CheckPervasiveEngine_FailsWhenNoEngineIsInstalled()
        {
            Assert.False(m_utility.CheckPervasiveEngine(false));
        }
    }
}
