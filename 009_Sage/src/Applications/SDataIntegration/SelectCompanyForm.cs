using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using STOJobCost;

namespace Sage.Applications.SDataIntegration {
    /// <summary>
    /// Framework for form that lets user select a company to work with.
    /// </summary>
    public abstract class SelectCompanyForm : Form {
        #region Instance Variables

        // Cached XML data retrieved from web service
        private XmlDocument                     m_xdJobCostData;

        // For getting any data we need via the Time & Billing SData service
        private STOJobCost.ISTOJobCostDataAccess m_iDataAccessInterface;
    
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // Controls on the form.
        private ListBox                         m_ctlCompaniesListBox;
        private Button                          m_ctlOKButton;
        private Button                          m_ctlCancelButton;

        // The name of the selected company
        private string                          m_strCompanyName = "";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor that takes a reference to the access being used by the hosting form
        /// to reuse any job cost data cached by it.
        /// </summary>
        /// <param name="iDataAccessInterface">A reference to the data access object being used by the host form.</param>
        public SelectCompanyForm(STOJobCost.ISTOJobCostDataAccess iDataAccessInterface) {
            // Set false first so that any failure below leaves it false; the caller checks it
            // before showing the form. Only JobCostException is caught here, so other exceptions
            // escape the constructor.
            Initialized = false;
            InitializeComponent();
            m_iDataAccessInterface = iDataAccessInterface;
            try {
                SetCompanyList();
                // Preselecting the first company lets OK return a name without a click. With no
                // companies nothing is selected and CompanyName stays "".
                if (m_ctlCompaniesListBox.Items.Count > 0) m_ctlCompaniesListBox.SelectedIndex = 0;
                Initialized = true;
            } catch (JobCostException e) {
                MessageBox.Show(e.Message, "Error");
            }
        }
        #endregion

        #region Implementation
    
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Retrieve the job cost data via a newly created data access object
        /// and cache it.
        /// </summary>
        private XmlDocument GetCachedJobCostData() {
            if (m_xdJobCostData == null) {
            STOJobCost.STOWaitCursor wc = new STOJobCost.STOWaitCursor();
            try {
                // The field is assigned before loading, so if the fetch or LoadXml throws, later
                // calls return this empty document without fetching again.
                m_xdJobCostData = new XmlDocument();
                // No credentials form, and company data only, since jobs are not needed to pick a
                // company.
                SDataJobCostDataAccess sJobCostData = GetNewJobCostDataAccess(false, true, m_iDataAccessInterface);
                string strJobCostData = sJobCostData.GetJobCostData();
                m_xdJobCostData.LoadXml(strJobCostData);
            } finally {
                // Restores the cursor even when the fetch or parse throws.
                if (wc != null) wc.Dispose();
            }
            }
            return m_xdJobCostData;
        }

        /// <summary>
        /// Create a SDataJobCostDataAccess instance so we have access to the proper forms when
        /// working with Time & Billing SData. 
        /// </summary>
        /// <param name="bShowCredentialsForm">True to display the credentials form.</param>
        /// <param name="bGetOnlyCompanyData">True to retrieve only company-related data (e.g. no jobs)</param>
        /// <param name="iDataAccessInterface">A reference to the data access object being used by the host form.</param>
        /// <returns>A new SDataJobCostDataAccess instance configured per the parameters.</returns>
        protected abstract SDataJobCostDataAccess GetNewJobCostDataAccess(bool bShowCredentialsForm, bool bGetOnlyCompanyData, STOJobCost.ISTOJobCostDataAccess iDataAccessInterface);

