/*
 * A fixed-size dialog for creating a job. The caller passes in the job number, which is shown
 * read-only, and the user enters a short name (up to 15 characters), a job name (up to 30) and a
 * status. Clicking OK checks that both names are present. On success it copies the entries into
 * the public string fields, and the status is stored as a one-based position rather than as its
 * text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using STOJobCost;

namespace Sage.Applications.SDataIntegration
{
	class CreateJobForm : Form
	{
		private Button m_ctlCancelButton;
		private Button m_ctlOKButton;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label label4;
        private const string m_strErrorTitle = "Error";
        private ComboBox m_ctlStatusComboBox;
        private TextBox m_ctlShortNameEditBox;
		private TextBox m_ctlNameEditBox;
		private TextBox m_ctlJobNumberEditBox;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These stay empty unless OK passes validation, so callers should read them only after the
		/// dialog returns OK.
		/// </summary>
		public string m_strName = "";
		public string m_strShortName = "";
		public string m_strStatus = "";

		public CreateJobForm( string strJobNumber )
		{
			InitializeComponent();

			m_ctlJobNumberEditBox.Text = strJobNumber;
			m_ctlStatusComboBox.Items.Add("Bid");
			m_ctlStatusComboBox.Items.Add("Refused");
			m_ctlStatusComboBox.Items.Add("Contract");
			m_ctlStatusComboBox.Items.Add("Current");
			m_ctlStatusComboBox.Items.Add("Complete");
			m_ctlStatusComboBox.Items.Add("Closed");
			// Index 3 is the fourth item added, so "Current" is preselected.
			m_ctlStatusComboBox.SelectedIndex = 3;

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CreateJobForm));
			this.m_ctlStatusComboBox = new System.Windows.Forms.ComboBox();
			this.m_ctlCancelButton = new System.Windows.Forms.Button();
			this.m_ctlOKButton = new System.Windows.Forms.Button();
			this.m_ctlShortNameEditBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_ctlJobNumberEditBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_ctlNameEditBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctlStatusComboBox
			// 
			this.m_ctlStatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ctlStatusComboBox.Location = new System.Drawing.Point(232, 16);
			this.m_ctlStatusComboBox.Name = "m_ctlStatusComboBox";
			this.m_ctlStatusComboBox.Size = new System.Drawing.Size(112, 21);
			this.m_ctlStatusComboBox.TabIndex = 9;
			// 
			// m_ctlCancelButton
			// 
			this.m_ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctlCancelButton.Location = new System.Drawing.Point(272, 120);
			this.m_ctlCancelButton.Name = "m_ctlCancelButton";
			this.m_ctlCancelButton.Size = new System.Drawing.Size(72, 23);
			this.m_ctlCancelButton.TabIndex = 5;
			this.m_ctlCancelButton.Text = "Cancel";
			// 
			// m_ctlOKButton
			// 
			this.m_ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctlOKButton.Location = new System.Drawing.Point(184, 120);
			this.m_ctlOKButton.Name = "m_ctlOKButton";
			this.m_ctlOKButton.Size = new System.Drawing.Size(72, 23);
			this.m_ctlOKButton.TabIndex = 4;
			this.m_ctlOKButton.Text = "OK";
			this.m_ctlOKButton.Click += new System.EventHandler(this.m_ctlOKButton_Click);
			// 
			// m_ctlShortNameEditBox
			// 
			this.m_ctlShortNameEditBox.Location = new System.Drawing.Point(80, 48);
			this.m_ctlShortNameEditBox.MaxLength = 15;
			this.m_ctlShortNameEditBox.Name = "m_ctlShortNameEditBox";
			this.m_ctlShortNameEditBox.Size = new System.Drawing.Size(264, 20);
			this.m_ctlShortNameEditBox.TabIndex = 1;
			this.m_ctlShortNameEditBox.Text = "";
			// 
			// label3
			// 
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Short Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Location = new System.Drawing.Point(184, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 8;
			this.label2.Text = "Status";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctlJobNumberEditBox
			// 
			this.m_ctlJobNumberEditBox.Location = new System.Drawing.Point(80, 16);
			this.m_ctlJobNumberEditBox.MaxLength = 10;
			this.m_ctlJobNumberEditBox.Name = "m_ctlJobNumberEditBox";
			this.m_ctlJobNumberEditBox.ReadOnly = true;
			this.m_ctlJobNumberEditBox.Size = new System.Drawing.Size(88, 20);
			this.m_ctlJobNumberEditBox.TabIndex = 7;
			this.m_ctlJobNumberEditBox.Text = "";
			// 
			// label1
			// 
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Location = new System.Drawing.Point(0, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 6;
			this.label1.Text = "Job Number";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctlNameEditBox
			// 
			this.m_ctlNameEditBox.Location = new System.Drawing.Point(80, 80);
			this.m_ctlNameEditBox.MaxLength = 30;
			this.m_ctlNameEditBox.Name = "m_ctlNameEditBox";
			this.m_ctlNameEditBox.Size = new System.Drawing.Size(264, 20);
			this.m_ctlNameEditBox.TabIndex = 3;
			this.m_ctlNameEditBox.Text = "";
			// 
			// label4
			// 
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.Location = new System.Drawing.Point(16, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 20);
			this.label4.TabIndex = 2;
			this.label4.Text = "Job Name";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// CreateJobForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 152);
			this.Controls.Add(this.m_ctlNameEditBox);
			this.Controls.Add(this.m_ctlShortNameEditBox);
			this.Controls.Add(this.m_ctlJobNumberEditBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.m_ctlStatusComboBox);
			this.Controls.Add(this.m_ctlCancelButton);
			this.Controls.Add(this.m_ctlOKButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateJobForm";
			this.Text = "Create Job";
			this.ResumeLayout(false);

		}


		private void m_ctlOKButton_Click(object sender, System.EventArgs e)
		{
			//
			// Check mandatory items first
			//
			if( m_ctlNameEditBox.Text.Length == 0 || 
				m_ctlShortNameEditBox.Text.Length == 0 )
			{
				MessageBox.Show( "A job name and a job short name must be specified.",
								 m_strErrorTitle );
				// The OK button's DialogResult is OK, which would close the form. Resetting it to
				// None keeps the dialog open so the user can fill in the names.
				this.DialogResult = DialogResult.None;
				return;
			}

			m_strName = m_ctlNameEditBox.Text;
			m_strShortName = m_ctlShortNameEditBox.Text;
			// If nothing is selected, SelectedIndex is -1, which is clamped to 0 here.
			int nStatusIndex = Math.Max( m_ctlStatusComboBox.SelectedIndex, 0 );

			// The status is stored as its one-based list position. "Current" at index 3 becomes
			// "4", and the clamped no-selection case becomes "1".
			m_strStatus = (nStatusIndex + 1).ToString();
		}
	}
}
