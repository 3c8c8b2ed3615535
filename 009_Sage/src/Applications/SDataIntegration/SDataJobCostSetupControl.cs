/*
 * Provides an abstract WinForms setup panel where a user picks a job cost server and company, and
 * moves those two values between the panel and an ISTOJobCostDataAccess object as settings XML.
 * The host first calls SetParentInterface and SetDataAccessInterface. UpdateUI then pulls fields
 * from the data access into the controls, SaveFieldsToDataAccess pushes them back and records the
 * server in a per-user most-recently-used list, and IsDataValid checks them. Edits raise
 * DataChanged on the parent unless SetFields is loading values. Derived classes supply the
 * interface name and the factories for the data access and the company picker, and static methods
 * add or remove the COM control registry entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using STOJobCost;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Sage.Configuration;

namespace Sage.Applications.SDataIntegration
{
    /// <summary>
    /// Summary description for SDataJobCostSetupControl.
    /// </summary>
    public abstract class SDataJobCostSetupControl : System.Windows.Forms.UserControl, ISTOJobCostControl
    {
        /// <summary>
        /// Set by SetReadOnlyMode and combined with m_bSetupMode in the parameterless
        /// SetControlEnableState, so the fields can be edited only in setup mode and only when not
        /// read only.
        /// </summary>
        private bool m_bReadOnlyMode;
                
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_ctlCompanyNameTextBox;
        private System.Windows.Forms.Button m_btnSelect;
        private System.Windows.Forms.GroupBox m_ctlGroupBox;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Starts true, so the Select button is visible and the fields are editable until
        /// SetSetupMode(false) is called.
        /// </summary>
        private bool m_bSetupMode = true;

        /// <summary>
        /// True only while SetFields writes the controls, so the TextChanged handlers do not report
        /// values loaded by code to the parent as user edits.
        /// </summary>
        private bool m_bSuppressDataChanged;

        /// <summary>
        /// The company box width is captured once, at the first SetSetupMode call, so that
        /// switching back to setup mode can restore it after non-setup mode has widened it.
        /// </summary>
        private bool m_bOriginalCompanyNameWidthSaved;
        private int m_nOriginalCompanyNameWidth;

        /// <summary>
        /// Receives DataChanged notifications; while it is null, edits are not reported to anyone.
        /// </summary>
        private ISTOJobCostControlParent m_iParentInterface;
        private System.Windows.Forms.ComboBox m_comboServerName;
        /// <summary>
        /// Server names the user has used, kept in SAAHostMRU.xml in the per-user config folder; it
        /// is read in the constructor and written after each save.
        /// </summary>
        private Sage.Configuration.PerUserMRU m_mruUsedServerNames = new PerUserMRU("SAAHostMRU");
        /// <summary>
        /// Source and destination of the settings XML; while it is null, UpdateUI disables the
        /// fields and IsDataValid skips the connection checks.
        /// </summary>
        private ISTOJobCostDataAccess m_iDataAccessInterface;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int RedrawWindow(IntPtr handle, IntPtr pRect, IntPtr hrgnUpdate, uint uFlags);

        public SDataJobCostSetupControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Title is virtual and defaults to the abstract JobCostInterfaceType, so the derived
            // override runs here before the derived constructor body and must not depend on fields
            // that constructor sets.
            this.m_ctlGroupBox.Text = this.Title;

            // Fills the server combo, which is possible only after InitializeComponent has created
            // it.
            this.LoadServerNameSelections();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool bDisposing )
        {
            if (bDisposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( bDisposing );
        }

        /// <summary>
        /// Factory for the data access used by the Select button; it receives the current server
        /// and company text, and a null result makes the button do nothing.
        /// </summary>
        protected abstract SDataJobCostDataAccess GetNewJobCostDataAccess(string strServerName, string strCompanyName);

        /// <summary>
        /// Factory for the company picker dialog shown by the Select button.
        /// </summary>
        protected abstract SelectCompanyForm GetNewSelectCompanyForm(ISTOJobCostDataAccess iDataAccessInterface);

        private void LoadServerNameSelections()
        {
            this.m_mruUsedServerNames.Read();

            // On first use, with no saved file or an empty list, localhost is seeded as both the
            // only entry and the selection; this seed is not written to disk until
            // SaveServerNameToMRU runs.
            if (this.m_mruUsedServerNames.List.Count == 0)
            {
                string strServerName = "localhost";

                this.m_mruUsedServerNames.List.Add(strServerName);
                this.m_mruUsedServerNames.Last = strServerName;
            }

            foreach (string strServerName in this.m_mruUsedServerNames.List)
            {
                this.m_comboServerName.Items.Add(strServerName);

                // Selects the entry that was saved last; if Last matches no entry, the combo is
                // left with no selection.
                if (strServerName == this.m_mruUsedServerNames.Last)
                {
                    this.m_comboServerName.SelectedItem = strServerName;
                }
            }
        }

        private void SaveServerNameToMRU()
        {
            string strServerName = this.m_comboServerName.Text;

            // Duplicates are not added, but List.Contains compares case-sensitively, so a name
            // that differs only in case is stored as a new entry.
            if (!this.m_mruUsedServerNames.List.Contains(strServerName))
            {
                this.m_mruUsedServerNames.List.Add(strServerName);
            }

            // Last is updated even for an existing entry, so the next load selects this server.
            this.m_mruUsedServerNames.Last = strServerName;

            this.m_mruUsedServerNames.Write();
        }

        #region ISTOJobCostControl Members

        public void SetParentInterface(ISTOJobCostControlParent iParentInterface)
        {
            JobCostUtilities.ShowMessage("SetParentInterface() called");

            this.m_iParentInterface = iParentInterface;
        }

        public void SetDataAccessInterface(ISTOJobCostDataAccess iDataAccessInterface)
        {
            JobCostUtilities.ShowMessage("SetDataAccessInterface() called");

            this.m_iDataAccessInterface = iDataAccessInterface;
        }

        /// <summary>
        /// Merges the setup and the session settings, setup first, into one Settings root by
        /// passing each through ExtractAllSettings.
        /// </summary>
        public string GetFields()
        {
            string strSettings = "<Settings>";

            strSettings += JobCostUtilities.ExtractAllSettings(this.GetSetupSettings());
            strSettings += JobCostUtilities.ExtractAllSettings(this.GetSessionSettings());

            strSettings += "</Settings>";

            return(strSettings);
        }

        /// <summary>
        /// Overload used when there is no data access; it forces all three inputs into one state
        /// regardless of setup or read-only mode.
        /// </summary>
        private void SetControlEnableState(bool bEnabled)
        {
            this.m_comboServerName.Enabled = bEnabled;
            this.m_ctlCompanyNameTextBox.Enabled = bEnabled;
            this.m_btnSelect.Enabled = bEnabled;
        }

        private void SetControlEnableState()
        {
            this.m_comboServerName.Enabled = (this.m_bSetupMode && !this.m_bReadOnlyMode);
            this.m_ctlCompanyNameTextBox.Enabled = (this.m_bSetupMode && !this.m_bReadOnlyMode);
            this.m_btnSelect.Enabled = (this.m_bSetupMode && !this.m_bReadOnlyMode);
        }

        public void UpdateUI()
        {
            JobCostUtilities.ShowMessage("UpdateUI() called");

            // Without a data access there is nothing to load, so the fields are disabled and keep
            // whatever text they already had.
            if (this.m_iDataAccessInterface == null)
            {
                this.SetControlEnableState(false);
            }
            else
            {
                string strSetupSettings = this.m_iDataAccessInterface.GetSetupFields();
                string strSessionSettings = this.m_iDataAccessInterface.GetSessionFields();

                // Builds the same combined shape as GetFields, so that SetFields can read
                // ServerName and CompanyName from one string.
                string strSettings = "<Settings>" + JobCostUtilities.ExtractAllSettings(strSetupSettings) + JobCostUtilities.ExtractAllSettings(strSessionSettings) + "</Settings>";

                JobCostUtilities.ShowMessage("UpdateUI():  settings = \"" + strSettings + "\"");

                // SetFields suppresses DataChanged, so loading values does not mark the parent as
                // changed.
                this.SetFields(strSettings);

                this.SetControlEnableState();
            }

            // Hiding and then showing the group box, and then asking Windows to redraw the two
            // input controls, makes them repaint with the new text and enabled state.
            this.m_ctlGroupBox.Visible = false;
            this.m_ctlGroupBox.Visible = true;

            RedrawWindow(this.m_comboServerName.Handle, IntPtr.Zero, IntPtr.Zero, (uint)(0x0001 | 0x0400));
            RedrawWindow(this.m_ctlCompanyNameTextBox.Handle, IntPtr.Zero, IntPtr.Zero, (uint)(0x0001 | 0x0400));
        }

        public void SaveFieldsToDataAccess()
        {
            // With no data access nothing is saved, and the MRU list is not updated either.
            if (this.m_iDataAccessInterface != null)
            {
                string strSetupSettings = this.GetSetupSettings();
                string strSessionSettings = this.GetSessionSettings();

                JobCostUtilities.ShowMessage("SaveSettingsToDataAccess():\nsetup settings = \"" + strSetupSettings + "\"\nsession settings = \"" + strSessionSettings + "\"");

                this.m_iDataAccessInterface.SetSetupFields(strSetupSettings);
                this.m_iDataAccessInterface.SetSessionFields(strSessionSettings);

                // The server name is remembered only after both settings strings have been handed
                // to the data access.
                this.SaveServerNameToMRU();
            }
        }

        public void SetSetupMode(bool bSetupMode)
        {
            this.m_bSetupMode = bSetupMode;

            // Captures the designer width before any change is made; later calls never overwrite
            // it.
            if (!this.m_bOriginalCompanyNameWidthSaved)
            {
                this.m_nOriginalCompanyNameWidth = this.m_ctlCompanyNameTextBox.Width;
                this.m_bOriginalCompanyNameWidthSaved = true;
            }

            this.SetControlEnableState();
            // The Select button is hidden outside setup mode, and the company box then grows into
            // the space it used.
            this.m_btnSelect.Visible = this.m_bSetupMode;

            if (bSetupMode)
            {
                this.m_ctlCompanyNameTextBox.Width = this.m_nOriginalCompanyNameWidth;
            }
            else
            {
                // Makes the box end where the button ends: with the designer layout, 472 + 88 - 1
                // - 80 + 1 = 480, compared with 386 in setup mode.
                int nNewWidth = this.m_btnSelect.Location.X + this.m_btnSelect.Width - 1 - this.m_ctlCompanyNameTextBox.Location.X + 1;
                this.m_ctlCompanyNameTextBox.Width = nNewWidth;
            }
        }

        public void SetReadOnlyMode(bool bReadOnlyMode)
        {
            this.m_bReadOnlyMode = bReadOnlyMode;
            this.SetControlEnableState();
        }

        /// <summary>
        /// Checks run in the order server name, company name, system availability, user validity,
        /// and stop at the first failure. With bShowWarning false it only returns the result; with
        /// it true it shows a message and, for the two empty fields, moves focus to that field.
        /// </summary>
        public bool IsDataValid(bool bShowWarning)
        {
            if (this.m_comboServerName.Text == "")
            {
                if (bShowWarning)
                {
                    MessageBox.Show(string.Format("The {0} server name must be specified.", this.JobCostInterfaceType), this.ErrorTitle);
                    this.m_comboServerName.Focus();
                }

                return(false);
            }

            if (this.m_ctlCompanyNameTextBox.Text == "")
            {
                if (bShowWarning)
                {
                    MessageBox.Show(string.Format("The {0} company name must be specified.", this.JobCostInterfaceType), this.ErrorTitle);
                    this.m_ctlCompanyNameTextBox.Focus();
                }

                return(false);
            }

            // The two connection checks need a data access; without one, two non-empty fields are
            // enough to return true.
            if (this.m_iDataAccessInterface != null)
            {
                string strMessage = "";

                if (!this.m_iDataAccessInterface.IsJobCostSystemAvailable(out strMessage))
                {
                    if (bShowWarning)
                    {
                        MessageBox.Show(string.Format("The {0} interface is unavailable:  {1}", this.JobCostInterfaceType, strMessage), this.ErrorTitle);
                    }

                    return(false);
                }

                // Only the company name is passed; the user and password arguments are empty
                // strings.
                if (!this.m_iDataAccessInterface.IsValidUser(this.m_ctlCompanyNameTextBox.Text, string.Empty, string.Empty, out strMessage))
                {
                    if (bShowWarning)
                    {
                        // A message equal to Strings.OK carries no reason, so a generic text is
                        // shown instead.
                        if (strMessage == Strings.OK)
                        {
                            MessageBox.Show("An invalid company, user, or password was entered.", this.ErrorTitle);
                        }
                        else
                        {
                            MessageBox.Show(strMessage, this.ErrorTitle);
                        }
                    }
                    return(false);
                }
            }

            return(true);
        }

        #endregion
        
        /// <summary>
        /// Forwards edits to the parent unless SetFields is loading; any exception from the parent
        /// is reported and swallowed so it does not escape the TextChanged handler.
        /// </summary>
        private void DataChanged(bool bSetupFieldsChanged, bool bInvalidatesJobCostData)
        {
            if (!m_bSuppressDataChanged)
            {
                try
                {
                    if (m_iParentInterface != null)
                    {
                        m_iParentInterface.DataChanged(bSetupFieldsChanged, bInvalidatesJobCostData);
                    }
                }
                catch(Exception X)
                {
                    JobCostUtilities.ReportError(X);
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctlGroupBox = new System.Windows.Forms.GroupBox();
            this.m_comboServerName = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ctlCompanyNameTextBox = new System.Windows.Forms.TextBox();
            this.m_btnSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ctlGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ctlGroupBox
            // 
            this.m_ctlGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.m_ctlGroupBox.Controls.Add(this.m_comboServerName); 
            this.m_ctlGroupBox.Controls.Add(this.label4);
            this.m_ctlGroupBox.Controls.Add(this.m_ctlCompanyNameTextBox); 
            this.m_ctlGroupBox.Controls.Add(this.m_btnSelect); 
            this.m_ctlGroupBox.Controls.Add(this.label1);
            this.m_ctlGroupBox.Location = new System.Drawing.Point(0, 0);
            this.m_ctlGroupBox.Name = "m_ctlGroupBox";
            this.m_ctlGroupBox.Size = new System.Drawing.Size(584, 80);
            this.m_ctlGroupBox.TabIndex = 0;
            this.m_ctlGroupBox.TabStop = false;
            // 
            // m_comboServerName
            // 
            this.m_comboServerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.m_comboServerName.FormattingEnabled = true; 
            this.m_comboServerName.Location = new System.Drawing.Point(80, 20); 
            this.m_comboServerName.Name = "m_comboServerName"; 
            this.m_comboServerName.Size = new System.Drawing.Size(480, 21); 
            this.m_comboServerName.TabIndex = 1; 
            this.m_comboServerName.TextChanged += new System.EventHandler(this.m_comboServerName_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "Server";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ctlCompanyNameTextBox
            // 
            this.m_ctlCompanyNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.m_ctlCompanyNameTextBox.Location = new System.Drawing.Point(80, 47);
            this.m_ctlCompanyNameTextBox.Name = "m_ctlCompanyNameTextBox";
            this.m_ctlCompanyNameTextBox.Size = new System.Drawing.Size(386, 20);
            this.m_ctlCompanyNameTextBox.TabIndex = 7;
            this.m_ctlCompanyNameTextBox.TextChanged += new System.EventHandler(this.m_ctlCompanyNameTextBox_TextChanged);
            // 
            // m_btnSelect
            // 
            this.m_btnSelect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_btnSelect.Location = new System.Drawing.Point(472, 46);
            this.m_btnSelect.Name = "m_btnSelect";
            this.m_btnSelect.Size = new System.Drawing.Size(88, 20);
            this.m_btnSelect.TabIndex = 8;
            this.m_btnSelect.Text = "Select...";
            this.m_btnSelect.Click += new System.EventHandler(this.m_btnSelect_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "Company";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SDataJobCostSetupControl
            // 
            this.Controls.Add(this.m_ctlGroupBox);
            this.Name = "SDataJobCostSetupControl";
            this.Size = new System.Drawing.Size(584, 84);
            this.m_ctlGroupBox.ResumeLayout(false); 
            this.m_ctlGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Registry Functions and Utilities

        /// <summary>
        /// Called during COM registration with the class's registry key path. It marks the class as
        /// a control by adding a Control subkey, and records this assembly's location as CodeBase
        /// under InprocServer32.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterClass(String key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key
            StringBuilder skey = new StringBuilder(key);
            // Registry.ClassesRoot is already the root, so the hive prefix must be removed before
            // the subkey is opened.
            skey.Replace(@"HKEY_CLASSES_ROOT\", "");

            //open the subkey for writing
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(skey.ToString(), true);

            //Adds the "Control" key to the HKCR\progId\ so that 
            //  the CLSID is "Insertable in COM Controls Category"
            RegistryKey ctrl = regKey.CreateSubKey("Control");
            ctrl.Close();

            //get the InProcServer32 key
            RegistryKey inprocServer32 = regKey.OpenSubKey("InprocServer32", true);

            //Modify the "CodeBase" to the just fined dll
            inprocServer32.SetValue("CodeBase", Assembly.GetExecutingAssembly().CodeBase);

            inprocServer32.Close();

            regKey.Close();
        }
        
        /// <summary>
        /// Reverses RegisterClass by removing the Control subkey and the CodeBase value, in each
        /// case without failing if it is already gone.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterClass(String key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key
            StringBuilder skey = new StringBuilder(key);
            skey.Replace(@"HKEY_CLASSES_ROOT\", "");

            //open the CLSID\{guid} key for write access
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(skey.ToString(), true);

            //delete the 'control' key, but don't throw an exception if it does not exist
            regKey.DeleteSubKey("Control", false);

            //open the InprocServer32 subkey
            RegistryKey inprocServer32 = regKey.OpenSubKey("InprocServer32", true);

            //delete the value setting, but don't throw an exception if it does not exist
            if (inprocServer32 != null)
            {
                inprocServer32.DeleteValue("CodeBase", false);
                inprocServer32.Close();
            }

            regKey.Close();
        }
        #endregion

        /// <summary>
        /// Both text edits report that setup fields changed and that job cost data is invalidated.
        /// </summary>
        private void m_comboServerName_TextChanged(object sender, EventArgs e)
        {
            this.DataChanged(true, true);
        }

        private void m_ctlCompanyNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.DataChanged(true, true);
        }

        /// <summary>
        /// Builds a fresh data access from the current server and company text instead of using
        /// m_iDataAccessInterface, so the company list comes from the server as it is typed now.
        /// </summary>
        private void m_btnSelect_Click(object sender, EventArgs e)
        {
            SDataJobCostDataAccess iDataAccessInterface = this.GetNewJobCostDataAccess(this.m_comboServerName.Text, this.m_ctlCompanyNameTextBox.Text);

            if (iDataAccessInterface != null)
            {
                string strMessage;

                if (iDataAccessInterface.Session.IsJobCostSystemAvailable(out strMessage))
                {
                    try
                    {
                        SelectCompanyForm m_selectCompanyForm = this.GetNewSelectCompanyForm(iDataAccessInterface);

                        // ShowDialog is skipped when the form did not initialize. The company name
                        // changes only on OK, and that change raises DataChanged through the
                        // TextChanged handler.
                        if (m_selectCompanyForm.Initialized && m_selectCompanyForm.ShowDialog() == DialogResult.OK)
                        {
                            this.m_ctlCompanyNameTextBox.Text = m_selectCompanyForm.CompanyName;
                        }
                    }
                    catch(Exception)
                    {
                        // Any exception while creating or showing the form ends with the same
                        // generic message.
                        MessageBox.Show(Strings.CouldNotGetCompanyList, "Error");
                    }
                }
                else
                {
                    // When the system is unavailable, the reason returned by the session is shown
                    // unchanged.
                    MessageBox.Show(strMessage, this.ErrorTitle);
                }
            }
        }

        #region Property Methods

        public virtual string Title { get { return this.JobCostInterfaceType; } }

        public abstract string JobCostInterfaceType { get; }

        /// <summary>
        /// For an interface type X, the caption reads "X Setup Error".
        /// </summary>
        protected virtual string ErrorTitle { get { return string.Format("{0} Setup Error", this.JobCostInterfaceType); } }

        #endregion

        #region Internal Support Methods

        /// <summary>
        /// Reads ServerName and CompanyName from a settings string and writes them into the
        /// controls with DataChanged suppressed.
        /// </summary>
        public void SetFields(string strSettings)
        {
            this.m_bSuppressDataChanged = true;

            this.m_comboServerName.Text = JobCostUtilities.GetSetting(strSettings, "ServerName");
            this.m_ctlCompanyNameTextBox.Text = JobCostUtilities.GetSetting(strSettings, "CompanyName");

            this.m_bSuppressDataChanged = false;
        }

        private string GetSetupSettings()
        {
            string strSettings = "<Settings>";

            // Values are XML-escaped so that quotes or angle brackets in a name cannot break the
            // attribute.
            strSettings += "<Setting Name=\"ServerName\" Value=\"" + JobCostUtilities.EscapeXML(this.m_comboServerName.Text) + "\" />";
            strSettings += "<Setting Name=\"CompanyName\" Value=\"" + JobCostUtilities.EscapeXML(this.m_ctlCompanyNameTextBox.Text) + "\" />";

            strSettings += "</Settings>";

            return(strSettings);
        }

        /// <summary>
        /// The control has no session fields, so this returns an empty Settings element; GetFields
        /// and SaveFieldsToDataAccess still include it.
        /// </summary>
        private string GetSessionSettings()
        {
            string strSettings = "<Settings>";
            
            strSettings += "</Settings>";

            return(strSettings);
        }
        #endregion
    }
}
