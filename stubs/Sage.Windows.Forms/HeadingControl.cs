// Stand-in for Sage.Windows.Forms.HeadingControl of the maker's Sage.Windows.Forms library: a bold heading line.
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Windows.Forms
{
    public class HeadingControl : Label
    {
        public HeadingControl()
        {
            Font = new Font(Font, FontStyle.Bold);
        }

        public string Heading
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
