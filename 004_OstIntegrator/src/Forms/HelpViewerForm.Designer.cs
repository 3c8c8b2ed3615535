namespace OstIntegrator.Forms
{
    partial class HelpViewerForm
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
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.plainTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.TabIndex = 0;
            // 
            // plainTextBox
            // 
            this.plainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plainTextBox.Multiline = true;
            this.plainTextBox.Name = "plainTextBox";
            this.plainTextBox.ReadOnly = true;
            this.plainTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.plainTextBox.TabIndex = 1;
            // 
            // HelpViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.plainTextBox);
            this.Controls.Add(this.webBrowser);
            this.Name = "HelpViewerForm";
            this.ShowInTaskbar = false;
            this.Text = "OST Integrator Help";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HelpViewerForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.TextBox plainTextBox;
    }
}
