using System;
using System.Windows.Forms;

namespace OstIntegrator
{
    /// <summary>
    /// Picks one project name from a sorted list; OK is enabled once a name is selected, and a
    /// double click picks it.
    /// </summary>
    public partial class SelectProjectForm : Form
    {
        public SelectProjectForm()
        {
            InitializeComponent();
        }

        public void AddProject(string name)
        {
            ProjectListBox.Items.Add(name);
        }

        public int ProjectCount()
        {
            return ProjectListBox.Items.Count;
        }

        /// <summary>
        /// The selected name, or "" when none is selected.
        /// </summary>
        public string SelectedProject()
        {
            return (ProjectListBox.SelectedItem as string) ?? "";
        }

        private void ProjectListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OkButton.Enabled = ProjectListBox.SelectedIndex >= 0;
        }

        private void ProjectListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ProjectListBox.SelectedIndex >= 0)
                DialogResult = DialogResult.OK;
        }
    }
}
