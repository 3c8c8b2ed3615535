/*
 * Shows a grid of data files that take part in security and lets the user pick one of them on
 * disk. The caller constructs the form, calls Initialize to fill and bind the grid, may set
 * DataFolderPath, and then shows the form modally. When OK is clicked, the selected row's
 * application, file type and extension shape an OpenFileDialog. Choosing a file closes the form
 * with OK and exposes Application, FileType and File, while cancelling that dialog closes the form
 * with Cancel and clears Application and FileType.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Formatting;
using Sage.Business.ELNETIA;
using Sage.MINOVIO.ApplicationAccessor;
using Sage.MINOVIO.DataFileInformationAccessor;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
	/// <summary>
	/// Form to prompt user to locate a file from a list of all known
	/// data files.
	/// </summary>
	internal class FindFileForm : Form
	{
		/// <summary>
		/// Column names shared by CreateDataTable, which defines the table, and Initialize, which
		/// fills its rows; the names must match, or indexing a DataRow by name throws.
		/// </summary>
		private const string APPLICATION_NAME = "ApplicationFullName";
		private const string FILE_TYPE = "FileType";
		private const string FILE_EXTENSION = "FileExtension";


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label instructionLabel;
		private System.Windows.Forms.FlowLayoutPanel buttonFlowLayoutPanel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private GridDataBoundGrid gridDataBoundGrid;

		/// <summary>
		/// Used only as the open dialog's starting folder, so it stays empty unless DataFolderPath
		/// is set before OK is clicked.
		/// </summary>
		private string _dataFolderPath = string.Empty;
		private string _application = string.Empty;
		private string _fileType = string.Empty;
		/// <summary>
		/// Stays empty until a file is chosen in the open dialog; a cancelled dialog does not
		/// change it.
		/// </summary>
		private string _file = string.Empty;

		private GridAgentOrganizer gridAgentOrganizer;
        private GridFacilitiesAgent gridFacilitiesAgent;
        private GridReadOnlyAgent gridReadOnlyAgent;
		private TaskSession taskSession;
		private GridBoundColumn applicationGridBoundColumn;
		private GridBoundColumn fileTypeGridBoundColumn;
		private GridBoundColumn fileExtensionGridBoundColumn;

		/// <summary>
		/// Class constructor
		/// </summary>
		public FindFileForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Populate DataGrid on this interface.
        /// </summary>
        public void Initialize(IConnectionInfo connectionInfo)
        {
            System.Collections.ArrayList archiveTables = DataFileInformationAccessor.DataFileInformationRecords;
            DataTable dataTable = CreateDataTable();
            FileLocationServices fileServices = new FileLocationServices(connectionInfo);
            for (int index = 0; index < archiveTables.Count; index++)
            {
                IDataFileInformationRecord dataFileRecord = archiveTables[index] as IDataFileInformationRecord;
                if (!dataFileRecord.NoSecurity && fileServices.IsFileNamed(dataFileRecord.FileExtension) && !dataFileRecord.NoDict)
                {
                    DataRow dataRow = dataTable.NewRow();
                    // The abbreviation is resolved to the full application name shown in the first
                    // column, and the file type is stored with initial capitals.
                    IApplication application = ApplicationAccessor.GetApplicationByAbbrev(dataFileRecord.ApplicationAbbreviation);
                    dataRow[APPLICATION_NAME] = application.ApplicationFullName;
                    dataRow[FILE_TYPE] = StringFormatHelper.InitialCaps(dataFileRecord.FileType);
                    dataRow[FILE_EXTENSION] = dataFileRecord.FileExtension;
                    dataTable.Rows.Add(dataRow);
                }
            }
            // AcceptChanges marks the added rows as unchanged before the table is bound. The agent
            // organizer is set in the designer to delay activation, so it is activated only here,
            // after the grid has its data source.
            dataTable.AcceptChanges();
            gridDataBoundGrid.DataSource = dataTable;
            gridAgentOrganizer.Activate();
        }

		/// <summary>
		/// Initialize the DataTable that will be bound to the grid.
		/// </summary>
		/// <returns></returns>
		private DataTable CreateDataTable()
		{
			DataTable dataTable = new DataTable();
			
			DataColumn applicationColumn = new DataColumn(APPLICATION_NAME, typeof(string));
			dataTable.Columns.Add(applicationColumn);
			
			DataColumn fileTypeColumn = new DataColumn(FILE_TYPE, typeof(string));
			dataTable.Columns.Add(fileTypeColumn);
			
			DataColumn fileExtensionColumn = new DataColumn(FILE_EXTENSION, typeof(string));
			dataTable.Columns.Add(fileExtensionColumn);
			
			return dataTable;
		}

		/// <summary>
		/// Set data folder location.
		/// </summary>
		public string DataFolderPath
		{
			set
			{
				this._dataFolderPath = value;
			}
		}

		/// <summary>
		/// Get application name.
		/// </summary>
		public string Application
		{
			get
			{
				return this._application;
			}
		}

		/// <summary>
		/// Get file type.
		/// </summary>
		public string FileType
		{
			get
			{
				return this._fileType;
			}
		}

		/// <summary>
		/// Get file name.
		/// </summary>
		public string File
		{
			get
			{
				return this._file;
			}
		}

        /// <summary>
        /// Handle click event for OK button.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Grid columns 1 to 3 of the selected row hold application, file type and extension,
            // in the order the bound columns were added.
            int selectedRowIndex = GridUtility.GetSelectedRow(gridDataBoundGrid);
            this._application = gridDataBoundGrid[selectedRowIndex, 1].CellValue.ToString();
            this._fileType = gridDataBoundGrid[selectedRowIndex, 2].CellValue.ToString();
            this._fileType = StringFormatHelper.InitialCaps(this._fileType);
            string fileExtension = gridDataBoundGrid[selectedRowIndex, 3].CellValue.ToString();
            // Application and file type must be stored before this call, because the dialog's
            // filter text is formatted from those two fields.
            OpenFileDialog openFileDialog = this.InitializeOpenFileDialog(fileExtension);
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Setting DialogResult closes this modal form. The OK button has no DialogResult
                // of its own, so the form stays open until this handler assigns one.
                this.DialogResult = DialogResult.OK;
                this._file = openFileDialog.FileName;
            }
            else if (result == DialogResult.Cancel)
            {
                // Cancelling the file dialog also closes this form, and it clears the chosen
                // application and type so callers see no partial selection.
                this.DialogResult = DialogResult.Cancel;
                this._application = string.Empty;
                this._fileType = string.Empty;
            }
        }

        /// <summary>
        /// Set up OpenFileDialog window.
        /// </summary>
        /// <param name="fileExtension">Filter extension</param>
        /// <returns>OpenFileDialog object.</returns>
        private OpenFileDialog InitializeOpenFileDialog(string fileExtension)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The dialog accepts only a single existing file and uses the row's extension as the
            // default. Its filter comes from the localized format string, with application, type
            // and extension as arguments 0 to 2.
            openFileDialog.CheckFileExists = true;
            openFileDialog.DefaultExt = fileExtension;
            openFileDialog.Filter = string.Format(CultureInfo.CurrentCulture, Strings.FileSecuritySetup_FindFile_OpenFileDialogFilter, _application, _fileType, fileExtension);
            openFileDialog.InitialDirectory = this._dataFolderPath;
            openFileDialog.Multiselect = false;
            openFileDialog.SupportMultiDottedExtensions = false;
            openFileDialog.Title = Strings.FileSecuritySetup_FindFileWindowTitle;
            return openFileDialog;
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when disposing is true, not on the
            // finalizer path.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindFileForm));
            this.instructionLabel = new System.Windows.Forms.Label();
            this.buttonFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.gridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.applicationGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.fileTypeGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.fileExtensionGridBoundColumn = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
            this.gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
            this.gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
            this.gridReadOnlyAgent = new Sage.Windows.Forms.AOF.GridReadOnlyAgent();
            this.taskSession = new Sage.AOF.TaskSession();
            this.buttonFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).BeginInit();
            this.SuspendLayout();
            // 
            // instructionLabel
            // 
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            // 
            // buttonFlowLayoutPanel
            // 
            this.buttonFlowLayoutPanel.Controls.Add(this.cancelButton);
            this.buttonFlowLayoutPanel.Controls.Add(this.okButton);
            resources.ApplyResources(this.buttonFlowLayoutPanel, "buttonFlowLayoutPanel");
            this.buttonFlowLayoutPanel.Name = "buttonFlowLayoutPanel";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // gridDataBoundGrid
            // 
            this.gridDataBoundGrid.AllowDragSelectedCols = true;
            resources.ApplyResources(this.gridDataBoundGrid, "gridDataBoundGrid");
            this.gridDataBoundGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.applicationGridBoundColumn,
            this.fileTypeGridBoundColumn,
            this.fileExtensionGridBoundColumn});
            this.gridDataBoundGrid.Name = "gridDataBoundGrid";
            this.gridDataBoundGrid.OptimizeInsertRemoveCells = true;
            this.gridDataBoundGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gridDataBoundGrid.SmartSizeBox = false;
            this.gridDataBoundGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.gridDataBoundGrid.UseListChangedEvent = true;
            // 
            // applicationGridBoundColumn
            // 
            resources.ApplyResources(this.applicationGridBoundColumn, "applicationGridBoundColumn");
            // 
            // fileTypeGridBoundColumn
            // 
            resources.ApplyResources(this.fileTypeGridBoundColumn, "fileTypeGridBoundColumn");
            // 
            // fileExtensionGridBoundColumn
            // 
            resources.ApplyResources(this.fileExtensionGridBoundColumn, "fileExtensionGridBoundColumn");
            // 
            // gridAgentOrganizer
            // 
            this.gridAgentOrganizer.ActivationPipeline.Add(this.gridFacilitiesAgent);
            this.gridAgentOrganizer.ActivationPipeline.Add(this.gridReadOnlyAgent);
            this.gridAgentOrganizer.BucketName = "";
            this.gridAgentOrganizer.ControlColumns.AddRange(new string[] {
            resources.GetString("gridAgentOrganizer.ControlColumns")});
            this.gridAgentOrganizer.ControlColumnsName = "ControlColumns";
            this.gridAgentOrganizer.DelayActivation = true;
            this.gridAgentOrganizer.Grid = this.gridDataBoundGrid;
            this.gridAgentOrganizer.GridName = "gridDataBoundGrid";
            this.gridAgentOrganizer.RequiredColumnsName = "RequiredColumns";
            this.gridAgentOrganizer.SettingsCoordinatorName = "";
            this.gridAgentOrganizer.workingSet = this.taskSession;
            // 
            // gridFacilitiesAgent
            // 
            resources.ApplyResources(this.gridFacilitiesAgent, "gridFacilitiesAgent");
            // 
            // gridReadOnlyAgent
            // 
            resources.ApplyResources(this.gridReadOnlyAgent, "gridReadOnlyAgent");
            // 
            // taskSession
            // 
            this.taskSession.Scope = Sage.AOF.WorkingSetScope.Task;
            // 
            // FindFileForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.gridDataBoundGrid);
            this.Controls.Add(this.buttonFlowLayoutPanel);
            this.Controls.Add(this.instructionLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindFileForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.buttonFlowLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
