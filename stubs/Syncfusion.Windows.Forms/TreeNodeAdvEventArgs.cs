// Stand-in for Syncfusion.Windows.Forms.Tools.TreeNodeAdvEventArgs and its handler (third party, not used here).
using System;

namespace Syncfusion.Windows.Forms.Tools
{
    public delegate void TreeNodeAdvEventHandler(object sender, TreeNodeAdvEventArgs e);

    public class TreeNodeAdvEventArgs : EventArgs
    {
        public TreeNodeAdvEventArgs(TreeNodeAdv node)
        {
            Node = node;
        }

        public TreeNodeAdv Node { get; private set; }
    }
}
