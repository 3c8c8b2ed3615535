using System;
using System.Drawing;
using System.Windows.Forms;

namespace OstIntegrator.Forms
{
    /// <summary>
    /// Runs ProjectInfo.GenerateToEstimate when shown and lists its progress messages; warnings
    /// and errors are coloured. The form cannot be closed while the run lasts.
    /// </summary>
    public partial class GenerateEstimateForm : Form
    {
        private bool m_running = false;
        private int m_warnings = 0;
        private int m_errors = 0;

        public string EstimateName { get; set; }

        /// <summary>
        /// Ends with a separator; EstimateFolder + EstimateName is the estimate's path.
        /// </summary>
        public string EstimateFolder { get; set; }

        public ProjectInfo Project { get; set; }

        public GenerateEstimateForm()
        {
            InitializeComponent();
        }

        private void GenerateEstimateForm_Shown(object sender, EventArgs e)
        {
            Text = "Generating Estimate - " + EstimateName;
            m_running = true;
            CloseDialogButton.Enabled = false;
            CursorSetting waitCursorSetting = Tools.DisplayWaitCursor();
            try
            {
                Project.GenerateToEstimate(EstimateName, EstimateFolder, ProgressMessage);
            }
            catch (Exception ex)
            {
                ProgressMessage(ex.Message + Environment.NewLine, MessageType.error);
            }
            Tools.RestoreCursor(waitCursorSetting);
            m_running = false;
            StatusLabel.Text = "Finished with " + m_errors + " error(s) and " + m_warnings + " warning(s).";
            CloseDialogButton.Enabled = true;
            CloseDialogButton.Focus();
        }

        /// <summary>
        /// The ProgressMessage callback: appends the message and repaints at once.
        /// </summary>
        private void ProgressMessage(string message, MessageType messageType)
        {
            if (messageType == MessageType.error)
                m_errors++;
            else if (messageType == MessageType.warning)
                m_warnings++;
            ProgressTextBox.SelectionStart = ProgressTextBox.TextLength;
            ProgressTextBox.SelectionColor = messageType == MessageType.error ? Color.Red :
                (messageType == MessageType.warning ? Color.DarkOrange : ProgressTextBox.ForeColor);
            ProgressTextBox.AppendText(message);
            ProgressTextBox.ScrollToCaret();
            Application.DoEvents();
        }

        private void GenerateEstimateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_running)
                e.Cancel = true;
        }
    }
}
