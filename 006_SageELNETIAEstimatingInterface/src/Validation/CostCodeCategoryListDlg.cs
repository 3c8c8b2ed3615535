/*
 * Shows a modal picker for a cost code or a category, taken either from the standard tables or
 * from the job tables of ValidationDataAccessor, and hands the chosen code back through
 * GetSelectedItem. The constructor only stores the dialog type, accessor and validation info. Load
 * sets the title, the label and the pad width, then calls doExecBindData, which also runs again
 * whenever a radio button changes. doExecBindData clears the columns, the formatting handler and
 * the binding, then lets the standard or job routine add columns and point bindingSource1 at a
 * table. Job lists are filtered by JCExtra and, for categories, also by JobCostPhase. OK or a
 * double-click stores the DataRow under the chosen grid row, and GetSelectedItem reads the code
 * column that matches the dialog type and the checked radio button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;

using Sage.ELNETIA.EstimatingInterface.Data;
using Sage.ELNETIA.EstimatingInterface.Validation.Checks;
using Sage.ELNETIA.EstimatingInterface.Properties;
using Sage.Business.ELNETIA;

namespace Sage.ELNETIA.EstimatingInterface.Validation
{
    /// <summary>
    /// Dialog for choosing a cost code or a category from the standard or job list.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    internal class CostCodeCategoryListDlg : Form
    {


        private System.ComponentModel.IContainer components;
        private Label label1;
        private RadioButton StandardRadioButton;
        private RadioButton JobRadioButton;
        private DataGridView dataGridView1;
        private PictureBox pictureBox1;
        private Button CancelBtn;
        private Button OKButton;



        /// <summary>
        /// Picks the cost code or category layout, title and return column; any value other than
        /// DialogType.CostCode is handled as a category.
        /// </summary>
        private DialogType m_dialogType;
        private ValidationDataAccessor m_dataAccessor;
        /// <summary>
        /// Null until OK or a double-click picks a row, and reset on every rebind, so switching
        /// between standard and job lists drops an earlier pick.
        /// </summary>
        private DataRow m_selectedRow;
        private BindingSource bindingSource1;
        /// <summary>
        /// Source of JCExtra and JobCostPhase, which filter the job lists and decide whether the
        /// extra column is shown.
        /// </summary>
        private BaseValidationInfo m_validationInfo;
        private FormattingService m_fs = new FormattingService();
        /// <summary>
        /// Width that code cells are left-padded to in dataGridView1_CellFormatting; it is set in
        /// Load before any binding happens.
        /// </summary>
        private int m_costCodeLength;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCodeCategoryListDlg));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.StandardRadioButton = new RadioButton();
            this.JobRadioButton = new RadioButton();
            this.dataGridView1 = new DataGridView();
            this.bindingSource1 = new BindingSource(this.components);
            this.pictureBox1 = new PictureBox();
            this.CancelBtn = new Button();
            this.OKButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // StandardRadioButton
            // 
            resources.ApplyResources(this.StandardRadioButton, "StandardRadioButton");
            this.StandardRadioButton.Checked = true;
            this.StandardRadioButton.Name = "StandardRadioButton";
            this.StandardRadioButton.TabStop = true;
            this.StandardRadioButton.UseVisualStyleBackColor = true;
            this.StandardRadioButton.CheckedChanged += new EventHandler(this.StandardRadioButton_CheckedChanged);
            // 
            // JobRadioButton
            // 
            resources.ApplyResources(this.JobRadioButton, "JobRadioButton");
            this.JobRadioButton.Name = "JobRadioButton";
            this.JobRadioButton.UseVisualStyleBackColor = true;
            this.JobRadioButton.CheckedChanged += new EventHandler(this.JobRadioButton_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.DataSource = this.bindingSource1;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new EventHandler(this.CancelButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // CostCodeCategoryListDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.JobRadioButton);
            this.Controls.Add(this.StandardRadioButton);
            this.Controls.Add(this.label1);
            this.DataBindings.Add(new Binding("Location", Settings.Default, "LastLocation_CostCodeCategoryListDlg", true, DataSourceUpdateMode.OnPropertyChanged));
            this.Location = Settings.Default.LastLocation_CostCodeCategoryListDlg;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CostCodeCategoryListDlg";
            this.Load += new EventHandler(this.CostCodeCategoryListDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dialogType"></param>
        /// <param name="dataAccessor"></param>
        public CostCodeCategoryListDlg(DialogType dialogType, ValidationDataAccessor dataAccessor, BaseValidationInfo info)
        {
            m_dialogType = dialogType;
            m_dataAccessor = dataAccessor;
            m_validationInfo = info;

            // StandardRadioButton is checked before its CheckedChanged handler is attached, so no
            // rebind runs during construction; the grid is first filled in Load.
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string GetSelectedItem()
        {
            // An empty string means nothing was picked, for example after Cancel.
            if (m_selectedRow == null)
            {
                return "";
            }
            // Standard tables hold codes in SPHASE or SCAT and job tables in PHASE or CAT. The
            // radio button is read at call time, which still matches the bound table because any
            // rebind clears m_selectedRow. A DBNull cell gives null through the as cast.
            if (m_dialogType == DialogType.CostCode)
            {
                if (StandardRadioButton.Checked)
                {
                    return m_selectedRow["SPHASE"] as String;
                }
                else
                {
                    return m_selectedRow["PHASE"] as String;
                }
            }
            else // Category
            {
                if (StandardRadioButton.Checked)
                {
                    return m_selectedRow["SCAT"] as String;
                }
                else
                {
                    return m_selectedRow["CAT"] as String;
                }
            }
        }

        /// <summary>
        /// Handle the OK button's click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the filtered list is empty or nothing is focused; the
            // dialog then warns and stays open.
            if (dataGridView1.CurrentCell != null)
            {
                setSelectedItem(dataGridView1.CurrentCell.RowIndex);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // Tell the user to select a item or to cancel.
                MessageBox.Show(this, Resources.Strings.NoGridItemSelectedMsg, Resources.Strings.NoGridItemSelectedMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handle the Cancel button's click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handle the user double-clicking an item to select it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1, which leaves m_selectedRow null,
            // so the dialog still closes with OK but GetSelectedItem returns an empty string.
            setSelectedItem(e.RowIndex);

            // Done, close up shop.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Get the column for the specified index into the grid data set.
        /// </summary>
        /// <param name="index"></param>
        private void setSelectedItem(int index)
        {
            // The row is cleared first, so an out-of-range index or an item that is not a
            // DataRowView leaves no selection.
            m_selectedRow = null;

            if (index >= 0)
            {
                // The index counts rows of bindingSource1 after its Sort and Filter, which is the
                // order the grid shows.
                if (index < bindingSource1.List.Count)
                {
                    DataRowView row = bindingSource1[index] as DataRowView;
                    if (row != null)
                    {
                        m_selectedRow = row.Row;
                    }
                }
            }
        }

        private void CostCodeCategoryListDlg_Load(object sender, EventArgs e)
        {
            // The pad width comes from GetCustomLength(18, 0) and must be set before
            // doExecBindData attaches the CellFormatting handler.
            m_costCodeLength = m_fs.GetCustomLength(18, 0); 
            // Setup titles and labels
            if (m_dialogType == DialogType.CostCode)
            {
                this.Text = m_fs.ReplaceDescriptions(Resources.Strings.ChooseCostCodeDlgTitle);
                // The resource text of label1 works as a format string whose {0} and {1} receive
                // these tokens; ReplaceDescriptions then swaps the tokens for display text.
                label1.Text = m_fs.ReplaceDescriptions(String.Format(CultureInfo.CurrentCulture, label1.Text, "[18LP]", "[18L]"));
            }
            else // Category
            {
                this.Text = m_fs.ReplaceDescriptions(Resources.Strings.ChooseCategoryDlgTitle);
                label1.Text = m_fs.ReplaceDescriptions(String.Format(CultureInfo.CurrentCulture, label1.Text, "[12LP]", "[12L]"));
            }
            // Bind the list data.
            doExecBindData();
        }

        /// <summary>
        /// This performs the query and subsequent data binding.
        /// </summary>
        private void doExecBindData()
        {
            // Reset the selection and binding.
            m_selectedRow = null;

            dataGridView1.Columns.Clear();
            // Removing the handler first keeps each rebind from adding another subscription;
            // removing one that is not attached does nothing.
            dataGridView1.CellFormatting -= new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            bindingSource1.Sort = null;
            bindingSource1.DataMember = null;
            bindingSource1.DataSource = null;
            // Clearing Filter and Sort keeps a standard table from inheriting the job filter of
            // the previous binding.
            bindingSource1.Filter = "";

            // Check to see which type of list we'll be displaying.
            if (StandardRadioButton.Checked)
            {
                doExecStandardBindData();
            }
            else
            {
                doExecJobBindData();
            }
            // The columns are set up after binding; binding again makes the grid map them.
            dataGridView1.DataSource = null;
            // Setting DataSource to null and back makes the grid map the newly added columns
            // through their DataPropertyName.
            dataGridView1.DataSource = bindingSource1;
        }

        /// <summary>
        /// This performs the query and subsequent data binding.
        /// </summary>
        private void doExecStandardBindData()
        {
            // The standard lists show two columns, a code and a description.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());

            // Set table style params below
            int columnWidth = dataGridView1.ClientRectangle.Width; // virtual width of all columns
            if (m_dialogType == DialogType.CostCode)
            {
                // Configure the grid columns.
                // Cost code column
                dataGridView1.Columns[0].DataPropertyName = "SPHASE";
                dataGridView1.Columns[0].HeaderText = m_fs.ReplaceDescriptions("[18I]");
                dataGridView1.Columns[0].Name = "phaseDataGridViewTextBoxColumn";
                dataGridView1.Columns[0].ReadOnly = true;
                // Column widths are fractions of the grid's client width, for example 500 pixels
                // gives 150 and 350; the Fill mode on the description column takes up any rounding
                // remainder.
                dataGridView1.Columns[0].Width = (int)(0.3f * (float)columnWidth);
                dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Description column
                dataGridView1.Columns[1].DataPropertyName = "SPDESC";
                dataGridView1.Columns[1].HeaderText = "Description";
                dataGridView1.Columns[1].Name = "descDataGridViewTextBoxColumn";
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[1].Width = (int)(0.7f * (float)columnWidth);
                dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Bind to the grid.
                bindingSource1.DataSource = m_dataAccessor.JCStdCostCodeTable;
                // Only the cost code list needs padding, because its code column is named
                // phaseDataGridViewTextBoxColumn.
                dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            }
            else // Category
            {
                // Configure the grid columns.
                // Category column
                dataGridView1.Columns[0].DataPropertyName = "SCAT";
                dataGridView1.Columns[0].HeaderText = m_fs.ReplaceDescriptions("[12I]");
                dataGridView1.Columns[0].Name = "catDataGridViewTextBoxColumn";
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[0].Width = (int)(0.3f * (float)columnWidth);
                // Description column
                dataGridView1.Columns[1].DataPropertyName = "SCDESC";
                dataGridView1.Columns[1].HeaderText = "Description";
                dataGridView1.Columns[1].Name = "catDescDataGridViewTextBoxColumn";
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[1].Width = (int)(0.7f * (float)columnWidth);
                dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Bind to the grid.
                bindingSource1.DataSource = m_dataAccessor.JCStdCatTable;
                // Categories are sorted by code, while standard cost codes keep the table's own
                // order.
                bindingSource1.Sort = "SCAT ASC";
            }
        }

        /// <summary>
        /// This performs the query and subsequent data binding.
        /// </summary>
        private void doExecJobBindData()
        {
            // The job lists start with three columns, and the category layout adds a fourth at the
            // next add.
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());

            // Set table style params below
            int columnWidth = dataGridView1.ClientRectangle.Width; // virtual width of all columns
            if (m_dialogType == DialogType.CostCode)
            {
                // Configure the grid columns.
                // Extra column
                dataGridView1.Columns[0].DataPropertyName = "PEXTRA";
                dataGridView1.Columns[0].HeaderText = "Extra"; 
                dataGridView1.Columns[0].Name = "extraDataGridViewTextBoxColumn";
                dataGridView1.Columns[0].ReadOnly = true;
                // The shares are 20, 30 and 50 percent; the category layout below uses 15, 25, 10
                // and 50.
                dataGridView1.Columns[0].Width = (int)(0.2f * (float)columnWidth);
                // Cost code column
                dataGridView1.Columns[1].DataPropertyName = "PHASE";
                dataGridView1.Columns[1].HeaderText = m_fs.ReplaceDescriptions("[18I]"); 
                dataGridView1.Columns[1].Name = "phaseDataGridViewTextBoxColumn";
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[1].Width = (int)(0.3f * (float)columnWidth);
                dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Description column
                dataGridView1.Columns[2].DataPropertyName = "PDESC";
                dataGridView1.Columns[2].HeaderText = "Description";
                dataGridView1.Columns[2].Name = "descDataGridViewTextBoxColumn";
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[2].Width = (int)(0.5f * (float)columnWidth);
                dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Bind to the grid.
                bindingSource1.DataSource = m_dataAccessor.JCCostCodeTable;
                // Only rows whose extra matches the validation info are kept. For example, a
                // JCExtra of A'1 becomes the filter PEXTRA = 'A''1'.
                bindingSource1.Filter = "PEXTRA = '" + escapeFilterValue(m_validationInfo.JCExtra) + "'";
                dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
            }
            else // Category
            {
                // The fourth column is for the category description, after the extra, cost code
                // and category columns.
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                // Configure the grid columns.
                // Extra column
                dataGridView1.Columns[0].DataPropertyName = "CEXTRA";
                dataGridView1.Columns[0].HeaderText = "Extra";
                dataGridView1.Columns[0].Name = "extraDataGridViewTextBoxColumn";
                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[0].Width = (int)(0.15f * (float)columnWidth);
                // Cost code column
                dataGridView1.Columns[1].DataPropertyName = "CPHASE";
                dataGridView1.Columns[1].HeaderText = m_fs.ReplaceDescriptions("[18I]");  
                dataGridView1.Columns[1].Name = "phaseDataGridViewTextBoxColumn";
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[1].Width = (int)(0.25f * (float)columnWidth);
                dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Category column
                dataGridView1.Columns[2].DataPropertyName = "CAT";
                dataGridView1.Columns[2].HeaderText = m_fs.ReplaceDescriptions("[12I]");
                dataGridView1.Columns[2].Name = "catDataGridViewTextBoxColumn";
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[2].Width = (int)(0.1f * (float)columnWidth);
                // Description column
                dataGridView1.Columns[3].DataPropertyName = "CDESC";
                dataGridView1.Columns[3].HeaderText = "Description";
                dataGridView1.Columns[3].Name = "descDataGridViewTextBoxColumn";
                dataGridView1.Columns[3].ReadOnly = true;
                dataGridView1.Columns[3].Width = (int)(0.5f * (float)columnWidth);
                dataGridView1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Bind to the grid.
                bindingSource1.DataSource = m_dataAccessor.JCCatTable;
                // Categories are limited to the current extra and cost code, so the list shows
                // only the categories set up under that pair.
                bindingSource1.Filter = "CEXTRA = '" + escapeFilterValue(m_validationInfo.JCExtra) + "' AND CPHASE = '" + escapeFilterValue(m_validationInfo.JobCostPhase) + "'";
                bindingSource1.Sort = "CAT ASC";
            }

            // If no extras used, hide extra column.
            if (m_validationInfo.JCExtra.Length == 0)
            {
                // Column 0 is the extra column in both job layouts, so it is hidden when no extra
                // is in use.
                dataGridView1.Columns[0].Visible = false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can be used as a filter string literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeFilterValue(string value)
        {
            // Null passes through unchanged; joined into the filter text it acts as an empty
            // string, which gives a filter such as PEXTRA = ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// This method formats the phase column 
        /// based on the phase length.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns are matched by Name, which both cost code layouts give to their code column.
            // For example, with m_costCodeLength 10, the value "123" becomes seven spaces followed
            // by "123"; longer values are not cut.
            if (e.Value != null && dataGridView1.Columns[e.ColumnIndex].Name == "phaseDataGridViewTextBoxColumn")
            {
                e.Value = e.Value.ToString().PadLeft(m_costCodeLength);
                // Setting FormattingApplied tells the grid to show the padded text as it is.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// The data type changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh the list.
            doExecBindData();
        }

        /// <summary>
        /// The data type changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Refresh the list.
            doExecBindData();
        }
    }
}
