// Stand-in for Sage.Windows.Forms.AOF.GridBestFitAdapterAgent of the maker's Sage.Windows.Forms library: columns sized to their contents.
using System.Windows.Forms;

namespace Sage.Windows.Forms.AOF
{
    public class GridBestFitAdapterAgent : GridAgent
    {
        public string ControlExtender { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
            organizer.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }
    }
}
