/*
 * Shows and saves the OST integrator's user settings. On load it reads the takeoff options and the
 * default SQL Server login mode from OstSettings into the controls, and OK writes them back. Each
 * handler creates its own OstSettings instance rather than sharing one. The window placement is
 * restored on load and saved in FormClosing, so it is kept whether the dialog ends by OK, Cancel
 * or the title bar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OstIntegrator
{
    public partial class EditSettingsForm : Form
    {
        public EditSettingsForm()
        {
            InitializeComponent();
        }

        private void EditSettingsForm_Load(object sender, EventArgs e)
        {
            // An open help viewer is closed before the settings are loaded.
            if (MainForm.m_helpViewerForm != null)
            {
                MainForm.m_helpViewerForm.ReallyClose();
            }

            OstSettings settings = new OstSettings();
            // A local copy is needed because this cannot be passed by ref.
            Form theForm = this;
            settings.GetWindowSetting(ref theForm);

            this.AppendCondNameCheckBox.Checked = settings.GetAppendConditionName();
            this.SkipZeroConditionsCheckBox.Checked = settings.GetSkipZeroConditions();
            string SettingsType = settings.GetAuthenticationType();
            // If the stored type matches neither constant, neither radio button is selected here.
            if (SettingsType == OstSettings.authenticationWindows)
            {
                this.windowsAuthenticationRadioButton.Select();
            }
            else if (SettingsType == OstSettings.authenticationSql)
            {
                this.sqlAuthenticationRadioButton.Select();
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            OstSettings settings = new OstSettings();
            settings.SetAppendConditionName(this.AppendCondNameCheckBox.Checked);
            settings.SetSkipZeroConditions(this.SkipZeroConditionsCheckBox.Checked);

            // Windows authentication is the fallback when neither radio button is checked.
            string newAuthType = OstSettings.authenticationWindows;
            if (this.windowsAuthenticationRadioButton.Checked)
                newAuthType = OstSettings.authenticationWindows;
            else if (this.sqlAuthenticationRadioButton.Checked)
                newAuthType = OstSettings.authenticationSql;
            settings.SetAuthenticationType(newAuthType);

            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void EditSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OstSettings settings = new OstSettings();
            settings.SetWindowSetting(this);
        }

        private void EditSettingsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the event stops the default help-cursor mode, and MainForm.DisplayHelp is
            // called with an empty string instead.
            e.Cancel = true;
            MainForm.DisplayHelp("");
        }
    }
}
