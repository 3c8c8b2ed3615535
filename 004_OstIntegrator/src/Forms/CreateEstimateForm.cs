using System;
using System.IO;
using System.Windows.Forms;

namespace OstIntegrator.Forms
{
    /// <summary>
    /// Asks the folder and name of a new estimate for an OST project. EstimateFolder ends with a
    /// separator and EstimateName carries the .pee extension, so that EstimateFolder +
    /// EstimateName is the estimate's full path.
    /// </summary>
    public partial class CreateEstimateForm : Form
    {
        public const string estimateExtension = ".pee";

        /// <summary>
        /// Folder of the open estimating database; the estimate folder starts there.
        /// </summary>
        public string EstimatingDatabasePath { get; set; }

        /// <summary>
        /// The project taken off; the estimate name starts as this name.
        /// </summary>
        public string OstProjectName { get; set; }

        public string EstimateFolder { get; private set; }

        public string EstimateName { get; private set; }

        public CreateEstimateForm()
        {
            InitializeComponent();
            EstimatingDatabasePath = "";
            OstProjectName = "";
            EstimateFolder = "";
            EstimateName = "";
        }

        private void CreateEstimateForm_Load(object sender, EventArgs e)
        {
            ProjectNameLabel.Text = OstProjectName;
            FolderTextBox.Text = (EstimatingDatabasePath ?? "").Length > 0 ? EstimatingDatabasePath :
                Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string name = OstProjectName ?? "";
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            NameTextBox.Text = name;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = FolderTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    FolderTextBox.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Accepts an existing folder and a valid file name that names no existing estimate.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            string folder = FolderTextBox.Text.Trim();
            string name = NameTextBox.Text.Trim();
            if (folder.Length == 0 || !Directory.Exists(folder))
            {
                MessageBox.Show(this, "The estimate folder does not exist.", "Create Estimate");
                return;
            }
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "Enter a valid estimate name.", "Create Estimate");
                return;
            }
            if (!name.EndsWith(estimateExtension, StringComparison.OrdinalIgnoreCase))
                name += estimateExtension;
            if (!folder.EndsWith("\\") && !folder.EndsWith("/"))
                folder += Path.DirectorySeparatorChar;
            if (File.Exists(folder + name))
            {
                MessageBox.Show(this, "An estimate named '" + name + "' already exists in this folder.", "Create Estimate");
                return;
            }
            EstimateFolder = folder;
            EstimateName = name;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
