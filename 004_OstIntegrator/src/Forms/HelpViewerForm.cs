using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OstIntegrator.Forms
{
    /// <summary>
    /// Modeless help window. Closing it by hand only hides it, so MainForm.DisplayHelp can show it
    /// again; ReallyClose ends it. Under Mono, whose WebBrowser has no engine, the page is shown as
    /// plain text.
    /// </summary>
    public partial class HelpViewerForm : Form
    {
        /// <summary>
        /// Set by ReallyClose so that FormClosing lets the form close.
        /// </summary>
        private bool m_reallyClose = false;

        /// <summary>
        /// The page shown last; "Last" shows it again.
        /// </summary>
        private string m_lastPage = "";

        private static bool m_plainView = Type.GetType("Mono.Runtime") != null;

        public HelpViewerForm()
        {
            InitializeComponent();
            webBrowser.Visible = !m_plainView;
            plainTextBox.Visible = m_plainView;
        }

        /// <summary>
        /// Shows the help page at the given path; "Last" keeps the page shown before.
        /// </summary>
        public void Navigate(string helpFile)
        {
            if (helpFile == "Last")
                helpFile = m_lastPage;
            if (helpFile.Length == 0)
                return;
            m_lastPage = helpFile;
            if (!m_plainView)
            {
                webBrowser.Navigate(helpFile);
                return;
            }
            if (File.Exists(helpFile))
            {
                // Tags are dropped and entities decoded, leaving the page's text.
                string text = Regex.Replace(File.ReadAllText(helpFile), @"<(script|style)[^>]*>.*?</\1>|<[^>]*>", "",
                    RegexOptions.Singleline | RegexOptions.IgnoreCase);
                plainTextBox.Text = WebUtility.HtmlDecode(Regex.Replace(text, @"(\r?\n\s*){3,}", Environment.NewLine + Environment.NewLine)).Trim();
            }
            else
            {
                plainTextBox.Text = "The help file could not be found:" + Environment.NewLine + helpFile;
            }
        }

        /// <summary>
        /// Closes the viewer for good; the next MainForm.DisplayHelp makes a new one.
        /// </summary>
        public void ReallyClose()
        {
            m_reallyClose = true;
            Close();
            if (MainForm.m_helpViewerForm == this)
                MainForm.m_helpViewerForm = null;
        }

        private void HelpViewerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_reallyClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
