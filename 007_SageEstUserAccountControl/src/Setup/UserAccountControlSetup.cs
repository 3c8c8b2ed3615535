using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.Contracts;

// User defined libraries
using Sage.Configuration;
using Sage.EstEventLogger;
using Sage.EstPervasiveDriver;
using Sage.EstUserAccountControl.Setup.Internal;
using Sage.EstUserAccountControl.Techcom;
using Sage.PInvoke;
using Sage.StringUtility;
using Sage.IO;


namespace Sage.EstUserAccountControl.Setup
{
	/// <summary>
	/// UserAccountControlSetup is the class which initiates the file movement upgrade.
	/// We need to perform the following operations when we get invoked in UAC.ex_:
	///		<ol>
	///			<li>Search all profiles for the Estimating16RegistryKey existence, load the ntuser.dat file (if not loaded).</li>
	///			<li>Transfer all the UAC enabled setting found in the previous step to the new USP161RegistryKey.</li>
	///			<li>For each setting, find all the databases with a path enabled with UAC setting, migrate all of the database files to the new location.</li>
	///			<li>Create a backup zip file for each valid profile in the list, this is technically the same as doing a file copy to the Backup folder, but
	///				standardizing on zip files for all estimating files</li>
	///			<li>Unload all the profile ntuser.dat files that were loaded in the first step.</li>
	///		</ol>
	/// </summary>
    public class UserAccountControlSetup
    {
        #region Static variables

        /// <summary>
        /// These fields are static, so all instances share them. trySetup clears them at the start
        /// of each run.
        /// </summary>
        private static List<UserProfile> m_solvinorProfiles = new List<UserProfile>();
        /// <summary>
        /// Profiles listed here are unloaded by restoreLoadedProfiles when Setup finishes, whether
        /// it succeeded or not.
        /// </summary>
        private static List<UserProfile> m_loadedProfiles = new List<UserProfile>();
        private static DatabaseTrackers m_databaseTracker = new DatabaseTrackers();
        /// <summary>
        /// Keys are lower-cased paths with the trailing slash removed, so "C:\Data\" and "c:\data"
        /// count as the same entry.
        /// </summary>
        private static Dictionary<string, bool> m_sourceFilesCopied = new Dictionary<string, bool>();

        #endregion

        #region Variables

        private IStringWriter m_stringWriter = null;
        private bool m_overwrite = false;
        #endregion

        #region Properties from tstSetup

        internal static List<UserProfile> SolvinorProfiles
        {
            get { return m_solvinorProfiles; }
        }

        internal static ReadOnlyCollection<UserProfile> FillProfiles()
        {
            // This stays empty if reading profiles fails. The warning is logged and callers get an
            // empty list instead of an exception.
            List<UserProfile> profiles = new List<UserProfile>();

            //This MUST not throw any unhandled exceptions.

            try
            {
                //Dont fill default user as we need to delete all profiles, otherwise new users do not 
                //get default estimating settings. Having no settings locally allows us to copy default user settings
                //to new users because we would use the  virtual store settings instead.
                profiles.AddRange(Sage.Configuration.UserProfileReader.GetUserProfiles(false));
            }
            catch (Exception ex)
            {
                //Report that failed to load profiles but continue anyway with what we have.
                string eventMsg = string.Format("Failed to obtain 1 or more Windows profiles [Msg='{0}']", ex.Message);
                // Only a warning is logged, so the upgrade continues with whatever profiles were
                // read before the failure.
                EstimatingEventLogger.WriteWarningMessage(EstimatingEventSource.UserAccountControlSetup, eventMsg);
            }

            return profiles.AsReadOnly();
        }

        internal static List<UserProfile> LoadedProfiles
        {
            get { return m_loadedProfiles; }
        }

        internal static DatabaseTrackers MovedDatabaseTrackers
        {
            get { return m_databaseTracker; }
        }

