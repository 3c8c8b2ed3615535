namespace OstIntegrator.Forms
{
    partial class DisplayFilterForm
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
            this.StatusLabel = new System.Windows.Forms.Label();
            this.StatusCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelDialogButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(12, 9);
            this.StatusLabel.Text = "Show projects with these statuses:";
            // 
            // StatusCheckedListBox
            // 
            this.StatusCheckedListBox.CheckOnClick = true;
            this.StatusCheckedListBox.Location = new System.Drawing.Point(12, 28);
            this.StatusCheckedListBox.Size = new System.Drawing.Size(250, 169);
            this.StatusCheckedListBox.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(106, 208);
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "OK";
            // 
            // CancelDialogButton
            // 
            this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelDialogButton.Location = new System.Drawing.Point(187, 208);
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 2;
            this.CancelDialogButton.Text = "Cancel";
            // 
            // DisplayFilterForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelDialogButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 243);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.StatusCheckedListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelDialogButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Filter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.CheckedListBox StatusCheckedListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelDialogButton;
    }
}
