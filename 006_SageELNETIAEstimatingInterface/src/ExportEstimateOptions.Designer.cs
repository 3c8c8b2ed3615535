using System;
using System.Windows.Forms;
using Sage.Business;
using Sage.Business.ELNETIA;

namespace Sage.ELNETIA.EstimatingInterface
{
	partial class ExportEstimateOptions
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label ExplainationLabel;
		private System.Windows.Forms.Label RoundLabel;
		private System.Windows.Forms.RadioButton RoundYesRadioButton;
		private System.Windows.Forms.RadioButton RoundNoRadioButton;
		private System.Windows.Forms.CheckBox MapCheckBox;
		private System.Windows.Forms.Label SortLevelLabel;
		private System.Windows.Forms.ComboBox SortLevelComboBox;
		private System.Windows.Forms.GroupBox WBSGroupBox;
		private System.Windows.Forms.RadioButton AllWBSRadioButton;
		private System.Windows.Forms.RadioButton SelectedWBSRadioButton;
		private System.Windows.Forms.TextBox WBSTextBox;
		private System.Windows.Forms.Button WBSbtn;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button HelpBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button Okbutton;
		private Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent persistWindowStateComponent1;
		private System.Windows.Forms.Panel panel2;
		private Sage.UI.Help.HelpProvider helpProvider;
		private System.Windows.Forms.Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (disposing )
			{
                if(components != null)
                    components.Dispose();
            } 
			base.Dispose(disposing);
			
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportEstimateOptions));
			this.ExplainationLabel = new System.Windows.Forms.Label();
			this.RoundLabel = new System.Windows.Forms.Label();
			this.RoundYesRadioButton = new System.Windows.Forms.RadioButton();
			this.RoundNoRadioButton = new System.Windows.Forms.RadioButton();
			this.MapCheckBox = new System.Windows.Forms.CheckBox();
			this.SortLevelLabel = new System.Windows.Forms.Label();
			this.SortLevelComboBox = new System.Windows.Forms.ComboBox();
			this.WBSGroupBox = new System.Windows.Forms.GroupBox();
			this.WBSbtn = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.WBSTextBox = new System.Windows.Forms.TextBox();
			this.SelectedWBSRadioButton = new System.Windows.Forms.RadioButton();
			this.AllWBSRadioButton = new System.Windows.Forms.RadioButton();
			this.HelpBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.Okbutton = new System.Windows.Forms.Button();
			this.persistWindowStateComponent1 = new Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.helpProvider = new Sage.UI.Help.HelpProvider(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.WBSGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ExplainationLabel
			// 
			resources.ApplyResources(this.ExplainationLabel, "ExplainationLabel");
			this.helpProvider.SetHelpFile(this.ExplainationLabel, null);
			this.helpProvider.SetHelpPage(this.ExplainationLabel, null);
			this.ExplainationLabel.Name = "ExplainationLabel";
			// 
			// RoundLabel
			// 
			resources.ApplyResources(this.RoundLabel, "RoundLabel");
			this.helpProvider.SetHelpFile(this.RoundLabel, null);
			this.helpProvider.SetHelpPage(this.RoundLabel, null);
			this.RoundLabel.Name = "RoundLabel";
			this.RoundLabel.Tag = "1";
			// 
			// RoundYesRadioButton
			// 
			resources.ApplyResources(this.RoundYesRadioButton, "RoundYesRadioButton");
			this.helpProvider.SetHelpFile(this.RoundYesRadioButton, null);
			this.helpProvider.SetHelpPage(this.RoundYesRadioButton, null);
			this.RoundYesRadioButton.Name = "RoundYesRadioButton";
			this.RoundYesRadioButton.Tag = "2";
			this.RoundYesRadioButton.UseVisualStyleBackColor = true;
			// 
			// RoundNoRadioButton
			// 
			resources.ApplyResources(this.RoundNoRadioButton, "RoundNoRadioButton");
			this.RoundNoRadioButton.Checked = true;
			this.helpProvider.SetHelpFile(this.RoundNoRadioButton, null);
			this.helpProvider.SetHelpPage(this.RoundNoRadioButton, null);
			this.RoundNoRadioButton.Name = "RoundNoRadioButton";
			this.RoundNoRadioButton.TabStop = true;
			this.RoundNoRadioButton.Tag = "3";
			this.RoundNoRadioButton.UseVisualStyleBackColor = true;
			// 
			// MapCheckBox
			// 
			resources.ApplyResources(this.MapCheckBox, "MapCheckBox");
			this.helpProvider.SetHelpFile(this.MapCheckBox, null);
			this.helpProvider.SetHelpPage(this.MapCheckBox, null);
			this.MapCheckBox.Name = "MapCheckBox";
			this.MapCheckBox.Tag = "7";
			this.MapCheckBox.UseVisualStyleBackColor = true;
			this.MapCheckBox.CheckedChanged += new System.EventHandler(this.MapCheckBox_CheckedChanged);
			// 
			// SortLevelLabel
			// 
			resources.ApplyResources(this.SortLevelLabel, "SortLevelLabel");
			this.helpProvider.SetHelpFile(this.SortLevelLabel, null);
			this.helpProvider.SetHelpPage(this.SortLevelLabel, null);
			this.SortLevelLabel.Name = "SortLevelLabel";
			// 
			// SortLevelComboBox
			// 
			resources.ApplyResources(this.SortLevelComboBox, "SortLevelComboBox");
			this.SortLevelComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.SortLevelComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.SortLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpFile(this.SortLevelComboBox, null);
			this.helpProvider.SetHelpPage(this.SortLevelComboBox, null);
			this.SortLevelComboBox.Items.AddRange(new object[] {
            resources.GetString("SortLevelComboBox.Items"),
            resources.GetString("SortLevelComboBox.Items1"),
            resources.GetString("SortLevelComboBox.Items2"),
            resources.GetString("SortLevelComboBox.Items3"),
            resources.GetString("SortLevelComboBox.Items4")});
			this.SortLevelComboBox.Name = "SortLevelComboBox";
			this.SortLevelComboBox.Tag = "8";
			this.SortLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.SortLevelComboBox_SelectedIndexChanged);
			// 
			// WBSGroupBox
			// 
			resources.ApplyResources(this.WBSGroupBox, "WBSGroupBox");
			this.WBSGroupBox.Controls.Add(this.WBSbtn);
			this.WBSGroupBox.Controls.Add(this.WBSTextBox);
			this.WBSGroupBox.Controls.Add(this.SelectedWBSRadioButton);
			this.WBSGroupBox.Controls.Add(this.AllWBSRadioButton);
			this.helpProvider.SetHelpFile(this.WBSGroupBox, null);
			this.helpProvider.SetHelpPage(this.WBSGroupBox, null);
			this.WBSGroupBox.Name = "WBSGroupBox";
			this.WBSGroupBox.TabStop = false;
			// 
			// WBSbtn
			// 
			resources.ApplyResources(this.WBSbtn, "WBSbtn");
			this.helpProvider.SetHelpFile(this.WBSbtn, null);
			this.helpProvider.SetHelpPage(this.WBSbtn, null);
			this.WBSbtn.ImageList = this.imageList1;
			this.WBSbtn.Name = "WBSbtn";
			this.WBSbtn.Tag = "12";
			this.WBSbtn.UseVisualStyleBackColor = true;
			this.WBSbtn.Click += new System.EventHandler(this.WBSbtn_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "LISTBTN16x16.BMP");
			// 
			// WBSTextBox
			// 
			resources.ApplyResources(this.WBSTextBox, "WBSTextBox");
			this.helpProvider.SetHelpFile(this.WBSTextBox, null);
			this.helpProvider.SetHelpPage(this.WBSTextBox, null);
			this.WBSTextBox.Name = "WBSTextBox";
			this.WBSTextBox.Tag = "11";
			// 
			// SelectedWBSRadioButton
			// 
			resources.ApplyResources(this.SelectedWBSRadioButton, "SelectedWBSRadioButton");
			this.helpProvider.SetHelpFile(this.SelectedWBSRadioButton, null);
			this.helpProvider.SetHelpPage(this.SelectedWBSRadioButton, null);
			this.SelectedWBSRadioButton.Name = "SelectedWBSRadioButton";
			this.SelectedWBSRadioButton.TabStop = true;
			this.SelectedWBSRadioButton.Tag = "10";
			this.SelectedWBSRadioButton.UseVisualStyleBackColor = true;
			this.SelectedWBSRadioButton.CheckedChanged += new System.EventHandler(this.SelectedWBSRadioButton_CheckedChanged);
			// 
			// AllWBSRadioButton
			// 
			resources.ApplyResources(this.AllWBSRadioButton, "AllWBSRadioButton");
			this.AllWBSRadioButton.Checked = true;
			this.helpProvider.SetHelpFile(this.AllWBSRadioButton, null);
			this.helpProvider.SetHelpPage(this.AllWBSRadioButton, null);
			this.AllWBSRadioButton.Name = "AllWBSRadioButton";
			this.AllWBSRadioButton.TabStop = true;
			this.AllWBSRadioButton.Tag = "9";
			this.AllWBSRadioButton.UseVisualStyleBackColor = true;
			// 
			// HelpBtn
			// 
			resources.ApplyResources(this.HelpBtn, "HelpBtn");
			this.HelpBtn.CausesValidation = false;
			this.helpProvider.SetHelpFile(this.HelpBtn, null);
			this.helpProvider.SetHelpPage(this.HelpBtn, null);
			this.HelpBtn.Name = "HelpBtn";
			this.HelpBtn.Tag = "15";
			this.HelpBtn.UseVisualStyleBackColor = true;
			this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
			// 
			// CancelBtn
			// 
			resources.ApplyResources(this.CancelBtn, "CancelBtn");
			this.CancelBtn.CausesValidation = false;
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpFile(this.CancelBtn, null);
			this.helpProvider.SetHelpPage(this.CancelBtn, null);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Tag = "14";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// Okbutton
			// 
			resources.ApplyResources(this.Okbutton, "Okbutton");
			this.Okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpFile(this.Okbutton, null);
			this.helpProvider.SetHelpPage(this.Okbutton, null);
			this.Okbutton.Name = "Okbutton";
			this.Okbutton.Tag = "13";
			this.Okbutton.UseVisualStyleBackColor = true;
			this.Okbutton.Click += new System.EventHandler(this.Okbutton_Click);
			// 
			// persistWindowStateComponent1
			// 
			this.persistWindowStateComponent1.Form = this;
			this.persistWindowStateComponent1.PersistenceEnabled = true;
			this.persistWindowStateComponent1.SettingsFolderName = "Sage.ELNETIA.EstimatingInterface";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RoundNoRadioButton);
			this.panel2.Controls.Add(this.RoundLabel);
			this.panel2.Controls.Add(this.RoundYesRadioButton);
			this.helpProvider.SetHelpFile(this.panel2, null);
			this.helpProvider.SetHelpPage(this.panel2, null);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// helpProvider
			// 
			this.helpProvider.FormHelpFile = null;
			this.helpProvider.FormHelpTopicPage = null;
			this.helpProvider.Parent = null;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.helpProvider.SetHelpFile(this.label1, null);
			this.helpProvider.SetHelpPage(this.label1, null);
			this.label1.Name = "label1";
			// 
			// ExportEstimateOptions
			// 
			this.AcceptButton = this.Okbutton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.Okbutton);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.HelpBtn);
			this.Controls.Add(this.WBSGroupBox);
			this.Controls.Add(this.SortLevelComboBox);
			this.Controls.Add(this.SortLevelLabel);
			this.Controls.Add(this.MapCheckBox);
			this.Controls.Add(this.ExplainationLabel);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportEstimateOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ExportEstimateOptions_Load);
			this.WBSGroupBox.ResumeLayout(false);
			this.WBSGroupBox.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
	}
}
