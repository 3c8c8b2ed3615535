namespace OstIntegrator
{
    partial class EditSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSettingsForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sqlAuthenticationRadioButton = new System.Windows.Forms.RadioButton();
            this.windowsAuthenticationRadioButton = new System.Windows.Forms.RadioButton();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.AppendCondNameCheckBox = new System.Windows.Forms.CheckBox();
            this.SkipZeroConditionsCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.sqlAuthenticationRadioButton);
            this.groupBox1.Controls.Add(this.windowsAuthenticationRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(13, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default SQL Server Login Mode";
            // 
            // sqlAuthenticationRadioButton
            // 
            this.sqlAuthenticationRadioButton.AutoSize = true;
            this.sqlAuthenticationRadioButton.Location = new System.Drawing.Point(7, 45);
            this.sqlAuthenticationRadioButton.Name = "sqlAuthenticationRadioButton";
            this.sqlAuthenticationRadioButton.Size = new System.Drawing.Size(150, 17);
            this.sqlAuthenticationRadioButton.TabIndex = 1;
            this.sqlAuthenticationRadioButton.TabStop = true;
            this.sqlAuthenticationRadioButton.Text = "SQL Server authentication";
            this.sqlAuthenticationRadioButton.UseVisualStyleBackColor = true;
            // 
            // windowsAuthenticationRadioButton
            // 
            this.windowsAuthenticationRadioButton.AutoSize = true;
            this.windowsAuthenticationRadioButton.Location = new System.Drawing.Point(7, 22);
            this.windowsAuthenticationRadioButton.Name = "windowsAuthenticationRadioButton";
            this.windowsAuthenticationRadioButton.Size = new System.Drawing.Size(139, 17);
            this.windowsAuthenticationRadioButton.TabIndex = 0;
            this.windowsAuthenticationRadioButton.TabStop = true;
            this.windowsAuthenticationRadioButton.Text = "Windows authentication";
            this.windowsAuthenticationRadioButton.UseVisualStyleBackColor = true;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(257, 190);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(176, 190);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // AppendCondNameCheckBox
            // 
            this.AppendCondNameCheckBox.AutoSize = true;
            this.AppendCondNameCheckBox.Location = new System.Drawing.Point(7, 19);
            this.AppendCondNameCheckBox.Name = "AppendCondNameCheckBox";
            this.AppendCondNameCheckBox.Size = new System.Drawing.Size(274, 17);
            this.AppendCondNameCheckBox.TabIndex = 3;
            this.AppendCondNameCheckBox.Text = "Append condition name to item/assembly description";
            this.AppendCondNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // SkipZeroConditionsCheckBox
            // 
            this.SkipZeroConditionsCheckBox.AutoSize = true;
            this.SkipZeroConditionsCheckBox.Location = new System.Drawing.Point(7, 43);
            this.SkipZeroConditionsCheckBox.Name = "SkipZeroConditionsCheckBox";
            this.SkipZeroConditionsCheckBox.Size = new System.Drawing.Size(221, 17);
            this.SkipZeroConditionsCheckBox.TabIndex = 4;
            this.SkipZeroConditionsCheckBox.Text = "Skip conditions whose quantities are zero";
            this.SkipZeroConditionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.AppendCondNameCheckBox);
            this.groupBox2.Controls.Add(this.SkipZeroConditionsCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(13, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(319, 72);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Takeoff Options";
            // 
            // EditSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 225);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(351, 257);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(351, 257);
            this.Name = "EditSettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.EditSettingsForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.EditSettingsForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditSettingsForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton sqlAuthenticationRadioButton;
        private System.Windows.Forms.RadioButton windowsAuthenticationRadioButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox AppendCondNameCheckBox;
        private System.Windows.Forms.CheckBox SkipZeroConditionsCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
