using System.Windows.Forms;
using Sage.AOF;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;

namespace Sage.Windows.Forms.ActivitySecurity.MINOVIO
{
    /// <summary>
    /// Extensions to the UserSetup class in the Base product
    /// </summary>
    public static class UserSetup
    {
        /// <summary>
        /// Shows the show dialog.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="parent">The parent window.  This is used so that we do not generate cross thread exceptions.</param>
        public static DialogResult ShowDialog(ISession session, IWin32Window parent)
        {
            // The security extensions are fetched before the dialog is created and passed into
            // ShowDialog together with the session.
            ExtendSecurityAdmin security = ExtenderHelper.GetSecurityExtensions();
            Sage.Windows.Forms.ActivitySecurity.UserSetup dialog = new Sage.Windows.Forms.ActivitySecurity.UserSetup();
            // Passing the parent window lets the dialog show against its owner without cross
            // thread exceptions.
            return dialog.ShowDialog(session, parent, security);
        }
    }
}
