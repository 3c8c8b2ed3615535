// Stand-in for DatabaseActivityDlg of the maker's Pervasive driver utilities: a small modeless window
// telling the user that databases are being worked on.
using System.Windows.Forms;

namespace Sage.EstPervasiveDriverUtils.UI
{
    public enum DatabaseActivity { Move, Copy, Upgrade }

    public static class DatabaseActivityDlg
    {
        private static Form m_form;

        public static void ShowDatabaseActivityDlg(DatabaseActivity activity)
        {
            HideDatabaseActivityDlg();
            m_form = new Form { Text = activity + " databases", Width = 300, Height = 80, ShowInTaskbar = false };
            m_form.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill });
            m_form.Show();
            Application.DoEvents();
        }

        public static void HideDatabaseActivityDlg()
        {
            if (m_form != null)
            {
                m_form.Close();
                m_form.Dispose();
                m_form = null;
            }
        }
    }
}
