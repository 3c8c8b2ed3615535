/*
 * Dialog that takes an estimate name, turns it into a path in the user's estimates folder and has
 * PEComWrapper create the estimate there for the job and project set beforehand. The caller sets
 * JobId, ProjectName and InitialName before showing it, then reads NewEstimatename after an OK
 * result. The list button only shows the existing files and does not change the name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Sage.Configuration;
using Sage.ELNETIA.EstimatingInterface.Resources;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Asks for the name of a new estimate in the user's estimates folder and creates it for the
    /// job. OK closes the dialog only once the estimate has been created.
    /// </summary>
    public class NewEstimateDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Compared case-insensitively with the typed name, then appended to build the file path.
        /// </summary>
        private const string EstimateExtension = ".pee";

        private Label nameLabel;
        private TextBox nameTextBox;
        private Button listButton;
        private Button okButton;
        private Button cancelButton;

        private string m_jobId;
        private string m_projectName;
        /// <summary>
        /// Starts empty, so NewEstimatename returns an empty string rather than null when the
        /// dialog is cancelled or creation fails.
        /// </summary>
        private string m_newEstimateName = "";

        public NewEstimateDlg()
        {
            InitializeComponent();
        }

        public void InitialName(string value)
        {
            nameTextBox.Text = value;
        }

        public void JobId(string value)
        {
            m_jobId = value;
        }

        public void ProjectName(string value)
        {
            m_projectName = value;
        }

        /// <summary>
        /// Full path of the estimate created, empty until OK has succeeded.
        /// </summary>
        public string NewEstimatename()
        {
            return m_newEstimateName;
        }

        private static string EstimatesFolder
        {
            get { return Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.EstimatesFolder); }
        }

        private void listButton_Click(object sender, EventArgs e)
        {
            using (ListExistingFiles dlg = new ListExistingFiles(EstimatesFolder))
            {
                dlg.ShowDialog(this);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A typed extension is dropped so that it is not doubled: "Bid.PEE" becomes "Bid" and
            // the path ends in Bid.pee.
            string name = nameTextBox.Text.Trim();
            if (string.Compare(Path.GetExtension(name), EstimateExtension, StringComparison.OrdinalIgnoreCase) == 0)
                name = Path.GetFileNameWithoutExtension(name);

            string folder = EstimatesFolder;
            string path = Path.Combine(folder, name);
            // An existing file stops here with a warning, and the dialog stays open for another
            // name.
            if (File.Exists(path + EstimateExtension))
            {
                MessageBox.Show(this, string.Format(CultureInfo.CurrentCulture, Strings.NewEstimateExists, name), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Directory.CreateDirectory(folder);
            using (PEComWrapper peCom = new PEComWrapper())
            {
                // An empty name passes the empty string, not the bare folder path that
                // Path.Combine returns for it.
                peCom.EstimateName = name.Length != 0 ? path : name;
                peCom.DatabasePath = Paths.Estimating.GetUserDataPath(EstimatingDataRegistryKey.Estimating, UserDataPath.DataPath);
                peCom.JcJobId = m_jobId ?? "";
                peCom.ProjectName = m_projectName ?? "";
                // The wrapper was given the path without the extension, but m_newEstimateName gets
                // the full .pee file path.
                if (peCom.CreateEstimate(this))
                {
                    m_newEstimateName = path + EstimateExtension;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.listButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = Strings.NewEstimateNameLabel;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(12, 35);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(260, 20);
            // 
            // listButton
            // 
            this.listButton.Location = new System.Drawing.Point(278, 33);
            this.listButton.Name = "listButton";
            this.listButton.Size = new System.Drawing.Size(90, 23);
            this.listButton.Text = Strings.NewEstimateListButton;
            this.listButton.Click += new EventHandler(this.listButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(212, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = Strings.OKButtonText;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(293, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = Strings.CancelButtonText;
            // 
            // NewEstimateDlg
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(380, 105);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.listButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEstimateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Strings.NewEstimateDlgTitle;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
