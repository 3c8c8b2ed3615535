/*
 * Shows the names of the .pee files in one folder, with the folder's path added to the window
 * title, in a dialog that closes on Escape and keeps its window position between sessions. The
 * folder is set in the constructor and is read only when the form loads, which fills the list,
 * builds the help provider and then gives each tagged control its own help page. The list is
 * rebuilt each time the form loads, and a missing folder just leaves it empty.
 */
using System;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.Globalization;
using System.Windows.Forms;
using Sage.UI.Help;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Summary description for ListExistingFiles.
    /// </summary>
    public class ListExistingFiles : System.Windows.Forms.Form
    {
        private const string HelpFilePath = "tspath://shared/help/pj.chm";
        private const string HelpTopic = "change_requests_wt/Current_estimates_window.htm";

        private System.ComponentModel.IContainer components;
        private Sage.UI.Help.HelpProvider helpProvider;
        private Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent persistWindowStateComponent1;
        private System.Windows.Forms.ListBox listBox;
        /// <summary>
        /// Set before InitializeComponent runs and only read in the Load handler, so it must be
        /// passed at construction.
        /// </summary>
        private string listingFolder;

        public ListExistingFiles(string folder)
        {
            listingFolder = folder;
            InitializeComponent();
        }


        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is handled here and returns true, so the key is consumed and the form closes;
            // every other key goes to the base handling.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ListExistingFiles_Load(object sender, System.EventArgs e)
        {
            //set up the form's title ...
            this.Text += listingFolder;

            // now build list of all pee files
            if (Directory.Exists(listingFolder))
            {
                DirectoryInfo dInfo = new DirectoryInfo(listingFolder);
                FileInfo[] files = dInfo.GetFiles("*.pee");
                foreach (FileInfo info in files)
                {
                    // Only the base name is shown, so "Job1.pee" appears as "Job1".
                    listBox.Items.Add(Path.GetFileNameWithoutExtension(info.Name));
                }
            }

            // InitializeHelp must run before SetHelpIds because the page names built there start
            // with the topic set on the new provider.
            InitializeHelp();
            SetHelpIds(this.Controls);
        }

        private void InitializeHelp()
        {
            // This replaces the designer-created provider, whose file, topic and parent were all
            // set to null, with one that points at the form's help file and topic.
            this.helpProvider = new Sage.UI.Help.HelpProvider();
            this.helpProvider.FormHelpFile = HelpFilePath;
            this.helpProvider.FormHelpTopicPage = HelpTopic;
            this.helpProvider.Parent = this;
        }

        private void SetHelpIds(Control.ControlCollection controls)
        {
            // Walks the control tree depth first, so nested controls get help pages as well as
            // top-level ones.
            foreach (Control control in controls)
            {
                if (control.Controls.Count > 0)
                { // Has children
                    SetHelpIds(control.Controls);
                }

                // Only a non-empty string Tag gets a page; the list box's Tag "1" yields "<topic
                // page>#1909_1".
                if (control.Tag != null && control.Tag is string
                    && !string.IsNullOrEmpty((string)control.Tag))
                {
                    helpProvider.SetHelpFile(control, null);

                    helpProvider.SetHelpPage(control,
                        string.Format(CultureInfo.CurrentCulture, "{0}#1909_{1}",
                            helpProvider.FormHelpTopicPage, (string)control.Tag));
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container holds the designer-created help provider and the window-state
            // component, so disposing it frees both.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ListExistingFiles));
            this.helpProvider = new Sage.UI.Help.HelpProvider(this.components);
            this.listBox = new System.Windows.Forms.ListBox();
            this.persistWindowStateComponent1 = new Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent(this.components);
            this.SuspendLayout();
            //
            // helpProvider
            //
            this.helpProvider.FormHelpFile = null;
            this.helpProvider.FormHelpTopicPage = null;
            this.helpProvider.Parent = null;
            //
            // listBox
            //
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.CausesValidation = false;
            this.listBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.listBox.FormattingEnabled = true;
            this.helpProvider.SetHelpFile(this.listBox, null);
            this.helpProvider.SetHelpPage(this.listBox, null);
            this.listBox.Name = "listBox";
            this.listBox.Tag = "1";
            //
            // persistWindowStateComponent1
            //
            this.persistWindowStateComponent1.Form = this;
            this.persistWindowStateComponent1.PersistenceEnabled = true;
            this.persistWindowStateComponent1.SettingsFileName = "ListExistingFilesWindowState";
            this.persistWindowStateComponent1.SettingsFolderName = "Sage.ELNETIA.EstimatingInterface";

            //
            // ListExistingFiles
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListExistingFiles";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ListExistingFiles_Load);
            this.ResumeLayout(false);
        }
    }
}
