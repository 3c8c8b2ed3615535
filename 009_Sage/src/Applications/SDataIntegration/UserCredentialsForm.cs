/*
 * Abstract credentials dialog that hosts a job cost setup control, which each subclass supplies,
 * and binds it to a data access object passed in. The constructor creates the control, lays out
 * the form, then hands the control the data access object and refreshes its display. On OK the
 * control validates its fields and saves them back; if they fail, the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// Summary description for UserCredentialsForm.
	/// </summary>
    public abstract class UserCredentialsForm : System.Windows.Forms.Form
    {
        #region Member Variables
        private SDataJobCostDataAccess m_sdaDataAccess;

        private System.Windows.Forms.Button m_ctlCancelButton;
        private System.Windows.Forms.Button m_ctlOKButton;
        private SDataJobCostSetupControl m_ctlSetupControl;
        #endregion // Member Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructor/Destructor
        public UserCredentialsForm(SDataJobCostDataAccess sdaDataAccess)
        {
            //
            // Required for Windows Form Designer support
            //
            m_ctlSetupControl = GetNewJobCostSetupControl();
            // The setup control must exist before this call, because InitializeComponent sets its
            // location and size and adds it to Controls.
            InitializeComponent();

            m_sdaDataAccess = sdaDataAccess;

            // Update the UI setup control.
            m_ctlSetupControl.SetDataAccessInterface(sdaDataAccess);
            // Runs after SetDataAccessInterface so the control has the data access object when it
            // refreshes.
            m_ctlSetupControl.UpdateUI();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Nothing is added to components in InitializeComponent, so it can still be null
                // here.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion // Constructor/Destructor

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserCredentialsForm));
            this.m_ctlCancelButton = new System.Windows.Forms.Button();
            this.m_ctlOKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ctlCancelButton
            // 
            this.m_ctlCancelButton.CausesValidation = false;
            this.m_ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctlCancelButton.Location = new System.Drawing.Point(344, 149);
            this.m_ctlCancelButton.Name = "m_ctlCancelButton";
            this.m_ctlCancelButton.Size = new System.Drawing.Size(72, 23);
            this.m_ctlCancelButton.TabIndex = 5;
            this.m_ctlCancelButton.Text = "Cancel";
            // 
            // m_ctlOKButton
            // 
            this.m_ctlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctlOKButton.Location = new System.Drawing.Point(256, 149);
            this.m_ctlOKButton.Name = "m_ctlOKButton";
            this.m_ctlOKButton.Size = new System.Drawing.Size(72, 23);
            this.m_ctlOKButton.TabIndex = 4;
            this.m_ctlOKButton.Text = "OK";
            this.m_ctlOKButton.Click += new System.EventHandler(this.m_ctlOKButton_Click);
            // 
            // m_ctlSetupControl
            // 
            this.m_ctlSetupControl.Location = new System.Drawing.Point(8, 8);
            this.m_ctlSetupControl.Name = "m_ctlSetupControl";
            this.m_ctlSetupControl.Size = new System.Drawing.Size(408, 135);
            this.m_ctlSetupControl.TabIndex = 6;
            // 
            // UserCredentialsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(424, 184);
            this.Controls.Add(this.m_ctlSetupControl);
            this.Controls.Add(this.m_ctlCancelButton);
            this.Controls.Add(this.m_ctlOKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserCredentialsForm";
            this.Text = "Please Enter User Credentials";
            this.ResumeLayout(false);
        }
        #endregion

        #region Action Event Handlers
        /// <summary>
        /// The OK button's DialogResult of OK closes the form after this handler returns; setting
        /// None when validation fails stops that close.
        /// </summary>
        private void m_ctlOKButton_Click(object sender, System.EventArgs e)
        {
            // Was everything valid?
            if (m_ctlSetupControl.IsDataValid(true))
            {
                // Save the settings back to the data access object.
                m_ctlSetupControl.SaveFieldsToDataAccess();
            }
            else
            {
                // Don't leave just yet.
                this.DialogResult = DialogResult.None;
            }
        }
        #endregion // Action Event Handlers

        /// <summary>
        /// Called from the base constructor before the subclass constructor body runs, so an
        /// override cannot rely on fields that body sets.
        /// </summary>
        protected abstract SDataJobCostSetupControl GetNewJobCostSetupControl();
    }
}
