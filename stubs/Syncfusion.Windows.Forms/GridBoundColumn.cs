// Stand-in for Syncfusion.Windows.Forms.Grid.GridBoundColumn (third party, not used here): a grid column bound to a data column.
namespace Syncfusion.Windows.Forms.Grid
{
    public class GridBoundColumn
    {
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
        public bool ReadOnly { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }
}
