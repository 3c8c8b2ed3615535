// Stand-in for Syncfusion.Windows.Forms.Tools.TreeNodeAdv (third party, not used here): a WinForms
// tree node with a check state, an enabled flag and a help text.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv(string text) : base(text)
        {
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }

        /// <summary>A disabled node keeps its check state.</summary>
        public bool Enabled { get; set; } = true;

        public string HelpText
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        public bool ShowCheckBox { get; set; } = true;
    }
}
