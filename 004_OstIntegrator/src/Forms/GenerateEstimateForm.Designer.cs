namespace OstIntegrator.Forms
{
    partial class GenerateEstimateForm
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
            this.ProgressTextBox = new System.Windows.Forms.RichTextBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.CloseDialogButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProgressTextBox
            // 
            this.ProgressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressTextBox.Location = new System.Drawing.Point(12, 12);
            this.ProgressTextBox.ReadOnly = true;
            this.ProgressTextBox.Size = new System.Drawing.Size(500, 300);
            this.ProgressTextBox.TabIndex = 0;
            this.ProgressTextBox.Text = "";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusLabel.Location = new System.Drawing.Point(12, 325);
            this.StatusLabel.Size = new System.Drawing.Size(400, 13);
            this.StatusLabel.Text = "Generating...";
            // 
            // CloseDialogButton
            // 
            this.CloseDialogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseDialogButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseDialogButton.Location = new System.Drawing.Point(437, 320);
            this.CloseDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CloseDialogButton.TabIndex = 1;
            this.CloseDialogButton.Text = "Close";
            // 
            // GenerateEstimateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 355);
            this.Controls.Add(this.ProgressTextBox);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.CloseDialogButton);
            this.MinimizeBox = false;
            this.Name = "GenerateEstimateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating Estimate";
            this.Shown += new System.EventHandler(this.GenerateEstimateForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateEstimateForm_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RichTextBox ProgressTextBox;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button CloseDialogButton;
    }
}
