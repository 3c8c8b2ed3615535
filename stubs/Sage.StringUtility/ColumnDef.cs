// Stand-in for Sage.StringUtility.ColumnDef of the maker's string utility library: a report column's
// heading and its width as a fraction of the page.
namespace Sage.StringUtility
{
    public class ColumnDef
    {
        public ColumnDef(string header, float width)
        {
            Header = header;
            Width = width;
        }

        public string Header { get; set; }

        public float Width { get; set; }
    }
}
