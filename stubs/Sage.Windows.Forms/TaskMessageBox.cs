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

        /// <summary>Shows the instruction with its details below it.</summary>
        public static DialogResult Show(string instruction, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, TaskMessageBoxOptions options, string details)
        {
            return MessageBox.Show(string.IsNullOrEmpty(details) ? instruction : instruction + "\n\n" + details, caption, buttons, icon);
        }
    }
}