        /// <summary>
        /// Determines if the source files passed in the path have already been copied or are already up to date and don't need to be copied.
        /// </summary>
        /// <param name="fullPathFile">Fully qualified path of the file to be copied</param>
        /// <returns>True if the file has already been copied or doesnt need to be updated else false when we should do our copy</returns>
        /// <remarks>This function caches results for faster multi profile scanning</remarks>
        internal static bool HasSourceFilesCopied(string fullPathFile)
        {
            //Check for empty values first off.
            if (string.IsNullOrEmpty(fullPathFile))
            {
                // An empty path is never recorded, so it always reports "not copied".
                return false;
            }

            //Strip file name to a path, as its really just a path we care about copying the data files.
            fullPathFile = PathUtils.StripTrailingSlash(fullPathFile);

            // The lookup is case-insensitive because keys are lower-cased on both add and lookup.
            return m_sourceFilesCopied.ContainsKey(fullPathFile.ToLower());
        }

        /// <summary>
        /// Adds the file to the current collection of paths that have been copied.
        /// </summary>
        /// <param name="fullPathFile">Fully qualified path of the file that has been copied</param>
        internal static void AddSourceFilesCopied(string fullPathFile)
        {
            //Check for empty values first off.
            if (string.IsNullOrEmpty(fullPathFile))
            {
                return;
            }

            //Strip file name to a path, as its really just a path we care about copying the data files.
            fullPathFile = PathUtils.StripTrailingSlash(fullPathFile);

			// Dictionary.Add throws if the path is already present. Callers should check
			// HasSourceFilesCopied first.
			m_sourceFilesCopied.Add(fullPathFile.ToLower(), true);
        }
        #endregion

        #region Event Handlers

        /// <summary>
		/// OnDatabaseMoved occurs after each database file has been moved. Arguments
        /// for the event include destFile and srcFile which reflect where the file
        /// was moved to and where it was moved from.
        /// </summary>
        public event DatabaseMovedEventHandler DatabaseMoved;

        /// <summary>
        /// DatabasesScanned occurs after each database has been identified. Arguments for the
        /// event include totalDatabasesFound and estimatedSize. totalDatabasesFound shows the number
        /// of databases found and estimatedSize shows the estimated size (in bytes) of migrating
        /// all the databases.
        /// </summary>
        public event DatabaseScannedEventHandler DatabasesScanned;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor for UserAccountControlSetup class construction.
        /// </summary>
        /// <param name="stringWriter">Reference to a string writer class.</param>
        /// <param name="overwrite">Flag to indicate if the upgrade removes databases to the new region or not.</param>
        public UserAccountControlSetup(IStringWriter stringWriter, bool overwrite)
        {
            // This writer is passed to every upgrade step, and it receives the start and end log
            // lines.
            m_stringWriter = stringWriter;
            m_overwrite = overwrite;
        }

        #endregion

        #region Event Firing

        internal void FireDatabaseMoved(string databaseName, string oldPath, string newPath)
        {
            // With no subscribers, nothing is raised and the move goes ahead without notice.
            if (DatabaseMoved != null)
            {
                DatabaseMoved(this, new DatabaseMovedEventArgs(databaseName, oldPath, newPath));
            }
        }

