/*
 * Reads and writes application settings in the Windows registry: activation codes per serial
 * number, the feature access control flag, job cost import file names and local COM server paths.
 * It also checks that the database engine and its dictionary paths are usable, optionally showing
 * a task dialog for each failure. Callers reach one shared instance through the static Settings
 * property. Most registry members build a new RegistryHelper on each call and turn any exception
 * into a neutral result, an empty string or false. SetupSplashAboutData gathers version,
 * registration and folder values from the other members into an application-data object.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Globalization;

using Sage.UI.CommonDialogs;
using Sage.IO;
using Sage.Configuration;
using Sage.EstTdk;
using Sage.EstUserAccountControl.SSV;
using Sage.EstPervasiveDriver;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Settings
{
    /// <summary>
    /// Settings of registry
    /// </summary>
    public class SettingsUtility : ISettingsUtility
    {
        private const string m_licenseRtfFile = "License.rtf";

        #region INSTANCE VARIABLES

        /// <summary>
        /// Backing field for Settings; null until the property is first read.
        /// </summary>
        private static ISettingsUtility m_settings;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Creates the shared instance on the first read; every later read returns that same
        /// object.
        /// </summary>
        public static ISettingsUtility Settings
        {
            get
            {
                if (m_settings == null)
                {
                    m_settings = new SettingsUtility();
                }

                return m_settings;
            }
        }
        #endregion

        #region INSTANCE VARIABLES
        private LegacySettings m_generalSettings = new LegacySettings(EstimatingDataRegistryKey.General);

        public SettingsUtility() { }

        #endregion

        string ISettingsUtility.GetRegistrationName()
        {
            try
            {
                // A null or empty name and any thrown exception all yield string.Empty, so callers
                // never receive null.
                string registered = new TdkWrapper().GetRegistrationName();
                string.IsNullOrEmpty(registered);          // just to see registered in watch window

                return string.IsNullOrEmpty(registered) ? string.Empty : registered;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the activation code for the specified serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number to return the activation code for.</param>
        /// <returns>The activation code for the specified serial number; otherwise an empty string.</returns>
        string ISettingsUtility.GetActivationCode(string serialNumber)
        {
            try
            {
                // Each serial number is its own value name under the key in the local machine
                // hive. A missing key, a lack of access or any other exception returns an empty
                // string instead of throwing.
                RegistryHelper reg = new RegistryHelper(RegistryHive.LocalMachine, WindowsRegistrySettings.PrecisionRegKey);
                return reg.GetKeyValue(serialNumber);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Sets the activation code for the specified serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number that corresponds to the specified activation code.</param>
        /// <param name="code">The activation code for the specified serial number.</param>
        /// <returns>True if the activation code was successfully set for the specified serial number; otherwise false.</returns>
        bool ISettingsUtility.SetActivationCode(string serialNumber, string code)
        {
            try
            {
                // Writes under the local machine hive; any exception, such as missing write
                // rights, is reported as false.
                RegistryHelper reg = new RegistryHelper(RegistryHive.LocalMachine, WindowsRegistrySettings.PrecisionRegKey);
                reg.SetKeyValue(serialNumber, code);
                return true;
            }
            catch
            {
                return false;
            }
        }

        bool ISettingsUtility.IsInWorkstationMode()
        {
            // True only when the accounting system mode is Workstation; every other mode gives
            // false.
            return Paths.Accounting.SystemMode == SystemModeEnum.Workstation;
        }

        bool ISettingsUtility.IsAccessible(EstimatingDataRegistryKey key)
        {
            // Returns true for every key; the key argument is not read.
            return true;
        }

        #region PRIVATE METHODS
        private string getCDVersion()
        {
            string cdVersion = "";
            try
            {
                // Reads "Version" from the installation key in the classes root hive. The finally
                // block supplies a fallback whenever that read threw or came back null or empty,
                // so the result is never empty.
                RegistryHelper reg = new RegistryHelper(RegistryHive.ClassesRoot, WindowsRegistrySettings.InstallationRegKey);
                cdVersion = reg.GetKeyValue("Version");
            }
            catch
            {
            }
            finally
            {
                if (string.IsNullOrEmpty(cdVersion))
                {
                    Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    cdVersion = string.Format("{0}.{1}", v.Major, v.Minor);
                }
            }

            return cdVersion;
        }

        private string getProductVersion()
        {
            // Returns the same string as getCDVersion, so SuiteVersion, CDVersion and
            // ProductVersion below all receive one value.
            return getCDVersion();
        }

        private string getCopyrightYear()
        {
            // Current year from the local clock.
            return DateTime.Now.Year.ToString();
        }
        #endregion

        void ISettingsUtility.SetupSplashAboutData(string applicationName, string productId, string activationCode, ITSApplicationData appData)
        {
            // A null appData is ignored and nothing is set.
            if(appData != null)
            {
                appData.ProductName = applicationName;
                appData.ProductId = productId;
                appData.SuiteVersion = getProductVersion();
                appData.CDVersion = getCDVersion();
                appData.ProductVersion = getProductVersion();
                appData.CopyrightYears = getCopyrightYear();
                appData.AdditionalCopyrights = 0;
                // The cast is needed because GetRegistrationName is an explicit interface member
                // and cannot be called on this directly.
                appData.RegistrationName = (this as ISettingsUtility).GetRegistrationName();
                appData.ActivationCode = activationCode;
                appData.SystemFolder = Paths.Estimating.InstallationFolder;

                // Only objects that also implement ITSApplicationData2 get ApplicationDataFolder;
                // others receive the remaining values only.
                if(appData is ITSApplicationData2)
                {
                    (appData as ITSApplicationData2).ApplicationDataFolder = Paths.Accounting.ApplicationDataFolder;
                }

                // The license is the License.rtf file inside the accounting miscellaneous folder.
                appData.LicenseRTFPath = Paths.Accounting.MiscellaneousFolderItem(m_licenseRtfFile);

                appData.DataFolderType = Strings.EstimatingDataFolderType;
            }
        }

        bool ISettingsUtility.GetLocalServerPath(string fullPathClsid, out string fullPathToServer)
        {
            // Assigned first so the out value is "" on every false return.
            fullPathToServer = "";

            try
            {
                RegistryHelper reg = new RegistryHelper(RegistryHive.ClassesRoot, fullPathClsid);
                // The empty name selects the key's default value, which holds the registered
                // server path.
                string path = reg.GetKeyValue("");
                if (!string.IsNullOrEmpty(path))
                {
                    // Remove remaining '"' characters from the registered server path.
                    path = path.Replace("\"", "");
                    // A value such as "C:\App\srv.exe" with its quotes becomes C:\App\srv.exe
                    // before normalizing.
                    fullPathToServer = PathUtils.Normalize(path);
                    return true;
                }
            }
            catch
            {

            }

            // Reached when the default value is null or empty, or when any exception was thrown.
            return false;
        }

        bool ISettingsUtility.SetJobCostImportEstimateFilename(string jcFilename)
        {
            try
            {
                RegistryHelper reg = new RegistryHelper(RegistryHive.CurrentUser, WindowsRegistrySettings.JcImportEstimatesRegKey);
                reg.SetKeyValue("Import", PathUtils.Normalize(jcFilename));

                // Success is judged by reading "Import" back after writing it; an empty read-back
                // gives false even though the write did not throw.
                return !string.IsNullOrEmpty(reg.GetKeyValue("Import"));
            }
            catch
            {
                return false;
            }
        }

        bool ISettingsUtility.SetJobCostImportCommitmentsFilename(string filename)
        {
            try
            {
                // Uses the same write-then-read-back check as SetJobCostImportEstimateFilename,
                // but under the commitments key.
                RegistryHelper reg = new RegistryHelper(RegistryHive.CurrentUser, WindowsRegistrySettings.JcImportCommitmentsRegKey);
                reg.SetKeyValue("Import", PathUtils.Normalize(filename));

                return !string.IsNullOrEmpty(reg.GetKeyValue("Import"));
            }
            catch
            {
                return false;
            }
        }


        bool ISettingsUtility.CheckDatabaseSettings(bool notify)
        {
            try
            {
                // The embedded spaces setting is checked first, and the dictionary paths only if
                // it passes. The first failing check decides which dialog appears.
                if (SSVPervasiveSharedFuncts.CheckEmbeddedSpacesSetting() == false)
                {
                    if (notify)
                    {
                        PervasiveTaskDialog.ShowPervasiveDatabaseSettingsTaskDialog();
                    }

                    return false;
                }

                bool result = false;
                // Pass or fail comes back through result; the returned paths are the ones handed
                // to the dialog.
                ReadOnlyCollection<string> badPaths = SSVDictionarySharedFuncts.CheckAllDictionaryPaths(out result);
                if (result == false)
                {
                    if (notify)
                    {
                        PervasiveTaskDialog.ShowDictionaryTaskDialog(badPaths);
                    }

                    return false;
                }

                return true;
            }
            catch
            {
                // An exception from either check counts as failure, and no dialog is shown.
                return false;
            }
        }

        bool ISettingsUtility.CheckPervasiveEngine(bool notify)
        {
            // A missing engine fails at once. A stopped engine fails silently without notify; with
            // notify, the user is asked whether to start it.
            var engine = new PervasiveEngine();

            // We're not checking settings, check the engine
            if (engine.EngineType == PervasiveEngineType.NotFound)
            {
                if (notify)
                {
                    PervasiveTaskDialog.ShowEngineNotFoundTaskDialog();
                }
                return false;
            }
            else if (engine.Status == false)
            {
                if (!notify)
                    return false;

                // Only a Yes answer leads to a start attempt; any other answer returns false.
                if (PervasiveTaskDialog.ShowEngineNotRunningTaskDialog() == Sage.UserInteraction.TaskDialog.TaskDialogResult.Yes)
                {
                    // Status is read again after Start, so a start call that reports success but
                    // leaves the engine stopped still fails.
                    if (engine.Start() == false || engine.Status == false)
                    {
                        if (notify)
                        {
                            PervasiveTaskDialog.ShowFailedToStartEngineTaskDialog();
                        }
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Reached when the engine is found and running, or was started after the user agreed.
            return true;
        }

        /// <summary>
        /// Returns the feature access control setting from registry.
        /// </summary>
        /// <returns>True if feature access control is enabled; otherwise false.</returns>
        bool ISettingsUtility.GetFeatureAccessControl()
        {
            try
            {
                // The flag is read from the local machine hive under the EOS key.
                RegistryHelper reg = new RegistryHelper(RegistryHive.LocalMachine, WindowsRegistrySettings.EosRegKey);
                string fac = reg.GetKeyValue("FeatureAccessControl");
                // Case-insensitive comparison with "1"; any other value, a missing value or an
                // exception gives false.
                return (string.Compare(fac, "1", true, CultureInfo.CurrentCulture) == 0);

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the feature access control setting to registry.
        /// </summary>
        /// <param name="isEnabled">True if enabled; otherwise false.</param>
        /// <returns>True if feature access control was succesfully set; otherwise false.</returns>
        public bool SetFeatureAccessControl(bool isEnabled)
        {
            // Unlike the interface members above, this is a public class member. It writes numeric
            // 1 or 0 under the same key and value name that GetFeatureAccessControl compares with
            // "1".
            try
            {
                RegistryHelper reg = new RegistryHelper(RegistryHive.LocalMachine, WindowsRegistrySettings.EosRegKey);

                if (isEnabled)
                {
                    reg.SetKeyValue("FeatureAccessControl", 1);
                }
                else
                {
                    reg.SetKeyValue("FeatureAccessControl", 0);
                }

                return true;
            }
            catch
            {
                // Any exception, such as having no write access to the local machine hive, returns
                // false instead of propagating.
                return false;
            }
            
        }
    }
}
