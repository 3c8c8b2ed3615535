// Stand-in for Sage.Windows.Forms.AOF.GridReadOnlyAgent of the maker's Sage.Windows.Forms library: the grid cannot be edited or added to.
namespace Sage.Windows.Forms.AOF
{
    public class GridReadOnlyAgent : GridAgent
    {
        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
            organizer.Grid.ReadOnly = true;
            organizer.Grid.AllowUserToAddRows = false;
        }
    }
}
