// Stand-in for Syncfusion.Windows.Forms.Tools.ToolStripEx (third party, not used here): WinForms' ToolStrip.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class ToolStripEx : ToolStrip
    {
        public enum ToolStripExState
        {
            Normal
        }

        /// <summary>
        /// These are only stored, whereas Syncfusion's ToolStripEx draws its caption, launcher and
        /// collapsed button from them.
        /// </summary>
        public Image CollapsedDropDownButtonImage { get; set; }
        public string CollapsedDropDownButtonText { get; set; }
        public Image Image { get; set; }
        public bool Office12Mode { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowLauncher { get; set; }
        public ToolStripExState State { get; set; }
    }
}
