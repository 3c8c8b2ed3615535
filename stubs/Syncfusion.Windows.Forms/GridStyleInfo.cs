// Stand-in for Syncfusion.Windows.Forms.Grid.GridStyleInfo (third party, not used here): a cell's value and style.
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridStyleInfo
    {
        public object CellValue { get; set; }
        public bool Clickable { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public System.Type CellValueType { get; set; }
        public GridHorizontalAlignment HorizontalAlignment { get; set; }
    }
}
