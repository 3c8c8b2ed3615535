// Stand-in for Sage.Windows.Forms.Controls.TaskMessageBoxOptions of the maker's Sage.Windows.Forms library.
namespace Sage.Windows.Forms.Controls
{
    public class TaskMessageBoxOptions
    {
    }
}
