// Stand-in for Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo and StyleNamePair (third party, not used here): node styles.
namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// These are only stored, and nothing here applies them to nodes as Syncfusion's TreeViewAdv
    /// does.
    /// </summary>
    public class TreeNodeAdvStyleInfo
    {
        public bool EnsureDefaultOptionedChild { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowPlusMinus { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
        {
            Name = name;
            Style = style;
        }

        public string Name { get; private set; }
        public TreeNodeAdvStyleInfo Style { get; private set; }
    }
}
