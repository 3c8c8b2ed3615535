// Stand-in for Sage.Windows.Forms.Controls.MessageBoxHelper of the maker's Sage.Windows.Forms library.
using System.Windows.Forms;

namespace Sage.Windows.Forms.Controls
{
    public static class MessageBoxHelper
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
