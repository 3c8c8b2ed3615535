// Stand-in for Sage.Windows.Forms.Controls.TaskMessageBox of the maker's Sage.Windows.Forms library.
using System.Windows.Forms;

namespace Sage.Windows.Forms.Controls
{
    public static class TaskMessageBox
    {
        public static void ReportError(string caption, string message)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
