// Stand-in for Sage.Windows.Forms.AOF.RowSelectionModes of the maker's Sage.Windows.Forms library.
namespace Sage.Windows.Forms.AOF
{
    public enum RowSelectionModes
    {
        SingleSelect,
        MultipleSelect
    }
}
