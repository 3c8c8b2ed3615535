// Stand-in for Sage.Windows.Forms.Controls.ReportError of the maker's Sage.Windows.Forms library:
// shows an error to the user.
namespace Sage.Windows.Forms.Controls
{
    public delegate void ReportError(string caption, string message);
}