        internal bool FireDatabaseScanned(int totalDatabasesFound, long estimatedSize, string sourcePath, string destinationPath)
        {
            if (DatabasesScanned != null)
            {
                //Declare a new event args with our data, then set the return value based upon what the UI has set it to be
                DatabaseScannedEventArgs args = new DatabaseScannedEventArgs(totalDatabasesFound, estimatedSize, sourcePath, destinationPath);

                //Notify any subscribers of the fact we have found x databases and the estimated size of them.
                DatabasesScanned(this, args);

                // Subscribers can set CopyDatafiles to false to skip copying the databases that
                // were found.
                return args.CopyDatafiles;
            }

            //Default to copy the files
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Internal worker method to perform the file movement upgrade.
        /// </summary>
        /// <returns>new List of steps in order that they will be executed.</returns>
        private List<BaseUpgradeStep> getUpgradeSteps()
        {
            List<BaseUpgradeStep> upgradeSteps = new List<BaseUpgradeStep>();

            // Order matters. Profiles must be found and loaded before registry transfer, and
            // cleanup must run last.
            upgradeSteps.Add(new FindSolvinorProfilesStep(m_stringWriter));
            upgradeSteps.Add(new RegistryTransferStep(m_stringWriter));
            upgradeSteps.Add(new SettingsTransformStep(m_stringWriter));
            upgradeSteps.Add(new DeleteFilesStep(m_stringWriter));
            // Only this step gets the overwrite flag and this instance, so it can raise the scan
            // and move events.
            upgradeSteps.Add(new MoveDatabasesStep(m_stringWriter, m_overwrite, this));
            upgradeSteps.Add(new PostUpgradeCleanupStep(m_stringWriter));

            return upgradeSteps;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// This internal method does the setup operation.
        /// </summary>
        /// <returns>Success or failure of setup</returns>
        public bool Setup()
        {
            bool bResult = true;

            try
            {
                //3794295
                //If the local users implicitly log ON we would not have a valid session to access Pervasive with the local
                //Users, stop the Pervasive Password dialog from appearing 
                PervasiveDataFileSettings.SetGlobalPasswordMode(PervasiveDataFileSettings.PasswordMode.Internal);

                // Any exception becomes a false result. The finally block below still runs.
                bResult = trySetup();
            }
            catch
            {
                bResult = false;
            }
            finally
            {
                //Re-initialize the global setting for the remaining code before we leave, as we should restore the password mode
                PervasiveDataFileSettings.SetGlobalPasswordMode(PervasiveDataFileSettings.PasswordMode.Application);

                //Restore the remaining loaded profiles
                restoreLoadedProfiles();

                //Tidy up and close the logging file
                EstimatingLogfileHelper.WriteToLogFile(m_stringWriter);

                if (bResult)
                {
                    EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, SetupStrings.UserAccountControlSetupEndSuccessfulMsg);
                }
                else
                {
                    EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, SetupStrings.UserAccountControlSetupEndFailedMsg);
                }
            }

            return bResult;
        }
        private bool trySetup()
        {
            // The start message includes the Windows user name that runs the upgrade.
            EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, string.Format(SetupStrings.UserAccountControlSetupStartMsg, System.Environment.UserName));

            //Assume success to start with
            bool bResult = true;

            //Reset all the tracker objects because we are setting up all over again
            m_databaseTracker.Clear();
            m_solvinorProfiles.Clear();
            m_loadedProfiles.Clear();
            m_sourceFilesCopied.Clear();

            //Get a list of the upgrade steps in order that they will be executed.
            List<BaseUpgradeStep> upgradeActions = getUpgradeSteps();

            //Loop through each step and exec it
            string messageTitle, endState, messageText;
            // Every step runs even after an earlier one fails. A single failure makes the overall
            // result false.
            foreach (BaseUpgradeStep upgradeAction in upgradeActions)
            {
                messageTitle = string.Format(SetupStrings.PerformingStepStarted, upgradeAction.Name, upgradeAction.Description);
                EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, messageTitle);

                //Fill the endstate to pass
                endState = StandardStrings.Pass;

                //Perform the Step, and mark as a failure upon issue, BUT carry on as this is not a critical error
                if (upgradeAction.Exec() == false)
                {
                    endState = StandardStrings.Fail;
                    bResult = false;
                }

                //Notify how did
                messageText = string.Format(SetupStrings.PerformingStepCompleted, upgradeAction.Name, endState);
                EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, messageText);
            }
            return bResult;
        }


        private void restoreLoadedProfiles()
        {
            //Unload the loaded profiles which we have stored
            //Note we are loading and unloading the same profiles.
            foreach (UserProfile userProfile in LoadedProfiles)
            {
                // Each profile is unloaded once and its name is logged. The list itself is not
                // cleared here.
                userProfile.Unload();
                EstimatingLogfileHelper.WriteToLogFile(m_stringWriter, SetupStrings.Setup, string.Format(SetupStrings.UnloadProfileMsg, userProfile.Name));
            }
        }
        #endregion
    }
}
