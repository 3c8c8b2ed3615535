// Stand-in for Syncfusion.Windows.Forms.Tools.TreeViewAdv (third party, not used here): WinForms'
// TreeView with check boxes; AfterCheck gives the TreeNodeAdv; a disabled node cannot be ticked.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class TreeViewAdv : TreeView, ISupportInitialize
    {
        public class HelpLabel : Label
        {
            public Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
        }

        public TreeViewAdv()
        {
            CheckBoxes = true;
        }

        public new event TreeNodeAdvEventHandler AfterCheck;

        /// <summary>
        /// This is only stored in this stub, whereas Syncfusion's TreeViewAdv paints its background
        /// with this brush.
        /// </summary>
        public Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }

        /// <summary>
        /// These pairs are never applied to any node here, unlike Syncfusion, where base styles set
        /// node options such as check boxes.
        /// </summary>
        public List<StyleNamePair> BaseStylePairs { get; } = new List<StyleNamePair>();

        public HelpLabel HelpTextControl { get; } = new HelpLabel();

        public HelpLabel ToolTipControl { get; } = new HelpLabel();

        public bool ShowCheckBoxes
        {
            get { return CheckBoxes; }
            set { CheckBoxes = value; }
        }

        public bool ThemesEnabled { get; set; }

        public TreeNodeAdv GetNodeAtPoint(int x, int y)
        {
            return GetNodeAt(x, y) as TreeNodeAdv;
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            TreeNodeAdv node = e.Node as TreeNodeAdv;
            e.Cancel = node != null && (!node.Enabled || !node.ShowCheckBox) && e.Action != TreeViewAction.Unknown;
            base.OnBeforeCheck(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (AfterCheck != null && e.Node is TreeNodeAdv)
            {
                AfterCheck(this, new TreeNodeAdvEventArgs((TreeNodeAdv)e.Node));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
