/*
 * Edits which companies a user may access, where each company maps to a company security role held
 * in the user's role relations. The constructor checks whether the operator may add and remove
 * company access and loads the company table sorted by name and then description. In editable mode
 * it builds one checkbox node per company. Initialize must be called next. It stores the session
 * and the user's role relations, then either sets each node's check state from the roles the user
 * holds, or, in read-only mode, lists only the companies the user already holds. Checking or
 * unchecking a node adds or removes the matching role association and raises DataChanged.
 * Administrators see a notice panel in place of the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using Sage.AOF;
using Sage.ActivitySecurity.STO;
using Sage.Business.AOF;
using Sage.Business.ELNETIA;
using Sage.Business.Security;
using Sage.Windows.Forms.AOF;

namespace Sage.Windows.Forms.ActivitySecurity.STO
{
    /// <summary>
    /// User setup tab that controls which companies a user may access.
    /// </summary>
    public class CompanySecurityControl : UserControl, IExtendUserSetup
    {
        /// <summary>
        /// Keep track of the current UI session.
        /// </summary>
        private ISession _session;

        /// <summary>
        /// Keeps track of the various company roles assigned to this SecurityRole.
        /// </summary>
        private IRelationsServices _roleRelations;

        /// <summary>
        /// Flags whether the initialization phase is in progress or not.
        /// </summary>
        private bool _initializationInProgress;

        /// <summary>
        /// True when the current operator lacks the add/remove-company activity. It is decided once
        /// in the constructor and chooses between the checkbox tree and a read-only list of granted
        /// companies.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Column names in the table returned by GetValidCompaniesandFolders; the company name and
        /// data folder path together yield the company role name.
        /// </summary>
        private const string COMPANY_NAME = "CompanyName";
        private const string COMPANY_ID = "CompanyId";
        private const string DESCRIPTION = "Description";
        private const string DATA_FOLDER_PATH = "DataFolderPath";
        #region IExtendUserSetup Members


        /// <summary>
        /// Both tree-building loops enumerate this view, so node order follows its sort.
        /// </summary>
        private DataView _companies;

        /// <summary>
        /// Raised when any value in the UI has changed.
        /// </summary>
        public event EventHandler DataChanged;

        #endregion

		private IContainer components;
        private Label selectCompaniesInstructionsLabel;
		private TreeViewAdv companyTreeViewAdv;
        private Panel notAdminPanel;
        private Panel adminPanel;
        private Label adminCompanyAccessLabel;

        public CompanySecurityControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Computed before the companies are loaded, because it decides whether nodes are built
            // here or later in Initialize.
            _readOnly = !(Sage.Business.Security.SecurityServices.AccessAllowed(SecurityConstants.AddAndRemoveCompanyActivity));
            if (_readOnly)
            {
                selectCompaniesInstructionsLabel.Text = Strings.CompanyTabReadOnlyCompaniesInstructions;
                //Minus 13 because the size of the read-only Label is 13 lines smaller than when the Label for the read/write version
                selectCompaniesInstructionsLabel.Size = new System.Drawing.Size(selectCompaniesInstructionsLabel.Width, selectCompaniesInstructionsLabel.Height - 13); 
            }

            CompanyManagementService companyService = new CompanyManagementService();
            DataTable companiesTable = companyService.GetValidCompaniesandFolders();
            _companies = companiesTable.DefaultView;
            // The sort expression becomes "CompanyName,Description", so two companies with the
            // same name are ordered by description.
            _companies.Sort = string.Format(CultureInfo.CurrentCulture, "{0},{1}", COMPANY_NAME, DESCRIPTION);

            // In read-only mode no nodes are built here; Initialize adds only the companies the
            // user holds, which needs the role relations it receives.
            if (!_readOnly)
            {
                // Set up the TreeView
                foreach (DataRowView rowView in _companies)
                {
                    // Add a new node for each one
                    TreeNodeAdv newNode = new TreeNodeAdv(GetCompanyDescription(rowView.Row));
                    // The source row is kept in Tag; Initialize, the mouse-move handler and the
                    // check handler cast it back to read the name and data folder path.
                    newNode.Tag = rowView.Row;
                    companyTreeViewAdv.Nodes.Add(newNode);
                }
            }
        }

		/// <summary>
		/// Loads the company access of the user being edited into the control.
		/// </summary>
        public void Initialize(ISession session, Sage.Business.Security.UserServices userServices, Sage.Windows.Forms.AOF.AgentControlExtender controlExtender, Sage.Windows.Forms.AOF.FormValidationManagerAgent validationAgent, LaunchedFrom _launchedFrom)
		{
            _session = session;
            // Nodes are checked against this relation set and check changes write to it, so it
            // must be assigned before any check state changes.
            _roleRelations = userServices.UserRolesRelations;
            // Set before any CheckState is assigned, so companyTreeViewAdv_AfterCheck ignores the
            // events raised by the checks below; the finally block clears it even if a lookup
            // throws.
            _initializationInProgress = true;

            try
            {
                // Check each node based on whether the user holds the
                //      associated company role.
                if (!_readOnly)
                {
                    
                        foreach (TreeNodeAdv node in companyTreeViewAdv.Nodes)
                        {
                            DataRow row = (DataRow)node.Tag;
                            string currentcompanyName = row[COMPANY_NAME].ToString();
                            string path = row[DATA_FOLDER_PATH].ToString();
                            // The role name depends on both name and path, so two same-named
                            // companies in different data folders map to different roles.
                            string roleName = CompanySecurityRole.CompanyToRoleName(currentcompanyName, path);
                            //Look to see if there is an associated launchedFrom object
                            if (_launchedFrom != null && _launchedFrom.IsDialogTypeInChain(DialogType.LaunchInFocus))
                            {
                                // When the chain includes an in-focus launch and the launching
                                // item's id equals this company's role id, the node is disabled so
                                // that role cannot be toggled here.
                                string currentRoleId = RoleClass.GetIdFromName(EntityServiceFactory.Create(_session), roleName);
                                if (_launchedFrom.ItemId.Equals(currentRoleId))
                                {
                                    node.Enabled = false;
                                }
                            }
                        
                            //If the roleName is a valid ID associated to this role
                            //  (i.e. it exists in the interfere table) check the box.
                            //If not, unselect the box
                            if (_roleRelations.AssociationExistsByName(roleName))
                            {
                                node.CheckState = CheckState.Checked;
                            }
                            else
                            {
                                node.CheckState = CheckState.Unchecked;
                            }
                        }
                }
                else
                {
                    // Clearing first keeps a repeated Initialize call from duplicating the
                    // read-only list.
                    companyTreeViewAdv.Nodes.Clear();

                    // Set up the TreeView
                    foreach (DataRowView rowView in _companies)
                    {
                        string currentcompanyName = rowView.Row[COMPANY_NAME].ToString();
                        string path = rowView.Row[DATA_FOLDER_PATH].ToString();
                        string roleName = CompanySecurityRole.CompanyToRoleName(currentcompanyName, path);
                        // Only roles the user already holds are listed, and their checkboxes are
                        // hidden because this mode allows no changes.
                        if (_roleRelations.AssociationExistsByName(roleName))
                        {
                            // Add a new node for each one
                            TreeNodeAdv newNode = new TreeNodeAdv(GetCompanyDescription(rowView.Row));
                            newNode.Tag = rowView.Row;
                            newNode.ShowCheckBox = false;
                            companyTreeViewAdv.Nodes.Add(newNode);
                        }
                    }
                }
                //Determines which TreeView to display
                DisplayCompanyPermissions();
            }
            finally
            {
                // Reset even on failure, otherwise later user checks would be ignored.
                _initializationInProgress = false;
            }
		}

        public void TabSelected()
        {
            // Re-evaluates the admin panel from the current contents of the role relations, which
            // can change after Initialize.
            DisplayCompanyPermissions();
        }

		#region IExtendUserSetup Members


		/// <summary>
		/// Shows the data folder path of the company under the mouse.
		/// </summary>
		private void companyTreeViewAdv_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNodeAdv node = companyTreeViewAdv.GetNodeAtPoint(e.X, e.Y);
            // Returns early when the pointer is over empty space or a node whose Tag is not a
            // DataRow.
            if (node == null || !(node.Tag is DataRow))
            {
                return;
            }

            DataRow row = (DataRow)node.Tag;
            string path = row[DATA_FOLDER_PATH].ToString();

            // Looks up the node at the same point a second time; it is the node found above, whose
            // help text becomes the company's data folder path.
            companyTreeViewAdv.GetNodeAtPoint(e.X, e.Y).HelpText = path;


        }

        /// <summary>
        /// Adds or removes the company role when a company is checked or unchecked.
        /// </summary>
        private void companyTreeViewAdv_AfterCheck(object sender, TreeNodeAdvEventArgs e)
        {
            // Skipped during Initialize, so loading the user's existing roles neither changes
            // associations nor raises DataChanged.
            if (_initializationInProgress == false)
            {
                DataRow row = (DataRow)e.Node.Tag;
                string companyName = row[COMPANY_NAME].ToString();
                string path = row[DATA_FOLDER_PATH].ToString();
                CompanySecurityRole role = new CompanySecurityRole(_session);

                if (!role.CompanyRoleExists(companyName, path))
                {
                    // Creates any missing company roles before the role id is resolved by name
                    // below; without this the lookup could find no role.
                    role.AddMissingCompanyRoles();
                }

                string roleName = CompanySecurityRole.CompanyToRoleName(companyName, path);
                string roleId = RoleClass.GetIdFromName(EntityServiceFactory.Create(_session), roleName);

                // If the box is unchecked, remove the relation
                if (e.Node.CheckState == CheckState.Unchecked)
                {
                    // Remove the association.

                    if (_roleRelations.AssociationExistsById(roleId))
                    {
                        // Each removal and addition is guarded by an existence check, so an event
                        // that matches the current state leaves the relation set unchanged.
                        _roleRelations.RemoveAssociationById(roleId);
                    }
                }
                else
                {
                    //Add the relation, the interfaces table has been updated.
                    if (!_roleRelations.AssociationExistsById(roleId))
                    {
                        _roleRelations.AddAssociationById(roleId);
                    }
                }

                if (DataChanged != null)
                {
                    // Raised after every user-made check change, even when the association already
                    // matched the new state.
                    DataChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        private static string GetCompanyDescription(DataRow row)
        {
            // The node text is the company name, followed by the trimmed description passed
            // through CompanyNameFormat when it is not blank. For example, a description of "
            // Main " appends the format applied to "Main", while a blank one leaves only the name.
            StringBuilder companyDescription = new StringBuilder(row[COMPANY_NAME].ToString());
            string description = row[DESCRIPTION].ToString();
            description = description.Trim();
            if (!string.IsNullOrEmpty(description))
            {
                companyDescription = companyDescription.Append(string.Format(Strings.CompanyNameFormat, description));
            }

            return companyDescription.ToString();
        }

        private void DisplayCompanyPermissions()
        {
            // Holding either the application or the security administrator role shows the admin
            // panel and hides the tree; otherwise the tree panel shows. This reads _roleRelations,
            // so it can only run after Initialize.
            if (_roleRelations.AssociationExistsByName(SecurityConstants.ApplicationAdministratorRole) 
                || _roleRelations.AssociationExistsByName(SecurityConstants.SecurityAdministratorRole))
            {
                adminCompanyAccessLabel.Text = Strings.CompanySecurityControl_AdminPermissions;
                notAdminPanel.Visible = false;
                adminPanel.Visible = true;
            }
            else
            {
                adminPanel.Visible = false;
                notAdminPanel.Visible = true;
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
            }
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo4 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            this.selectCompaniesInstructionsLabel = new System.Windows.Forms.Label();
            this.companyTreeViewAdv = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.notAdminPanel = new System.Windows.Forms.Panel();
            this.adminPanel = new System.Windows.Forms.Panel();
            this.adminCompanyAccessLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.companyTreeViewAdv)).BeginInit();
            this.notAdminPanel.SuspendLayout();
            this.adminPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectCompaniesInstructionsLabel
            // 
            this.selectCompaniesInstructionsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectCompaniesInstructionsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.selectCompaniesInstructionsLabel.Location = new System.Drawing.Point(0, 0);
            this.selectCompaniesInstructionsLabel.Name = "selectCompaniesInstructionsLabel";
            this.selectCompaniesInstructionsLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 8);
            this.selectCompaniesInstructionsLabel.Size = new System.Drawing.Size(396, 38);
            this.selectCompaniesInstructionsLabel.TabIndex = 24;
            this.selectCompaniesInstructionsLabel.Text = "Select one or more companies. This user will have permission to access the selected" +
                " companies.";
            // 
            // companyTreeViewAdv
            // 
            this.companyTreeViewAdv.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            treeNodeAdvStyleInfo4.EnsureDefaultOptionedChild = true;
            treeNodeAdvStyleInfo4.ShowCheckBox = true;
            treeNodeAdvStyleInfo4.ShowPlusMinus = false;
            treeNodeAdvStyleInfo4.ThemesEnabled = true;
            this.companyTreeViewAdv.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo4)});
            this.companyTreeViewAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // companyTreeViewAdv.HelpTextControl
            // 
            this.companyTreeViewAdv.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.companyTreeViewAdv.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.companyTreeViewAdv.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.companyTreeViewAdv.HelpTextControl.Name = "helpText";
            this.companyTreeViewAdv.HelpTextControl.Size = new System.Drawing.Size(50, 17);
            this.companyTreeViewAdv.HelpTextControl.TabIndex = 0;
            this.companyTreeViewAdv.HelpTextControl.Text = "help text";
            this.companyTreeViewAdv.Location = new System.Drawing.Point(0, 38);
            this.companyTreeViewAdv.Name = "companyTreeViewAdv";
            this.companyTreeViewAdv.ShowCheckBoxes = true;
            this.companyTreeViewAdv.ShowLines = false;
            this.companyTreeViewAdv.ShowPlusMinus = false;
            this.companyTreeViewAdv.ShowRootLines = false;
            this.companyTreeViewAdv.Size = new System.Drawing.Size(396, 263);
            this.companyTreeViewAdv.TabIndex = 25;
            this.companyTreeViewAdv.ThemesEnabled = true;
            // 
            // companyTreeViewAdv.ToolTipControl
            // 
            this.companyTreeViewAdv.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.companyTreeViewAdv.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
            this.companyTreeViewAdv.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.companyTreeViewAdv.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.companyTreeViewAdv.ToolTipControl.Name = "toolTip";
            this.companyTreeViewAdv.ToolTipControl.Size = new System.Drawing.Size(41, 17);
            this.companyTreeViewAdv.ToolTipControl.TabIndex = 1;
            this.companyTreeViewAdv.ToolTipControl.Text = "toolTip";
            this.companyTreeViewAdv.AfterCheck += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvEventHandler(this.companyTreeViewAdv_AfterCheck);
            this.companyTreeViewAdv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.companyTreeViewAdv_MouseMove);
            // 
            // notAdminPanel
            // 
            this.notAdminPanel.Controls.Add(this.companyTreeViewAdv);
            this.notAdminPanel.Controls.Add(this.selectCompaniesInstructionsLabel);
            this.notAdminPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notAdminPanel.Location = new System.Drawing.Point(0, 0);
            this.notAdminPanel.Name = "notAdminPanel";
            this.notAdminPanel.Size = new System.Drawing.Size(396, 301);
            this.notAdminPanel.TabIndex = 26;
            // 
            // adminPanel
            // 
            this.adminPanel.Controls.Add(this.adminCompanyAccessLabel);
            this.adminPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminPanel.Location = new System.Drawing.Point(0, 0);
            this.adminPanel.Name = "adminPanel";
            this.adminPanel.Size = new System.Drawing.Size(396, 301);
            this.adminPanel.TabIndex = 27;
            this.adminPanel.Visible = false;
            // 
            // adminCompanyAccessLabel
            // 
            this.adminCompanyAccessLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.adminCompanyAccessLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.adminCompanyAccessLabel.Location = new System.Drawing.Point(0, 0);
            this.adminCompanyAccessLabel.Name = "adminCompanyAccessLabel";
            this.adminCompanyAccessLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 8);
            this.adminCompanyAccessLabel.Size = new System.Drawing.Size(396, 38);
            this.adminCompanyAccessLabel.TabIndex = 26;
            this.adminCompanyAccessLabel.Text = "This user is an administrator and can access all companies.";
            // 
            // CompanySecurityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.adminPanel);
            this.Controls.Add(this.notAdminPanel);
            this.Name = "CompanySecurityControl";
            this.Size = new System.Drawing.Size(396, 301);
            ((System.ComponentModel.ISupportInitialize)(this.companyTreeViewAdv)).EndInit();
            this.notAdminPanel.ResumeLayout(false);
            this.adminPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
