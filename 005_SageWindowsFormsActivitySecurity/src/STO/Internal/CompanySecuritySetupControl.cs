/*
 * Detail pane for one company, showing its name, description and data folder as read-only fields
 * above a users control for the company's security role. Initialize must run before any display
 * call because it stores the RoleServices shared with the manager. DisplayRow turns the selected
 * row's company name and folder path into a role name and loads that role into RoleServices for
 * the users control. Edits in the users control are passed on as DataChanged, and
 * ValidateAndGetChanges and CancelChanges verify or reload that same role.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.Windows.Forms;
using Sage.Windows.Forms.CompositeControls;
using Sage.Business.Security;
using Sage.ActivitySecurity.STO;
using Sage.AOF;
using Sage.Business.ELNETIA;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    internal class CompanySecuritySetupControl : UserControl, IDetails, IEditableDetails
    {
        #region Private Members
        /// <summary>
        /// The same instance the manager saves; set by Initialize.
        /// </summary>
        private RoleServices _roleServices;
        private IContainer components;
        private LabeledTextBoxControl nameLabeledTextBoxControl;
        private LabeledTextBoxControl descriptionLabeledTextBoxControl;
        private LabeledTextBoxControl datafolderTextControl;
        private UsersControl usersControl;
        private HeadingControl userHeadingControl;
        private Panel userPanel;
        #endregion

        public CompanySecuritySetupControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates usersControl; adds 13 to the height
            // set there.
            usersControl.InstructionLabelHeight += 13;
        }

        #region Public Methods
        /// <summary>
        /// launchedFrom is only passed on to the users control, and CompanySecuritySetup passes
        /// null for it.
        /// </summary>
        public void Initialize(RoleServices roleServices, ISession session, ExtendSecurityAdmin extender, LaunchedFrom launchedFrom)
        {
            _roleServices = roleServices;
            usersControl.Initialize(session, extender, launchedFrom);
        }

        public void DisplayAsReadOnly()
        {
            usersControl.DisplayAsReadOnly();
        }

        #endregion

        #region IDetails Members

        /// <summary>
        /// Starts a new, unsaved role in RoleServices and shows its empty user list.
        /// </summary>
        public void DisplayBlank()
        {
            nameLabeledTextBoxControl.Text = String.Empty;
            descriptionLabeledTextBoxControl.Text = String.Empty;

            _roleServices.NewRole();
            usersControl.InitializeData(_roleServices);
        }

        public void DisplayRow(DataRow row)
        {
            nameLabeledTextBoxControl.Text = row[CompanySecurityManager.COMPANY_NAME].ToString();
            descriptionLabeledTextBoxControl.Text = row[CompanySecurityManager.DESCRIPTION].ToString();

            string roleName = row[CompanySecurityManager.COMPANY_NAME].ToString();
            string path = row[CompanySecurityManager.DATA_FOLDER_PATH].ToString();
            // The role name is built from the company name and folder path;
            // CompanySecurityManager.SaveChanges reverses this with RoleToCompanyName and
            // RoleToCompanyPath.
            string securityRoleName = CompanySecurityRole.CompanyToRoleName(roleName, path);
            datafolderTextControl.Text = path;
            // Loads the role as the cached role in RoleServices, which the users control then
            // reads.
            _roleServices.GetRoleByName(securityRoleName);

            usersControl.InitializeData(_roleServices);
        }

        public event EventHandler DataChanged;

        public bool ValidateAndGetChanges(out object data)
        {
            // On success the shared RoleServices is handed back as the change data; on failure
            // data is null.
            bool validated = _roleServices.VerifyRole();

            if (validated)
            {
                data = _roleServices;
            }
            else
            {
                data = null;
            }

            return validated;
        }

        /// <summary>
        /// Reloads the cached role by its id, which drops unsaved user changes, and then shows it
        /// again.
        /// </summary>
        public void CancelChanges()
        {
            string roleId = _roleServices.CachedRole.SecurityRoleId;
            _roleServices.GetRoleById(roleId);

            usersControl.InitializeData(_roleServices);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Passes the users control's event on with its original sender and arguments; nothing is
        /// raised when no handler is attached.
        /// </summary>
        private void usersControl_DataChanged(object sender, EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(sender, e);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three text boxes are read-only, so only the users control accepts edits. Layout
        /// comes from the resource file, while labels and the heading text are set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompanySecuritySetupControl));
            this.usersControl = new UsersControl("Company Setup - Add Users");
            this.descriptionLabeledTextBoxControl = new LabeledTextBoxControl();
            this.nameLabeledTextBoxControl = new LabeledTextBoxControl();
            this.datafolderTextControl = new LabeledTextBoxControl();
            this.userHeadingControl = new HeadingControl();
            this.userPanel = new Panel();
            this.SuspendLayout();
            // 
            // usersControl
            // 
            resources.ApplyResources(this.usersControl, "usersControl");
            this.usersControl.InstructionalText = Strings.CompanySecuritySetupUserInstructions;
            this.usersControl.Name = "usersControl";
            this.usersControl.DataChanged += new EventHandler(this.usersControl_DataChanged);
            this.usersControl.Dock = DockStyle.Fill;
            // 
            // descriptionLabeledTextBoxControl
            // 
            this.descriptionLabeledTextBoxControl.DisplayEmbeddedHelp = false;
            resources.ApplyResources(this.descriptionLabeledTextBoxControl, "descriptionLabeledTextBoxControl");
            this.descriptionLabeledTextBoxControl.EmbeddedHelp = "Embedded help label";
            this.descriptionLabeledTextBoxControl.Label = "Description:";
            this.descriptionLabeledTextBoxControl.LabelWidth = 90;
            this.descriptionLabeledTextBoxControl.Mask = "";
            this.descriptionLabeledTextBoxControl.MaxLength = 32767;
            this.descriptionLabeledTextBoxControl.Name = "descriptionLabeledTextBoxControl";
            this.descriptionLabeledTextBoxControl.Password = false;
            this.descriptionLabeledTextBoxControl.ReadOnly = true;
            this.descriptionLabeledTextBoxControl.RequiredField = false;
            this.descriptionLabeledTextBoxControl.RequiredFieldErrorMessage = "";
            // 
            // nameLabeledTextBoxControl
            // 
            this.nameLabeledTextBoxControl.DisplayEmbeddedHelp = false;
            resources.ApplyResources(this.nameLabeledTextBoxControl, "nameLabeledTextBoxControl");
            this.nameLabeledTextBoxControl.EmbeddedHelp = "Embedded help label";
            this.nameLabeledTextBoxControl.Label = "Company name:";
            this.nameLabeledTextBoxControl.LabelWidth = 90;
            this.nameLabeledTextBoxControl.Mask = "";
            this.nameLabeledTextBoxControl.MaxLength = 32767;
            this.nameLabeledTextBoxControl.Name = "nameLabeledTextBoxControl";
            this.nameLabeledTextBoxControl.Password = false;
            this.nameLabeledTextBoxControl.ReadOnly = true;
            this.nameLabeledTextBoxControl.RequiredField = false;
            this.nameLabeledTextBoxControl.RequiredFieldErrorMessage = "";
            // 
            // datafolderTextControl
            // 
            this.datafolderTextControl.DisplayEmbeddedHelp = false;
            resources.ApplyResources(this.datafolderTextControl, "datafolderTextControl");
            this.datafolderTextControl.EmbeddedHelp = "Embedded help label";
            this.datafolderTextControl.Label = "Data Folder:  ";
            this.datafolderTextControl.LabelWidth = 90;
            this.datafolderTextControl.Mask = "";
            this.datafolderTextControl.MaxLength = 32767;
            this.datafolderTextControl.Name = "datafolderTextControl";
            this.datafolderTextControl.Password = false;
            this.datafolderTextControl.ReadOnly = true;
            this.datafolderTextControl.RequiredField = false;
            this.datafolderTextControl.RequiredFieldErrorMessage = "";
            // 
            // userHeadingControl
            // 
            resources.ApplyResources(this.userHeadingControl, "userHeadingControl");
            this.userHeadingControl.Heading = "Users";
            this.userHeadingControl.Name = "userHeadingControl";
            // 
            // userPanel
            // 
            resources.ApplyResources(this.userPanel, "userPanel");
            this.userPanel.Name = "userPanel";
            this.userPanel.Controls.Add(this.usersControl);
            this.userPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // CompanySecuritySetupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.userPanel);
            this.Controls.Add(this.userHeadingControl);
            this.Controls.Add(this.datafolderTextControl);
            this.Controls.Add(this.descriptionLabeledTextBoxControl);
            this.Controls.Add(this.nameLabeledTextBoxControl);
            this.Name = "CompanySecuritySetupControl";
            this.ResumeLayout(false);
        }
    }
}
