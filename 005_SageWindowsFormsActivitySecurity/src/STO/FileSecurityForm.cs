/*
 * Lists the data files of a chosen company that can carry file security, shows the role that
 * guards each one, and writes the user's role changes back when OK is clicked. The constructor
 * fills the company drop-down, selects the session's company and builds that company's file table.
 * Each company's table is built once, by scanning its data folders, and is kept in a per-company
 * cache, so switching companies reuses the cached table and keeps any edits. Find File adds a
 * single file the scan did not list. OK goes through every cached table and saves only the rows
 * the user edited, by changing the file's security ID and creating or deleting the matching
 * activity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using Sage.ActivitySecurity.STO;
using Sage.AOF;
using Sage.Business.AOF;
using Sage.Business.ELNETIA;
using Sage.Business.Security;
using Sage.Business.Security.STO;
using Sage.Data.AOF;
using Sage.Data.ELNETIA;
using Sage.Diagnostics;
using Sage.Formatting;
using Sage.MINOVIO.ApplicationAccessor;
using Sage.MINOVIO.DataFileInformationAccessor;
using Sage.UI.Help;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Sage.Windows.Forms.Controls;
using Syncfusion.Windows.Forms.Grid;
using PervasiveExceptionHandler = Sage.Data.ELNETIA.PervasiveExceptionHandler;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
	/// <summary>
	/// Dialog that owns the grid, the company tool strip and the per-company table cache described
	/// above.
	/// </summary>
	public class FileSecurityForm : Form
	{
		#region FileGridColumns

		private const string APPLICATION_COL = "Application";
		private const string FILE_TYPE_COL = "FileType";
		private const string FILE_NAME_COL = "FileName";
		private const string FILE_PATH_COL = "FilePath";
		/// <summary>
		/// Zero-based position of FilePath among the bound columns Application, FileType, FileName,
		/// FilePath and Role. The column is hidden in the grid, but its values are still used by
		/// the duplicate check in Find File and to build each file's full path when saving.
		/// </summary>
		private const int FILE_PATH_COL_INDEX = 4;

		#endregion

		#region CompanyColumns

		/// <summary>
		/// Column the constructor adds to its copy of the company table. The combo box displays it,
		/// and OK passes it to CreateActivity.
		/// </summary>
		private const string DISPLAY_NAME_COL = "FileSecurityDisplayName";
		private const string COMPANY_NAME_COL = "CompanyName";
		private const string COMPANY_DATA_FOLDER = "DataFolderPath";
		private const string DESCRIPTION_COL = "Description";

		#endregion

		#region Fields

		private readonly CompanyManagementService _companyServices = new CompanyManagementService();
		/// <summary>
		/// Keyed by CompanyId, with one table per company the user has viewed. Edits stay here
		/// while the user switches companies, until OK saves them.
		/// </summary>
		private readonly Dictionary<string, DataTable> _securableFiles = new Dictionary<string, DataTable>();
		private readonly UpgradeHelper _upgradeHelper = new UpgradeHelper();

		/// <summary>
		/// True only while the constructor runs. Binding and selecting the combo box fire
		/// SelectedIndexChanged, and this flag stops that handler from building tables early; the
		/// constructor calls PopulateDataSource itself once the selection is set.
		/// </summary>
		private bool _initializing;

		#endregion

		public FileSecurityForm()
		{
			_initializing = true;
			InitializeComponent();
			AssignColumnMappings();
			gridDataBoundGrid.Model.HideCols.SetRange(FILE_PATH_COL_INDEX, FILE_PATH_COL_INDEX, true);

			// Copy gives the form its own table, so the extra display column is added only to this
			// form's copy.
			DataTable companyTable = _companyServices.GetValidCompaniesandFolders().Copy();
			companyTable.Columns.Add(DISPLAY_NAME_COL);
			foreach (DataRow row in companyTable.Rows)
			{
				var displayValue = new StringBuilder(row[COMPANY_NAME_COL].ToString());
				var description = row[DESCRIPTION_COL].ToString();
				description = description.Trim();
				if (!string.IsNullOrEmpty(description))
				{
					// A company whose trimmed description is empty shows only its name. Otherwise
					// the description, formatted through CompanyNameFormat, is appended to the
					// name.
					displayValue.Append(string.Format(Strings.CompanyNameFormat, description));
				}
				row[DISPLAY_NAME_COL] = displayValue;
			}
			companyToolStripComboBox.ComboBox.DataSource = companyTable;
			companyToolStripComboBox.ComboBox.DisplayMember = DISPLAY_NAME_COL;

			var session = SessionHelper.RetrieveSession();
			var crsession = session as ELNETIASession;

			var sortedView = companyTable.DefaultView;
			// A DataTable data source binds through its DefaultView, so this sort also orders the
			// combo items, and the index Find returns matches the combo index. Find returns -1
			// when the session's company and folder pair is not in the list; Math.Max then selects
			// the first company.
			sortedView.Sort = "CompanyName,DataFolderPath";
			var index = sortedView.Find(new[] {crsession.Company, crsession.CompanyDataFolder});
			companyToolStripComboBox.ComboBox.SelectedIndex = Math.Max(index, 0);

			PopulateDataSource();
			EnableFindFileButton();

			gridColumnDropListAgent.GridDropDownStyle = GridDropDownStyle.Exclusive;
			// Registered under the key named by gridColumnDropListAgent.EntityService, so the role
			// drop list can load its choices. This must happen before Activate.
			taskSession.AddValue("EntityServiceName", EntityServiceFactory.Create(SessionHelper.RetrieveSession()));
			// The designer sets DelayActivation, so the agent pipeline runs only here, after the
			// grid has its data source and hidden column.
			gridAgentOrganizer.Activate();

			_initializing = false;
		}

		private void AssignColumnMappings()
		{
			// Binds the role column and its drop list to the role identifier column name, which
			// CreateDataTable also uses, so grid, drop list and table agree.
			roleGridBoundColumn.MappingName = RoleClass.RoleIdentifierName;
			gridAgentOrganizer.RequiredColumns.AddRange(new[] { FILE_NAME_COL, RoleClass.RoleIdentifierName });

			gridColumnDropListAgent.ColumnName = RoleClass.RoleIdentifierName;
			gridColumnDropListAgent.DisplayMember = RoleClass.RoleIdentifierName;
			gridColumnDropListAgent.ValueMember = RoleClass.RoleIdentifierName;
		}

		#region Control events

		private void companyToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// After construction, a new company selection either reuses its cached table or builds
			// a new one, and the Find File button state is recomputed for that company.
			if (!_initializing)
			{
				PopulateDataSource();
				EnableFindFileButton();
			}
		}

		#endregion

		#region Workers

		/// <summary>
		/// Enables Find File only when at least one record that allows security has its file named
		/// for the selected company's connection; the loop stops at the first such record.
		/// </summary>
		private void EnableFindFileButton()
		{
			bool filesWithSecurity = false;
			ArrayList dataFileInformationRecords = DataFileInformationAccessor.DataFileInformationRecords;
			var fileLocationServices = new FileLocationServices(GetConnectionInfo());
			foreach (IDataFileInformationRecord record in dataFileInformationRecords)
			{
				if (!record.NoSecurity && fileLocationServices.IsFileNamed(record.FileExtension))
				{
					filesWithSecurity = true;
					break;
				}
			}

			findFileToolStripButton.Enabled = filesWithSecurity;
		}

		private void PopulateDataSource()
		{
			var companyInfo = companyToolStripComboBox.ComboBox.SelectedItem as DataRowView;
			string current_company_id = companyInfo.Row["CompanyId"].ToString();
			// A cached table is rebound as it is, so unsaved role edits for that company are kept.
			if (_securableFiles.ContainsKey(current_company_id))
			{
				gridDataBoundGrid.DataSource = _securableFiles[current_company_id].DefaultView;
				return;
			}

			Cursor.Current = Cursors.WaitCursor;

			// The grid is bound before the scan so it shows the new, initially empty table while
			// rows are added.
			DataTable securableFiles = CreateDataTable();
			gridDataBoundGrid.DataSource = securableFiles.DefaultView;

			var fileLocationServices = new FileLocationServices(GetConnectionInfo());
			DataFolder dataFolder = GetDataFolder();
			ArrayList dataFileInformationRecords = DataFileInformationAccessor.DataFileInformationRecords;
			foreach (IDataFileInformationRecord record in dataFileInformationRecords)
			{
				if (!record.NoSecurity)
				{
					string path = fileLocationServices.GetDataFileLocation(record.FileExtension);
					// For each record that allows security, every file matching "*." plus the
					// record's extension in that record's data location becomes one row.
					string[] files = Directory.GetFiles(path, String.Format(CultureInfo.CurrentCulture, "*.{0}", record.FileExtension));
					foreach (var file in files)
					{
						// Each file has its own try, so a file that cannot be read is traced and
						// left out without stopping the scan of the rest.
						try
						{
							string roleName = GetSecurityRoleName(file, dataFolder);
							string fileName = Path.GetFileName(file);
							IApplication app = ApplicationAccessor.GetApplicationByAbbrev(record.ApplicationAbbreviation);
							AddRow(securableFiles, app.ApplicationFullName, record.FileType, path, fileName, roleName);
						}
						catch (TSMarshalDataException ex)
						{
							ErrorTrace.WriteLine(this, Strings.Trace_TsMarshalDataException,
								file, ex.Message);
						}
						catch (SecurityException ex)
						{
							ErrorTrace.WriteLine(this, Strings.Trace_SecurityException,
								file, ex.Message);
						}
					}
				}
			}

			// The table is cached only after the scan finishes, so the next visit to this company
			// skips the file system.
			_securableFiles.Add(current_company_id, securableFiles);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Uses the combo's current selection; OK uses the overload so it can reach companies that
		/// are not selected.
		/// </summary>
		private DataFolder GetDataFolder()
		{
			var companyInfo = companyToolStripComboBox.SelectedItem as DataRowView;
			return GetDataFolder(companyInfo.Row);
		}

		private DataFolder GetDataFolder(DataRow company)
		{
			var crsession = SessionHelper.RetrieveSession() as ELNETIASession;
			// Opens the company's data folder in Locked cursor mode with the session's user name
			// and password.
			return new DataFolder(company[COMPANY_DATA_FOLDER].ToString(), CursorMode.Locked,
				crsession.UserName, crsession.Password, true);
		}

		/// <summary>
		/// Linear search of the bound company table by CompanyId text; returns null when no row
		/// matches.
		/// </summary>
		private DataRow GetCompanyRow(string companyId)
		{
			var companies = companyToolStripComboBox.ComboBox.DataSource as DataTable;
			foreach (DataRow company in companies.Rows)
			{
				if (company["CompanyId"].ToString() == companyId)
				{
					return company;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the connection for the selected company from its data folder path and the session
		/// credentials.
		/// </summary>
		private IConnectionInfo GetConnectionInfo()
		{
			var session = SessionHelper.RetrieveSession();
			var crsession = session as ELNETIASession;
			var companyInfo = companyToolStripComboBox.SelectedItem as DataRowView;
			string folder_path = companyInfo.Row[COMPANY_DATA_FOLDER].ToString();
			var connectionInfo = new AccountingConnectionInfo(folder_path, crsession.UserName, crsession.Password);
			return connectionInfo;
		}

		/// <summary>
		/// Returns one of three values. It returns None when the file has no security ID. It
		/// returns the role-was-deleted message when the file names an activity but no role other
		/// than the application administrator is found. Otherwise it returns the first
		/// non-administrator role, so an activity with roles Admin and Clerk yields Clerk.
		/// </summary>
		private string GetSecurityRoleName(string file, DataFolder folder)
		{
			string roleName = Strings.None;
			string activityName = GetSecurityActivityName(file, folder);
			if (!string.IsNullOrEmpty(activityName))
			{
				// If role name is empty, activity was referenced but not found in the database:
				// it was probably deleted
				roleName = Strings.FileSecuritySetup_ERRORRoleWasDeleted;
				var activityServices = new ActivityServices();
				activityServices.SessionInfo = SessionHelper.RetrieveSession();
				activityServices.GetActivityByName(activityName);
				DataTable roleTable = activityServices.CachedActivityRoles;
				if (roleTable != null)
				{
					foreach (DataRow row in roleTable.Rows)
					{
						string role_name = row[RoleClass.RoleIdentifierName].ToString();
						if (role_name != SecurityConstants.ApplicationAdministratorRole)
						{
							roleName = role_name;
							break;	// Expecting only one or zero roles per activity; ignoring any others
						}
					}
				}
			}
			return roleName;
		}

		/// <summary>
		/// Opens the file locked, reads its SecurityID and closes it. An empty value means the file
		/// is not secured.
		/// </summary>
		private string GetSecurityActivityName(string file, DataFolder folder)
		{
			var fileInfo = string.Empty;
			var dataFile = new XioDataFile(folder);
			dataFile.Open(file, CursorMode.Locked);
			fileInfo = dataFile.SecurityID;
			dataFile.Close();
			return fileInfo;
		}

		private void AddRow(DataTable securableFiles, string application, string fileType, string path, string file, string roleName)
		{
			// AcceptChanges right after Rows.Add leaves the row Unchanged, so OK later saves only
			// rows whose role the user edits.
			DataRow row = securableFiles.NewRow();
			row[APPLICATION_COL] = application;
			row[FILE_TYPE_COL] = StringFormatHelper.InitialCaps(fileType);
			row[FILE_NAME_COL] = file;
			row[FILE_PATH_COL] = path;
			row[RoleClass.RoleIdentifierName] = roleName;
			securableFiles.Rows.Add(row);
			row.AcceptChanges();
		}

		/// <summary>
		/// Only the role column is writable. The validator agent, tied to taskSession, checks
		/// values entered in that column.
		/// </summary>
		private DataTable CreateDataTable()
		{
			var securableFiles = new DataTable();
			securableFiles.Columns.Add(CreateColumn(APPLICATION_COL, typeof(String), true));
			securableFiles.Columns.Add(CreateColumn(FILE_TYPE_COL, typeof(String), true));
			securableFiles.Columns.Add(CreateColumn(FILE_NAME_COL, typeof(String), true));
			securableFiles.Columns.Add(CreateColumn(FILE_PATH_COL, typeof(String), true));
			securableFiles.Columns.Add(CreateColumn(RoleClass.RoleIdentifierName, typeof(String), false));

			var columnValidateValuesAgent = new ColumnValidateValuesAgent();
			columnValidateValuesAgent.ComponentName = "SecurityRoleIdColumnValidator";
			columnValidateValuesAgent.ColumnNames.Add(RoleClass.RoleIdentifierName);
			columnValidateValuesAgent.Activate(taskSession, securableFiles);

			return securableFiles;
		}

		private DataColumn CreateColumn(string columnName, Type type, bool readOnly)
		{
			var column = new DataColumn(columnName);
			column.DataType = type;
			column.ReadOnly = readOnly;
			column.AllowDBNull = true;
			return column;
		}

		#endregion

		#region Button Events

		/// <summary>
		/// okButton already carries DialogResult.OK, so the form closes unless this handler resets
		/// the result.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// dialog result is set to OK by default, so only worry about cancelling it.
			bool canceled = false;

			// Covers every cached company, not only the one shown, so edits made before switching
			// companies are saved too.
			foreach (KeyValuePair<string, DataTable> entry in _securableFiles)
			{
				DataTable table = entry.Value;
				DataRow company = GetCompanyRow(entry.Key);
				var dataFolder = GetDataFolder(company);

				var xioFile = new XioDataFile(dataFolder);
				foreach (DataRow row in table.Rows)
				{
					// Rows loaded or added through AddRow are Unchanged, so only rows whose role
					// the user edited reach this branch.
					if (row.RowState == DataRowState.Modified)
					{
						string file = Path.Combine(row[FILE_PATH_COL].ToString(), row[FILE_NAME_COL].ToString());
						try
						{
							xioFile.Open(file, CursorMode.Exclusive);
							var role_name = row[RoleClass.RoleIdentifierName].ToString();

							// Choosing None removes security. The old activity name is read from
							// the file, the file's security ID is cleared, and the activity is
							// deleted when it can be found.
							if (role_name == Strings.None)
							{
								// Delete the activity and security ID field on the file
								var activityName = GetSecurityActivityName(file, dataFolder);
								var activity = UpgradeHelper.GetSecurityActivity(activityName);
								xioFile.ChangeSecurityID(string.Empty);
								if (activity != null)
								{
									activity.DeleteActivity();
								}
							}
							else
							{
								// Delete the current activity name referenced in the file, and create a new one
								var oldactivityname = GetSecurityActivityName(file, dataFolder);
								// Any other role gets a new activity built from the old activity
								// name, the file, the company display name and the role. Its name
								// is then stored as the file's security ID.
								string newActivityName = _upgradeHelper.CreateActivity(oldactivityname,
									file, company[DISPLAY_NAME_COL].ToString(), role_name, false);
								xioFile.ChangeSecurityID(newActivityName);
							}
						}
						catch(Exception exc)
						{
							// Changing security on a file requires write privileges on the file
							bool isHandled = ReportErrorExceptionHandler.HandleException(exc,
								Sage.AOF.Constants.DataAccessExceptionHandler,
								Strings.FileSecuritySetup,
								TaskMessageBox.ReportError);

							if (!isHandled)
							{
								var pervasiveHandler = new PervasiveExceptionHandler();
								isHandled = pervasiveHandler.HandleException(exc,
									Strings.FileSecuritySetup,
									TaskMessageBox.ReportError);
								if (!isHandled)
								{
									ErrorTrace.WriteLine(this, Strings.Trace_TsMarshalDataException,
										file, exc.Message);
									throw;
								}
							}
							// A handled error rejects this row's edit and stops saving this
							// company's remaining rows. The outer loop still goes on to the other
							// companies.
							row.RejectChanges();
							canceled = true;
							break;
						}
						finally
						{
							// Closes the exclusive handle whether the change succeeded or failed.
							xioFile.Close();
						}
					}
				}
			}

			if (canceled)
			{
				// None keeps the dialog open. Files already changed before the error stay changed.
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Lets the user pick a file in the selected company's data folder and adds it as an
		/// Unchanged row unless it is already listed.
		/// </summary>
		private void findFileToolStripButton_Click(object sender, EventArgs e)
		{
			var findFileForm = new FindFileForm();
			findFileForm.Initialize(GetConnectionInfo());
			var currentCompany = companyToolStripComboBox.ComboBox.SelectedItem as DataRowView;
			findFileForm.DataFolderPath = currentCompany.Row[COMPANY_DATA_FOLDER].ToString();

			DialogResult dialogResult = findFileForm.ShowDialog();
			if (dialogResult == DialogResult.OK)
			{
				try
				{
					if (FileIsNotInGrid(findFileForm.File))
					{
						// The directory plus a trailing separator matches the path form
						// FileIsNotInGrid searches for, so a file at folder\sub\name.ext is stored
						// with path folder\sub\ and name name.ext.
						string path = String.Format(CultureInfo.CurrentCulture, "{0}{1}",
							Path.GetDirectoryName(findFileForm.File),
							Path.DirectorySeparatorChar);
						string file = Path.GetFileName(findFileForm.File);

						string roleName = GetSecurityRoleName(findFileForm.File, GetDataFolder());
						// PopulateDataSource has already cached the selected company's table, so
						// GetCurrentDataTable returns it here.
						AddRow(GetCurrentDataTable(), findFileForm.Application, findFileForm.FileType, path, file, roleName);
					}
					else
					{
						TaskMessageBox.Show(Strings.FileSecuritySetup_DuplicateFile,
							Strings.FileSecuritySetup, MessageBoxButtons.OK,
							MessageBoxIcon.Warning, new TaskMessageBoxOptions(),
							Strings.FileSecuritySetup_FileInGrid);
					}
				}
				catch (TSMarshalDataException ex)
				{
					MessageBoxHelper.Show(String.Format(
						Strings.FileSecuritySetup_tsMarshalErrorMessage,
						Path.GetFileName(findFileForm.File), ex.Message),
						Strings.FileSecuritySetup_ErrorMsgWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

					ErrorTrace.WriteLine(this, Strings.Trace_TsMarshalDataException,
						findFileForm.File, ex.Message);
				}
				catch (SecurityException ex)
				{
					MessageBoxHelper.Show(String.Format(
						Strings.FileSecuritySetup_SecurityExceptionMessage,
						Path.GetFileName(findFileForm.File)),
						Strings.FileSecuritySetup_ErrorMsgWindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

					ErrorTrace.WriteLine(this, Strings.Trace_SecurityException,
						findFileForm.File, ex.Message);
				}
			}
		}

		private bool FileIsNotInGrid(string file)
		{
			// Searching a copy leaves the grid's bound view and its sort order untouched.
			DataTable dataTable = GetCurrentDataTable().Copy();
			
			DataView dataView = dataTable.DefaultView;
			dataView.Sort = String.Format(CultureInfo.CurrentCulture, "{0}, {1}", FILE_NAME_COL, FILE_PATH_COL);
			String[] fileTypeFilter = { Path.GetFileName(file),
				String.Format(CultureInfo.CurrentCulture, "{0}{1}",
				                   Path.GetDirectoryName(file),
				                   Path.DirectorySeparatorChar)};
			// Find matches both sort keys together, so the same file name in another folder still
			// counts as not in the grid.
			int index = dataView.Find(fileTypeFilter);
			if (index >= 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns the cached table of the selected company, or null if none has been built for it.
		/// </summary>
		private DataTable GetCurrentDataTable()
		{
			var selectedCompany = companyToolStripComboBox.ComboBox.SelectedItem as DataRowView;
			string companyId = selectedCompany.Row["CompanyId"].ToString();
			DataTable dataTable = null;
			if (_securableFiles.ContainsKey(companyId))
			{
				dataTable = _securableFiles[companyId];
			}
			return dataTable;
		}

		#endregion

		#region GridControl Event Overrides

		/// <summary>
		/// Tab from the grid's last cell moves focus to OK, and Shift+Tab from its first cell moves
		/// to the company box. Cancel stops the grid's own wrapping.
		/// </summary>
		private void gridDataBoundGrid_WrapCellNextControlInForm(object sender, GridWrapCellNextControlInFormEventArgs e)
		{
			if (e.Forward)
			{
				okButton.Focus();
			}
			else  // tabbing backwards
			{
				companyToolStripComboBox.Focus();
			}

			// Stomp event
			e.Cancel = true;
		}

		#endregion

		#region Help file, help button support

		private void OnHelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Both the title-bar help button and F1 open the form's help file and topic page.
			helpProvider.ShowFormHelp();
		}

		/// <summary>
		/// When user types F1, opens help window and side-steps assigned help topic.
		/// </summary>
		private void OnHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpProvider.ShowFormHelp();
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel buttonFlowLayoutPanel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label instructionsLabel;
		private System.Windows.Forms.Panel gridPanel;
		private Sage.Windows.Forms.AOF.GridFacilitiesAgent gridFacilitiesAgent;
		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer gridAgentOrganizer;
		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gridDataBoundGrid;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn typeGridBoundColumn;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn nameGridBoundColumn;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn pathGridBoundColumn;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn roleGridBoundColumn;
		private Syncfusion.Windows.Forms.Grid.GridBoundColumn applicationBoundColumn;
		private Sage.Windows.Forms.AOF.GridShowHideColumnAgent gridShowHideColumnAgent;
		private Sage.Windows.Forms.AOF.GridColumnSaverAgent gridColumnSaverAgent;
		private Sage.Windows.Forms.AOF.GridBestFitAdapterAgent gridBestFitAdapterAgent;
		private Sage.Windows.Forms.AOF.GridColumnDropListAgent gridColumnDropListAgent;
		private Sage.Windows.Forms.AOF.GridColumnIndicatorsAgent gridColumnIndicatorsAgent;
		private System.Windows.Forms.ToolTip toolTip;
		private Sage.AOF.TaskSession taskSession;
		private System.Windows.Forms.Label findFileInstructionLabel;
		private Syncfusion.Windows.Forms.Tools.ToolStripEx toolStripEx;
		private System.Windows.Forms.ToolStripLabel companyToolStripLabel;
		private System.Windows.Forms.ToolStripComboBox companyToolStripComboBox;
		private System.Windows.Forms.ToolStripButton findFileToolStripButton;
		private Sage.UI.Help.HelpProvider helpProvider;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The role column's designer mapping is overwritten at run time by
		/// AssignColumnMappings, and DelayActivation defers the agents until the constructor calls
		/// Activate.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSecurityForm));
			this.buttonFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.instructionsLabel = new System.Windows.Forms.Label();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.gridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.applicationBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.typeGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.nameGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.pathGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.roleGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.toolStripEx = new Syncfusion.Windows.Forms.Tools.ToolStripEx();
			this.companyToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.companyToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.findFileToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
			this.gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this.gridShowHideColumnAgent = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
			this.gridBestFitAdapterAgent = new Sage.Windows.Forms.AOF.GridBestFitAdapterAgent();
			this.gridColumnIndicatorsAgent = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgent();
			this.gridColumnSaverAgent = new Sage.Windows.Forms.AOF.GridColumnSaverAgent();
			this.gridColumnDropListAgent = new Sage.Windows.Forms.AOF.GridColumnDropListAgent();
			this.taskSession = new Sage.AOF.TaskSession();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.findFileInstructionLabel = new System.Windows.Forms.Label();
			this.helpProvider = new Sage.UI.Help.HelpProvider(this.components);
			this.buttonFlowLayoutPanel.SuspendLayout();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).BeginInit();
			this.toolStripEx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonFlowLayoutPanel
			// 
			this.buttonFlowLayoutPanel.Controls.Add(this.cancelButton);
			this.buttonFlowLayoutPanel.Controls.Add(this.okButton);
			this.buttonFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.buttonFlowLayoutPanel.Location = new System.Drawing.Point(10, 427);
			this.buttonFlowLayoutPanel.Name = "buttonFlowLayoutPanel";
			this.buttonFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.buttonFlowLayoutPanel.Size = new System.Drawing.Size(532, 29);
			this.buttonFlowLayoutPanel.TabIndex = 3;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(454, 6);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(373, 6);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// instructionsLabel
			// 
			this.instructionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.instructionsLabel.Location = new System.Drawing.Point(10, 10);
			this.instructionsLabel.Name = "instructionsLabel";
			this.instructionsLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.instructionsLabel.Size = new System.Drawing.Size(532, 35);
			this.instructionsLabel.TabIndex = 0;
			this.instructionsLabel.Text = "To restrict access to a file, assign a role to the file. Only users associated with the role have permission to access the file.";
			// 
			// gridPanel
			// 
			this.gridPanel.Controls.Add(this.gridDataBoundGrid);
			this.gridPanel.Controls.Add(this.toolStripEx);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(10, 64);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(532, 363);
			this.gridPanel.TabIndex = 2;
			// 
			// gridDataBoundGrid
			// 
			this.gridDataBoundGrid.AllowDragSelectedCols = true;
			this.gridDataBoundGrid.AllowSelection = Syncfusion.Windows.Forms.Grid.GridSelectionFlags.None;
			this.gridDataBoundGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridDataBoundGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDataBoundGrid.EnableAddNew = false;
			this.gridDataBoundGrid.EnableRemove = false;
			this.gridDataBoundGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
				this.applicationBoundColumn,
				this.typeGridBoundColumn,
				this.nameGridBoundColumn,
				this.pathGridBoundColumn,
				this.roleGridBoundColumn});
			this.gridDataBoundGrid.Location = new System.Drawing.Point(0, 25);
			this.gridDataBoundGrid.Name = "gridDataBoundGrid";
			this.gridDataBoundGrid.OptimizeInsertRemoveCells = true;
			this.gridDataBoundGrid.Properties.RowHeaders = false;
			this.gridDataBoundGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.gridDataBoundGrid.Size = new System.Drawing.Size(532, 338);
			this.gridDataBoundGrid.SmartSizeBox = false;
			this.gridDataBoundGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.SingleClick;
			this.gridDataBoundGrid.TabIndex = 1;
			this.gridDataBoundGrid.UseListChangedEvent = true;
			this.gridDataBoundGrid.WrapCellNextControlInForm += new Syncfusion.Windows.Forms.Grid.GridWrapCellNextControlInFormEventHandler(this.gridDataBoundGrid_WrapCellNextControlInForm);
			// 
			// applicationBoundColumn
			// 
			this.applicationBoundColumn.HeaderText = "Application";
			this.applicationBoundColumn.MappingName = "Application";
			this.applicationBoundColumn.ReadOnly = true;
			this.applicationBoundColumn.StyleInfo.Clickable = false;
			this.applicationBoundColumn.StyleInfo.Enabled = false;
			// 
			// typeGridBoundColumn
			// 
			this.typeGridBoundColumn.HeaderText = "File Type";
			this.typeGridBoundColumn.MappingName = "FileType";
			this.typeGridBoundColumn.ReadOnly = true;
			this.typeGridBoundColumn.StyleInfo.Clickable = false;
			this.typeGridBoundColumn.StyleInfo.Enabled = false;
			// 
			// nameGridBoundColumn
			// 
			this.nameGridBoundColumn.HeaderText = "File Name";
			this.nameGridBoundColumn.MappingName = "FileName";
			this.nameGridBoundColumn.ReadOnly = true;
			this.nameGridBoundColumn.StyleInfo.Clickable = false;
			this.nameGridBoundColumn.StyleInfo.Enabled = false;
			// 
			// pathGridBoundColumn
			// 
			this.pathGridBoundColumn.HeaderText = "File Path";
			this.pathGridBoundColumn.MappingName = "FilePath";
			this.pathGridBoundColumn.ReadOnly = true;
			this.pathGridBoundColumn.StyleInfo.Clickable = false;
			this.pathGridBoundColumn.StyleInfo.Enabled = false;
			// 
			// roleGridBoundColumn
			// 
			this.roleGridBoundColumn.HeaderText = "Role";
			this.roleGridBoundColumn.MappingName = "SRRLNAM";
			this.roleGridBoundColumn.StyleInfo.CellValueType = null;
			this.roleGridBoundColumn.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			// 
			// toolStripEx
			// 
			this.toolStripEx.CollapsedDropDownButtonImage = null;
			this.toolStripEx.CollapsedDropDownButtonText = "";
			this.toolStripEx.DefaultDropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowRight;
			this.toolStripEx.ForeColor = System.Drawing.SystemColors.WindowText;
			this.toolStripEx.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripEx.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEx.Image")));
			this.toolStripEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.companyToolStripLabel,
				this.companyToolStripComboBox,
				this.findFileToolStripButton});
			this.toolStripEx.Location = new System.Drawing.Point(0, 0);
			this.toolStripEx.Name = "toolStripEx";
			this.toolStripEx.Office12Mode = false;
			this.toolStripEx.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolStripEx.ShowCaption = false;
			this.toolStripEx.ShowLauncher = false;
			this.toolStripEx.Size = new System.Drawing.Size(532, 25);
			this.toolStripEx.State = Syncfusion.Windows.Forms.Tools.ToolStripEx.ToolStripExState.Normal;
			this.toolStripEx.TabIndex = 0;
			this.toolStripEx.TabStop = true;
			this.toolStripEx.Text = "toolStripEx";
			// 
			// companyToolStripLabel
			// 
			this.companyToolStripLabel.Name = "companyToolStripLabel";
			this.companyToolStripLabel.Size = new System.Drawing.Size(56, 22);
			this.companyToolStripLabel.Text = "&Company:";
			// 
			// companyToolStripComboBox
			// 
			this.companyToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.companyToolStripComboBox.Name = "companyToolStripComboBox";
			this.companyToolStripComboBox.Size = new System.Drawing.Size(403, 25);
			this.companyToolStripComboBox.Sorted = true;
			this.companyToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.companyToolStripComboBox_SelectedIndexChanged);
			// 
			// findFileToolStripButton
			// 
			this.findFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.findFileToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("findFileToolStripButton.Image")));
			this.findFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.findFileToolStripButton.Name = "findFileToolStripButton";
			this.findFileToolStripButton.Size = new System.Drawing.Size(62, 22);
			this.findFileToolStripButton.Text = "&Find File...";
			this.findFileToolStripButton.Click += new System.EventHandler(this.findFileToolStripButton_Click);
			// 
			// gridFacilitiesAgent
			// 
			this.gridFacilitiesAgent.BufferColumn = "";
			this.gridFacilitiesAgent.ControlColumns = "ControlColumns";
			this.gridFacilitiesAgent.FillLastColumn = true;
			this.gridFacilitiesAgent.GridHelp = "GridHelp";
			this.gridFacilitiesAgent.InstanceName = "GridFacilitiesAgent";
			this.gridFacilitiesAgent.RequiredColumns = "RequiredColumns";
			this.gridFacilitiesAgent.ResizeToFit = true;
			this.gridFacilitiesAgent.RowHeaderWidth = 20;
			this.gridFacilitiesAgent.SelectAll = true;
			// 
			// gridAgentOrganizer
			// 
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridFacilitiesAgent);
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridShowHideColumnAgent);
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridBestFitAdapterAgent);
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridColumnIndicatorsAgent);
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridColumnSaverAgent);
			this.gridAgentOrganizer.ActivationPipeline.Add(this.gridColumnDropListAgent);
			this.gridAgentOrganizer.BucketName = "File Security Setup";
			this.gridAgentOrganizer.ControlColumnsName = "ControlColumns";
			this.gridAgentOrganizer.DelayActivation = true;
			this.gridAgentOrganizer.Grid = this.gridDataBoundGrid;
			this.gridAgentOrganizer.GridName = "gridDataBoundGrid";
			this.gridAgentOrganizer.RequiredColumns.AddRange(new string[] {
				"FileName",
				"SRRLNAM"});
			this.gridAgentOrganizer.RequiredColumnsName = "RequiredColumns";
			this.gridAgentOrganizer.SettingsCoordinatorName = "File Security Setup";
			this.gridAgentOrganizer.workingSet = this.taskSession;
			// 
			// gridShowHideColumnAgent
			// 
			this.gridShowHideColumnAgent.ControlColumns = "ControlColumns";
			this.gridShowHideColumnAgent.InstanceName = "GridShowHideColumnAgent";
			this.gridShowHideColumnAgent.RequiredColumns = "RequiredColumns";
			// 
			// gridBestFitAdapterAgent
			// 
			this.gridBestFitAdapterAgent.ControlExtender = "ControlExtender";
			this.gridBestFitAdapterAgent.InstanceName = "GridBestFitAdapterAgent";
			// 
			// gridColumnIndicatorsAgent
			// 
			this.gridColumnIndicatorsAgent.ControlColumns = "ControlColumns";
			this.gridColumnIndicatorsAgent.DisplayHiddenColumnIndicator = true;
			this.gridColumnIndicatorsAgent.DisplayLockColumnIndicator = true;
			this.gridColumnIndicatorsAgent.DisplayTip = true;
			this.gridColumnIndicatorsAgent.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this.gridColumnIndicatorsAgent.InstanceName = "GridColumnIndicatorsAgent";
			this.gridColumnIndicatorsAgent.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// gridColumnSaverAgent
			// 
			this.gridColumnSaverAgent.InstanceName = "GridColumnSaverAgent";
			this.gridColumnSaverAgent.SettingsCoordinator = "File Security Setup";
			// 
			// gridColumnDropListAgent
			// 
			this.gridColumnDropListAgent.ColumnName = "SRRLNAM";
			this.gridColumnDropListAgent.DisplayMember = "SRRLNAM";
			this.gridColumnDropListAgent.EntityName = "SecurityRole";
			this.gridColumnDropListAgent.EntityService = "EntityServiceName";
			this.gridColumnDropListAgent.GridDropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoComplete;
			this.gridColumnDropListAgent.InstanceName = "GridColumnDropListAgent";
			this.gridColumnDropListAgent.OperationSet = "GetRolesForSelection";
			this.gridColumnDropListAgent.ValueMember = "SRRLNAM";
			// 
			// taskSession
			// 
			this.taskSession.Scope = Sage.AOF.WorkingSetScope.Task;
			// 
			// findFileInstructionLabel
			// 
			this.findFileInstructionLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.findFileInstructionLabel.Location = new System.Drawing.Point(10, 45);
			this.findFileInstructionLabel.Name = "findFileInstructionLabel";
			this.findFileInstructionLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.findFileInstructionLabel.Size = new System.Drawing.Size(532, 19);
			this.findFileInstructionLabel.TabIndex = 1;
			this.findFileInstructionLabel.Text = "If a file is not in the grid, click [Find File] to locate the file and add it to the grid.";
			// 
			// helpProvider
			// 
			this.helpProvider.FormHelpFile = "securityadm.chm";
			this.helpProvider.FormHelpTopicPage = "file_security_setup.htm";
			this.helpProvider.Parent = null;
			// 
			// FileSecurityForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 466);
			this.Controls.Add(this.gridPanel);
			this.Controls.Add(this.findFileInstructionLabel);
			this.Controls.Add(this.instructionsLabel);
			this.Controls.Add(this.buttonFlowLayoutPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(560, 500);
			this.Name = "FileSecurityForm";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Security Setup";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnHelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
			this.buttonFlowLayoutPanel.ResumeLayout(false);
			this.gridPanel.ResumeLayout(false);
			this.gridPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).EndInit();
			this.toolStripEx.ResumeLayout(false);
			this.toolStripEx.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
