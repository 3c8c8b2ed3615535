// Stand-in for Sage.Windows.Forms.CompositeControls.DataChange of the maker's Sage.Windows.Forms library: the last change saved.
using System.Data;

namespace Sage.Windows.Forms.CompositeControls
{
    public class DataChange
    {
        public enum ChangeType
        {
            Add,
            Edit,
            Delete
        }

        public DataChange(ChangeType type, DataRow row)
        {
            Type = type;
            Row = row;
        }

        public ChangeType Type { get; private set; }

        public DataRow Row { get; private set; }
    }
}
