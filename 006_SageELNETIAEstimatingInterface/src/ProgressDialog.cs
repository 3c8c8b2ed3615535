/*
 * Provides a small modal-style form that shows only a progress bar. The caller sets its caption
 * when constructing it and then drives the bar through Progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Sage.ELNETIA.EstimatingInterface
{
    public class ProgressDialog : System.Windows.Forms.Form
    { // component declarations
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// initializes the components, sets the title
        /// </summary>
        public ProgressDialog(string title)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The title is assigned after InitializeComponent, because ApplyResources on "$this"
            // can set Text from resources and would overwrite an earlier value.
            this.Text = title;
        }

       // properties
        /// <summary>
        /// The progress value is updated on the dialog via this property
        /// </summary>
        /// <value>The progress value</value>
        public int Progress
        {
            get { return progressBar1.Value; }
            // ProgressBar.Value throws ArgumentOutOfRangeException for values outside the bar's
            // Minimum to Maximum range, and that range comes from the resource file.
            set { progressBar1.Value = value;}
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// ControlBox is false and the border is a fixed dialog, so the user cannot close the form
        /// from its title bar. The code that shows it must close it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.progressBar1.Name = "progressBar1";
            // 
            // ProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
