using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Data;
using Sage.IO;
using System.Data.SqlClient;
using Sage.Configuration;
using Sage.EstPervasiveDriver;
using Sage.EstPervasiveDriver.Record;
using Sage.EstPervasiveDriverUtils;
using Sage.EstPervasiveDriverUtils.DataFileTool;
using Sage.EstPervasiveDriverUtils.DataFileTool.Filters;
using Sage.EstPervasiveDriver.PInvoke;
using Sage.EstPervasiveDriverUtils.UI;

namespace Sage.EstUserAccountControl.Setup.Internal
{
	/// <summary>
	/// Responsible for copying existing databases to common directory.
	/// </summary>
	internal class MoveDatabasesStep : BaseUpgradeStep
	{
		private UserAccountControlSetup m_upgrade = null;
		private string m_searchDirectory = null;
		private DatabasePathTracker m_currentCopyTracker = null;
		private bool m_overwrite = true;
		private string m_installableDbDestinationPath = "";
		private string m_normalDestinationPath = "";
		private GetRuntimeDestinationPath m_runtimeDestPathFunct = null;
		private string m_programFiles = null;
		private string m_estInstallFolder = null;
		private string m_solvinorInstallFolder = null;

		public MoveDatabasesStep(Sage.IO.IStringWriter stringWriter, bool overwrite, UserAccountControlSetup upgrade)
			: base(stringWriter)
		{
			m_overwrite = overwrite;
			m_upgrade = upgrade;

			// Sample and optional databases go into their own subfolder of the data folder;
			// everything else goes to the data folder root (see GetRuntimeDestinationPathFunct).
			m_installableDbDestinationPath =
				Sage.Configuration.Paths.Estimating.DefaultDataFolderItem("Previously Installed Databases");
			m_normalDestinationPath = Sage.Configuration.Paths.Estimating.DefaultDataFolder;
			m_runtimeDestPathFunct = new GetRuntimeDestinationPath(GetRuntimeDestinationPathFunct);
			// Trailing slashes are stripped so these folders compare equal to database folder
			// paths in getFileListOption whether or not either one ends in a separator.
			m_programFiles = PathUtils.StripTrailingSlash(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
			m_solvinorInstallFolder = PathUtils.StripTrailingSlash(System.IO.Path.Combine(m_programFiles, "Solvinor Office"));
			m_estInstallFolder = PathUtils.StripTrailingSlash(Sage.Configuration.Paths.Estimating.InstallationFolder);
		}

		#region Properties

		/// <summary>
		/// Returns name of the step.
		/// </summary>
		public override string Name
		{
			get
			{
				return SetupStrings.MoveDatabasesStep;
			}
		}

		/// <summary>
		/// Returns description of the step.
		/// </summary>
		public override string Description
		{
			get
			{
				return SetupStrings.MoveDatabasesStepDescription;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Executes step.
		/// </summary>
		/// <returns></returns>
		protected override bool DoExec()
		{
			PervasiveSearchResults results = new PervasiveSearchResults();
			BaseFileFilter filter = new PervasiveFileFilter();
			FileScanner pervasiveFileScanner = new FileScanner(filter, results);

			m_searchDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

			LogMessage(string.Format(SetupStrings.SearchingInstallationFolder, m_searchDirectory));

			int foundCount = 0;
			try
			{
				// A failed search is logged and not rethrown, so the step goes on with whatever
				// the scanner collected before the failure.
				foundCount = pervasiveFileScanner.Search(m_searchDirectory, true, true);
			}
			catch (Exception ex)
			{
                LogMessage(
                    SetupStrings.SearchDatabase,
                    string.Format("Exception occurred while performing Program Files search. [Msg='{0}']", ex.Message));
				foundCount = results.FoundDatabases.Count;
			}

			long totalBytes = 0;
			// One table is shared across all databases, so each GetTotalBytes call can consult and
			// record what the earlier calls have already seen.
			Dictionary<string, short> fileExistsMappedTable = new Dictionary<string, short>();
			foreach (PervasiveDatabaseInfo db in results.FoundDatabases)
				totalBytes += db.GetTotalBytes(getFileListOption(db.FullPathDatabaseFolder), fileExistsMappedTable);
			
			LogMessage(SetupStrings.SearchDatabase, string.Format(SetupStrings.EstimatedSize, totalBytes));
			// After a search that threw, foundCount holds the number of databases the scanner
			// collected before the failure.
			if (foundCount == 0)
			{
				LogMessage(SetupStrings.SearchDatabase, 
					string.Format(SetupStrings.MoveDatabasesNoneFound, m_searchDirectory));
				return true;
			}

			// The user can decline the copy; that is still reported as success so setup continues
			// without moving anything.
			if (!m_upgrade.FireDatabaseScanned(results.FoundDatabases.Count, totalBytes, m_searchDirectory, m_normalDestinationPath))
			{
				LogMessage(SetupStrings.SearchDatabase, SetupStrings.MoveDatabasesUserNoCopy);
				return true;
			}

			string estDestinationDir = Sage.Configuration.Paths.Estimating.DefaultDataFolder;
				
			try
			{
				DatabaseActivityDlg.ShowDatabaseActivityDlg(DatabaseActivity.Move);

				LogMessage(string.Format(SetupStrings.StartDatabaseCopyMsg, estDestinationDir));

				//--------------------------------------------------------------
				// Copy databases to new location
				//--------------------------------------------------------------

				bool peUpgradableResult = copyInstallableDatabases(results);
				bool addrBookResult = copyAddressBookDatabases(results);
				bool peResult = copyPeWinDatabases(results);
				bool peEstResult = copyPeWinEstimates(results);
				bool peDbOptionsResult = copyPeWinDatabaseOptions(results);
				bool boResult = copyBoWinDatabases(results);
				bool boWorkfilesResult = copyBoWinWorkfiles(results);
				bool boDbOptionsResult = copyBoWinDatabaseOptions(results);
				bool acctResult = copyAccountingDatabases(results);

				//--------------------------------------------------------------
				// Fixup paths in databases
				//--------------------------------------------------------------

				FileScanner dataFileFinder = new FileScanner();
				dataFileFinder.Search(estDestinationDir);
				// Fixups rely on the trackers filled during the copy phase above; running them
				// before the copies would find no moved paths to substitute.
				fixupPeWinDatabases(dataFileFinder.Results);
				fixupPeWinEstimates(dataFileFinder.Results);
				fixupBoWinDatabases(dataFileFinder.Results);
				fixupBoWinWorkfiles(dataFileFinder.Results);
				
				// Fixup failures are only logged and never affect the result; only copy failures
				// make the step return false.
				return (peUpgradableResult && addrBookResult && 
					peResult && peEstResult && peDbOptionsResult && boResult && 
					boWorkfilesResult && boDbOptionsResult && acctResult);

			}
			catch (Exception ex)
			{
				LogMessage(string.Format("Exception occurred while performing Copy. [Msg='{0}']", ex.Message));
				return false;
			}
			finally
			{
				DatabaseActivityDlg.HideDatabaseActivityDlg();
			}
		}

		/// <summary>
		/// Chooses which files to take from a database folder. When the folder is Program Files
		/// itself, the product install folder or the Solvinor Office folder, only recognised data
		/// files are taken, because unrelated program files share those folders. Any other folder
		/// is copied with its unrecognised files as well.
		/// </summary>
		private FileListOption getFileListOption(string fullPath)
		{
			fullPath = PathUtils.StripTrailingSlash(fullPath);
			// The comparison ignores case, because Windows paths are case-insensitive.
			if (string.Compare(m_programFiles, fullPath, true, System.Globalization.CultureInfo.CurrentCulture) == 0
				|| string.Compare(m_estInstallFolder, fullPath, true, System.Globalization.CultureInfo.CurrentCulture) == 0
				|| string.Compare(m_solvinorInstallFolder, fullPath, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
			{
				return FileListOption.StoredFilesOnly;
			}
			else
			{
				return FileListOption.IncludeUnrecognizedFiles;
			}
		}

		/// <summary>
		/// Dump general info summary.
		/// </summary>
		/// <param name="results"></param>
		private void dumpGeneralInfoSummary(PervasiveSearchResults results)
		{
			//--------------------------------------------------------------
			// Summary
			//--------------------------------------------------------------
			LogMessage(SetupStrings.GeneralInfoSummary);
			LogMessage(string.Format(SetupStrings.OverwriteSettings, m_overwrite.ToString()));
		}

		/// <summary>
		/// Performs copy of PeWin databases.
		/// </summary>
		/// <returns></returns>
		private bool copyPeWinDatabases(PervasiveSearchResults results)
		{
			string fixedAppName = EstimatingDataRegistry.GetNameFromDataRegistryKey(EstimatingDataRegistryKey.DataPeWinDatabasesKey);
			return copyDatabases(
				results.GetPeWinDatabases(InstallableDatabaseType.All), 
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker, fixedAppName);
		}

		/// <summary>
		/// Performs copy of Installable databases.
		/// </summary>
		/// <returns></returns>
		private bool copyInstallableDatabases(PervasiveSearchResults results)
		{
			string fixedAppName = "Sample/Optional Databases";
			return copyDatabases(
				results.GetInstallableDatabases(InstallableDatabaseType.Upgradable),
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker, fixedAppName);
		}


		/// <summary>
		/// Performs copy of estimates.
		/// </summary>
		/// <returns></returns>
		private bool copyPeWinEstimates(PervasiveSearchResults results)
		{
			string fixedAppName = "Estimates";
			return copyDatabases(
				results.GetPeWinEstimates(), 
				UserAccountControlSetup.MovedDatabaseTrackers.EstimatesTracker, fixedAppName);
		}

		/// <summary>
		/// Fixes up paths in estimates database.
		/// </summary>
		/// <param name="dataFolderResults"></param>
		private void fixupPeWinEstimates(PervasiveSearchResults dataFolderResults)
		{
			//Build List of found databases
			DatabaseCollection dbList = dataFolderResults.GetPeWinEstimates();

			//Update DBPATH in Estimates
			int recordNumber = 1;
			// With RECORD_ONLY, the record number indexes df.Headers. Any other type indexes
			// df.Records (see fixupPathsInDatabase). Numbers are 1-based.
			TsioRecordType recordType = TsioRecordType.RECORD_ONLY;
			tryFixupPathsInDatabase(dbList, recordNumber, recordType, new string[] { "DBPATH" },
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);

			//Update JCDIR in Estimates
			DatabaseCollection dbList2 = dataFolderResults.GetPeWinEstimates();
			recordNumber = 3;
			recordType = TsioRecordType.RECORD_ONLY;
			tryFixupPathsInDatabase(dbList2, recordNumber, recordType, new string[] { "JCDIR" },
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);

			//Update DBDIR in Estimates
			DatabaseCollection dbList3 = dataFolderResults.GetPeWinEstimates();
			recordNumber = 32;
			recordType = TsioRecordType.RECORD_AND_HEADER;
			tryFixupPathsInDatabase(dbList3, recordNumber, recordType, new string[] { "DBDIR" },
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);
		}

		/// <summary>
		/// Fixes up paths in PeWin databases.
		/// </summary>
		/// <param name="dataFolderResults"></param>
		private void fixupPeWinDatabases(PervasiveSearchResults dataFolderResults)
		{
			foreach (PervasiveDatabaseInfo db in dataFolderResults.GetPeWinDatabases())
			{
				foreach (PervasiveDataFileInfo df in db.DataFiles)
				{
					if (df.DataFileType == DataFileType.GOLDPTH)
					{
						PervasiveDataFileInfo dataFileInfo = df;
						int recordNumber = 1;
						TsioRecordType recordType = TsioRecordType.RECORD_ONLY;
						tryFixupPathsInDatabase(dataFileInfo, recordNumber, recordType, new string[] { "GOLDPTH", "JCDIR" },
							UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);
					}
				}
			}

			// A second pass over all installable PeWin databases, so GOLDPTH files in sample or
			// optional databases are rewritten too.
			foreach (PervasiveDatabaseInfo db in dataFolderResults.GetPeWinDatabases(InstallableDatabaseType.All))
			{
				foreach (PervasiveDataFileInfo df in db.DataFiles)
				{
					if (df.DataFileType == DataFileType.GOLDPTH)
					{
						PervasiveDataFileInfo dataFileInfo = df;
						int recordNumber = 1;
						TsioRecordType recordType = TsioRecordType.RECORD_ONLY;
						tryFixupPathsInDatabase(dataFileInfo, recordNumber, recordType, new string[] { "GOLDPTH", "JCDIR" },
							UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);
					}
				}
			}
		}

		/// <summary>
		/// Performs copy of BoWin databases.
		/// </summary>
		/// <returns></returns>
		private bool copyBoWinDatabases(PervasiveSearchResults results)
		{
			string fixedAppName = "Buyout Standard Database";
			return copyDatabases(
				results.GetBoWinDatabases(),
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker, fixedAppName);
		}

		/// <summary>
		/// Fixes up paths in BoWin databases.
		/// </summary>
		/// <param name="dataFolderResults"></param>
		private void fixupBoWinDatabases(PervasiveSearchResults dataFolderResults)
		{
			//Build list of found databases
			ReadOnlyCollection<PervasiveDatabaseInfo> dbList = dataFolderResults.GetBoWinDatabases();
			int recordNumber = 1;
			TsioRecordType recordType = TsioRecordType.RECORD_ONLY;
			tryFixupPathsInDatabase(dbList, recordNumber, recordType, new string[] { "TSPATH", "PEPATH" },
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);
		}

		/// <summary>
		/// Performs copy of BoWin workfiles databases.
		/// </summary>
		/// <returns></returns>
		private bool copyBoWinWorkfiles(PervasiveSearchResults results)
		{
			string fixedAppName = "Buyout Workfiles";
			return copyDatabases(
				results.GetBoWinWorkfiles(),
				UserAccountControlSetup.MovedDatabaseTrackers.WorkfilesTracker, fixedAppName);
		}

		/// <summary>
		/// Fixes up paths in BoWin databases.
		/// </summary>
		/// <param name="dataFolderResults"></param>
		private void fixupBoWinWorkfiles(PervasiveSearchResults dataFolderResults)
		{
			//Update BoWin workfiles
			ReadOnlyCollection<PervasiveDatabaseInfo> dbList = dataFolderResults.GetBoWinWorkfiles();
			int recordNumber = 1;
			TsioRecordType recordType = TsioRecordType.RECORD_ONLY;
			tryFixupPathsInDatabase(dbList, recordNumber, recordType, new string[] { "DBPATH" },
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker);

			//Update BoWin workfiles CTLs
			recordNumber = 7;
			recordType = TsioRecordType.RECORD_AND_HEADER;
			// EIFILE values are looked up in the estimates tracker and not the databases tracker,
			// because they point at estimate folders.
			tryFixupPathsInDatabase(dbList, recordNumber, recordType, new string[] { "EIFILE" },
				UserAccountControlSetup.MovedDatabaseTrackers.EstimatesTracker);
		}

		/// <summary>
		/// This call will wrap call to fixup paths in database with a try/catch.
		/// </summary>
		/// <param name="dbList"></param>
		/// <param name="recordNumber"></param>
		/// <param name="recordType"></param>
		/// <param name="columnNameArr"></param>
		private void tryFixupPathsInDatabase(ReadOnlyCollection<PervasiveDatabaseInfo> dbList,
			int recordNumber, TsioRecordType recordType, string[] columnNameArr,
			DatabasePathTracker tracker)
		{
			try
			{
				fixupPathsInDatabase(dbList, recordNumber, recordType, columnNameArr, tracker);
			}
			catch (Exception ex)
			{
				LogMessage(string.Format("Exception occurred while updating database references. [Msg='{0}']", ex.Message));
			}
		}

		/// <summary>
		/// Performs paths fixup for given databases information.
		/// </summary>
		/// <param name="dbList"></param>
		/// <param name="recordNumber"></param>
		/// <param name="recordType"></param>
		/// <param name="columnNameArr"></param>
		private void fixupPathsInDatabase(ReadOnlyCollection<PervasiveDatabaseInfo> dbList,
			int recordNumber, TsioRecordType recordType, string[] columnNameArr,
			DatabasePathTracker tracker)
		{
			// An empty list returns before any data file is opened.
			if (dbList.Count == 0)
				return;

			foreach (PervasiveDatabaseInfo dbInfo in dbList)
			{
				foreach (PervasiveDataFileInfo dataFileInfo in dbInfo.DataFiles)
				{
					fixupPathsInDatabase(dataFileInfo, recordNumber, recordType, columnNameArr, tracker);
				}
			}
		}

		/// <summary>
		/// This call will wrap call to fixup path in database with a try/catch.
		/// </summary>
		/// <param name="dataFileInfo"></param>
		/// <param name="recordNumber"></param>
		/// <param name="recordType"></param>
		/// <param name="columnNameArr"></param>
		private void tryFixupPathsInDatabase(PervasiveDataFileInfo dataFileInfo, int recordNumber, TsioRecordType recordType,
			string[] columnNameArr, DatabasePathTracker tracker)
		{
			try
			{
				fixupPathsInDatabase(dataFileInfo, recordNumber, recordType, columnNameArr, tracker);
			}
			catch (Exception ex)
			{
				LogMessage(
					string.Format("Exception occurred while updating database references. [Msg='{0}']", ex.Message));
			}
		}

		/// <summary>
		/// Performs paths fixup for given database information.
		/// </summary>
		/// <param name="dataFileInfo"></param>
		/// <param name="recordNumber"></param>
		/// <param name="recordType"></param>
		/// <param name="columnNameArr"></param>
		private void fixupPathsInDatabase(PervasiveDataFileInfo dataFileInfo, int recordNumber, TsioRecordType recordType,
			string[] columnNameArr, DatabasePathTracker tracker)
		{
			bool isFixedUp = false;

			PervasiveDataFile df = new PervasiveDataFile(dataFileInfo, TsioOpenMode.NORMAL);

			BaseRecord record = null;

			if (recordType == TsioRecordType.RECORD_ONLY)
			{
				// The 1-based record number is converted to a 0-based index. A number beyond the
				// collection throws, and the try wrapper catches and logs it.
				record = df.Headers[recordNumber - 1];
			}
			else
			{
				record = df.Records[recordNumber - 1];
			}

			PervasiveDataTable pdt = df.BuildDataTable(record);

			if (pdt != null && pdt.Fill())
			{
				//---------------------------------------------------------
				// Iterate through all the columns and check to see if path
				// can be updated.
				//---------------------------------------------------------

				foreach (string columnName in columnNameArr)
				{
					// All named columns are processed even after one has changed, so every path in
					// the record gets rewritten in a single Update.
					if (fixupPathsInDataFile(dataFileInfo, pdt.Table, columnName, tracker) == true)
						isFixedUp = true;
				}

				// Update is called only when some column changed, so unchanged files are never
				// written back.
				if (isFixedUp == false)
				{
					LogMessage(SetupStrings.UpdateEmbeddedPath,
						string.Format(SetupStrings.UpdateDatabaseNoChangesMsg, dataFileInfo.DatabaseName));
				}
				else
				{
					if (pdt.Update() == true)
					{
						LogMessage(SetupStrings.UpdateEmbeddedPath,
							string.Format(SetupStrings.UpdateDatabaseSuccessfulMsg, dataFileInfo.DatabaseName));
					}
					else
					{
						LogMessage(SetupStrings.UpdateEmbeddedPath,
							string.Format(SetupStrings.UpdateDatabaseFailedMsg, dataFileInfo.DatabaseName));
					}
				}
			}
			else
			{
				LogMessage(SetupStrings.UpdateEmbeddedPath,
					string.Format(SetupStrings.ReadDatabaseFailed, dataFileInfo.DatabaseName));
			}

			// The table is disposed on success and on read failure. If an exception is thrown
			// earlier, this line is never reached.
			if (pdt != null)
				pdt.Dispose();
		}

		/// <summary>
		/// Performs fixup in database.
		/// </summary>
		/// <param name="dataFileInfo"></param>
		/// <param name="table"></param>
		/// <param name="columnName"></param>
		/// <param name="tracker"></param>
		private bool fixupPathsInDataFile(PervasiveDataFileInfo dataFileInfo, DataTable table, string columnName, DatabasePathTracker tracker)
		{
			LogMessage(SetupStrings.UpdateEmbeddedPath, string.Format(SetupStrings.ScanningEmbeddedPath, columnName));

			bool result = false;
			string value = "";
			string newValue = null;
			foreach (DataRow statusRow in table.Rows)
			{
				try
				{
					// A missing column throws here, and a non-string value gives null through
					// "as". Both cases are treated as an empty value and skipped.
					value = statusRow[columnName] as string;
				}
				catch
				{
					value = null;
				}

				if (string.IsNullOrEmpty(value))
				{
					LogMessage(SetupStrings.UpdateEmbeddedPath,
						string.Format(SetupStrings.UpdateDatabaseExistingColValEmptyMsg, columnName, value, dataFileInfo.DatabaseName));
					continue;
				}

                // The tracker maps an old database folder to its new location. A null or empty
                // result means this path was not moved, so the value is left as it is.
                newValue = tracker.GetMovedDatabasePath(value);
				if (!string.IsNullOrEmpty(newValue))
				{
					statusRow[columnName] = newValue;

					LogMessage(SetupStrings.UpdateEmbeddedPath, 
						string.Format(SetupStrings.UpdateDatabasePathMsg, columnName, value, newValue, dataFileInfo.DatabaseName));
					result = true;
				}
				else
				{
					LogMessage(SetupStrings.UpdateEmbeddedPath,
						string.Format(SetupStrings.UpdateDatabaseNoChangesPathMsg, columnName, value, dataFileInfo.DatabaseName));
				}
			}
			return result;
		}

		/// <summary>
		/// Performs copy of PeWin database options.
		/// </summary>
		/// <returns></returns>
		private bool copyPeWinDatabaseOptions(PervasiveSearchResults results)
		{
			return copyDatabases(
				results.GetPeWinDatabaseDataFileOptions(), 
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker, "Estimating Options Databases");
		}

		/// <summary>
		/// Performs copy of BoWin Database Options.
		/// </summary>
		/// <param name="results"></param>
		/// <returns></returns>
		private bool copyBoWinDatabaseOptions(PervasiveSearchResults results)
		{
			return copyDatabases(
				results.GetBoWinDatabaseOptionsDataFile(), 
				UserAccountControlSetup.MovedDatabaseTrackers.OptionsTracker,
				"Buyout Options Databases");
		}

		/// <summary>
		/// Performs copy of AddressBook databases.
		/// </summary>
		/// <returns></returns>
		private bool copyAddressBookDatabases(PervasiveSearchResults results)
		{
			return copyDatabases(
				results.GetAddressBookDatabases(), 
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker,
				"Address Book Databases");
		}


		/// <summary>
		/// Performs copy of Accounting databases.
		/// </summary>
		/// <returns></returns>
		private bool copyAccountingDatabases(PervasiveSearchResults results)
		{
			return copyDatabases(
				results.GetAccountingDatabases(), 
				UserAccountControlSetup.MovedDatabaseTrackers.DatabasesTracker,
				"Accounting Databases");
		}
        
		/// <summary>
		/// Used to callback during copy to get destination path for file.
		/// </summary>
		/// <param name="dataFileInfo"></param>
		/// <returns></returns>
		private string GetRuntimeDestinationPathFunct(PervasiveDataFileInfo dataFileInfo)
		{
			// Apply folder logic since the list of folders passed in can be paths and not folder names
			string[] folders = dataFileInfo.FullPathDatabaseFolder.Split(System.IO.Path.DirectorySeparatorChar);

			foreach (string folder in folders)
			{
				// Determine if this folder is considered an installable database folder
				if (InstallableDatabaseUtility.IsInstallableDatabaseFolderName(folder, InstallableDatabaseType.Upgradable))
					return m_installableDbDestinationPath; // return installable database destination path
			}

			// Not an installable database
			return m_normalDestinationPath;
		}

		/// <summary>
		/// Copy databases found in given collection using given database
		/// path tracker.
		/// </summary>
		/// <param name="dbList"></param>
		/// <param name="tracker"></param>
		/// <returns></returns>
		private bool copyDatabases(DatabaseCollection dbList, DatabasePathTracker tracker, string description)
		{
			//Build List of found databases
			if (dbList.Count == 0)
			{
				LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.MoveDatabasesNoDatabasesFound, description, m_searchDirectory));
				return true;
			}

			LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.MoveDatabasesDatabasesFound, dbList.Count, description, m_searchDirectory));
			// The post-copy handler reads this field to record moves, so it must be set before
			// Copy runs.
			m_currentCopyTracker = tracker;

			try
			{
				// Handlers are attached on every call. The same collection instance is not
				// expected to be copied twice.
				dbList.SingleFilePreCopy += new FilePreCopyEventHandler(dbList_SingleFilePreCopy);
				dbList.SingleFilePostCopied += new FilePostCopyEventHandler(dbList_SingleFilePostCopied);
				dbList.DataFilePreCopied += new DataFilePreCopiedEventHandler(dbList_DataFilePreCopied);
				dbList.DataFilePostCopied += new DataFilePostCopiedEventHandler(dbList_DataFilePostCopied);
				// IncludeUnrecognizedFiles is only the default. The DataFilePreCopied handler
				// overrides it for each database through getFileListOption.
				return dbList.Copy(m_runtimeDestPathFunct, m_overwrite, FileListOption.IncludeUnrecognizedFiles);
			}
			catch (Exception ex)
			{
				LogMessage(SetupStrings.CopyDatabase, string.Format("Exception occurred while performing database copy. [Msg='{0}']", ex.Message));
				return false;
			}
		}

		/// <summary>
		/// Fired before copy of each data file.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dbList_SingleFilePreCopy(object sender, FileCopyPreEventArgs e)
		{
			//---------------------------------------------------------
			// Don't copy same source file more than once.
			//---------------------------------------------------------
			e.Cancel = false;
			// The lookup uses the path as given, but the path is stored lowercased, so a source
			// path with uppercase letters can be copied again by a later group.
			if (UserAccountControlSetup.HasSourceFilesCopied(e.FullPathToSourceFile) == true)
			{
				e.Cancel = true;
				return;
			}
			UserAccountControlSetup.AddSourceFilesCopied(e.FullPathToSourceFile.ToLower());
		}

		/// <summary>
		/// Fired after the copy of each data file.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dbList_SingleFilePostCopied(object sender, FileCopyPostEventArgs e)
		{
			if (e.Status == true)
			{
				LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.CopyFileSuccessful,
					e.FullPathToSourceFile, e.FullPathToDestinationFile));
			}
			else
			{
				LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.CopyFileFailed,
					e.FullPathToSourceFile, e.FullPathToDestinationFile, e.ErrorMessage));
			}
		}
		
		/// <summary>
		/// Fired before the copy of database.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dbList_DataFilePreCopied(object sender, DataFilePreCopiedEventArgs e)
		{
			//-------------------------------
			//Only copy data files that are supported
			//NOTE - OTHERS ARE TREATED AS UNKNOWN FILES
			//-------------------------------
				e.Option = getFileListOption(e.SourceDataFileInfo.FullPathDatabaseFolder);
        }

		/// <summary>
		/// Fired after copy of database.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dbList_DataFilePostCopied(object sender, DataFilePostCopiedEventArgs e)
		{
			if (e.IsSuccessful == true)
			{
				// Only the first destination of a source folder is recorded, so later fixups map
				// that folder to a single location.
				if (m_currentCopyTracker != null && m_currentCopyTracker.HasDatabaseMoved(e.SourceDataFileInfo.FullPathDatabaseFolder) == false)
				{
					m_currentCopyTracker.AddMovedDatabase(e.SourceDataFileInfo.FullPathDatabaseFolder, e.DestinationDirectory);
				}

				m_upgrade.FireDatabaseMoved(e.SourceDataFileInfo.DatabaseName,
					e.SourceDataFileInfo.FullPathDatabaseFolder, e.DestinationDirectory);

				LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.CopyDatabaseSucceededMsg, e.SourceDataFileInfo.DatabaseName,
					e.SourceDataFileInfo.FullPathDatabaseFolder, e.DestinationDirectory));
			}
			else
			{
				LogMessage(SetupStrings.CopyDatabase, string.Format(SetupStrings.CopyDatabaseFailedMsg, e.SourceDataFileInfo.DatabaseName,
					e.SourceDataFileInfo.FullPathDatabaseFolder, e.DestinationDirectory));
			}
		}

		#endregion Methods
	}
}