        /// <summary>
        /// Retrieve the list of companies from the cached job cost document and add the names
        /// to the list box.
        /// </summary>
        private void SetCompanyList() {
            const string strCOMPANIES       = @"/JobCostData/Companies/Company"; // All Company
            XmlDocument xdDocument = GetCachedJobCostData();

            // Check if there an error first
            string strSeverity = JobCostUtilities.GetNodeAttributeValue(xdDocument, @"/JobCostData/JobCostResult", "Severity", true); 
            string strDescription = JobCostUtilities.GetNodeAttributeValue(xdDocument, @"/JobCostData/JobCostResult", "Description", true);
            // Any severity other than "Note" counts as failure; the result's description becomes
            // the exception message, which the constructor catches and shows to the user.
            if (strSeverity != "Note") throw new JobCostException(strDescription);

            // This is the same document GetCachedJobCostData just returned.
            XmlNodeList xnCompanies = m_xdJobCostData.SelectNodes(strCOMPANIES);

            foreach (XmlNode xn in xnCompanies) {
                XmlAttribute xnaValue = JobCostUtilities.GetNodeAttribute(strCOMPANIES, xn, "Name", true);
                m_ctlCompaniesListBox.Items.Add(xnaValue.Value);
            }
        }
        #endregion

        #region Form Layout

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (SelectCompanyForm));
            this.m_ctlCompaniesListBox = new ListBox();
            this.m_ctlOKButton = new Button();
            this.m_ctlCancelButton = new Button();
            this.SuspendLayout();
            // 
            // m_ctlCompaniesListBox
            // 
            this.m_ctlCompaniesListBox.Location = new Point(8, 8);
            this.m_ctlCompaniesListBox.Name = "m_ctlCompaniesListBox";
            this.m_ctlCompaniesListBox.Size = new Size(264, 82);
            this.m_ctlCompaniesListBox.TabIndex = 0;
            this.m_ctlCompaniesListBox.DoubleClick += new System.EventHandler(this.m_ctlCompaniesListBox_DoubleClick);
            // 
            // m_ctlOKButton
            // 
            this.m_ctlOKButton.DialogResult = DialogResult.OK;
            this.m_ctlOKButton.Location = new Point(112, 104);
            this.m_ctlOKButton.Name = "m_ctlOKButton";
            this.m_ctlOKButton.TabIndex = 1;
            this.m_ctlOKButton.Text = "OK";
            this.m_ctlOKButton.Click += new System.EventHandler(this.m_ctlOKButton_Click);
            // 
            // m_ctlCancelButton
            // 
            this.m_ctlCancelButton.DialogResult = DialogResult.Cancel;
            this.m_ctlCancelButton.Location = new Point(200, 104);
            this.m_ctlCancelButton.Name = "m_ctlCancelButton";
            this.m_ctlCancelButton.TabIndex = 2;
            this.m_ctlCancelButton.Text = "Cancel";
            // 
            // SelectCompanyForm
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(282, 136);
            this.Controls.Add(this.m_ctlCancelButton);
            this.Controls.Add(this.m_ctlOKButton);
            this.Controls.Add(this.m_ctlCompaniesListBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCompanyForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a Company";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// User clicked the OK button. Grab the name of the selected company.
        /// </summary>
        private void m_ctlOKButton_Click(object sender, System.EventArgs e) {
            // OK's DialogResult closes the dialog after this handler runs, so the name must be
            // stored here. With no selection the previous name is kept.
            if (m_ctlCompaniesListBox.SelectedItem != null)
                this.CompanyName = m_ctlCompaniesListBox.SelectedItem.ToString();
        }

        /// <summary>
        /// User double-clicked on an item in the company list box.
        /// Update our record with the new company then close the form.
        /// </summary>
        private void m_ctlCompaniesListBox_DoubleClick(object sender, System.EventArgs e) {
            // Reuses the OK handler to record the name. The result is set here because a
            // double-click does not go through the OK button's DialogResult.
            m_ctlOKButton_Click(sender, e);
            DialogResult = DialogResult.OK;
            Close();
        }
    
        #endregion

        #region Public Properties

        /// <summary>
        /// Specifies whether initialization was successful. If false close the form.
        /// </summary>
        public bool Initialized {
            get;
            private set;
        }

        /// <summary>
        /// Name of the company the user selected on this form.
        /// </summary>
        public string CompanyName {
            get { return m_strCompanyName; }
            private set { m_strCompanyName = value;}
        }

        #endregion
    }
}
