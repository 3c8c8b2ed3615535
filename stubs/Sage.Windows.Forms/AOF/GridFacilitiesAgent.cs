// Stand-in for Sage.Windows.Forms.AOF.GridFacilitiesAgent of the maker's Sage.Windows.Forms library:
// the last column fills the grid; required columns cannot be hidden.
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
    public class GridFacilitiesAgent : GridAgent
    {
        public string BufferColumn { get; set; }
        public string ControlColumns { get; set; }
        public bool FillLastColumn { get; set; }
        public string GridHelp { get; set; }
        public string RequiredColumns { get; set; }
        public bool ResizeToFit { get; set; }
        public int RowHeaderWidth { get; set; }
        public bool SelectAll { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
            DataGridViewColumn last = organizer.Grid.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            if (FillLastColumn && last != null)
            {
                last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            foreach (string name in organizer.RequiredColumns)
            {
                if (organizer.Grid.Columns.Contains(name))
                {
                    organizer.Grid.Columns[name].Visible = true;
                }
            }
        }
    }
}
