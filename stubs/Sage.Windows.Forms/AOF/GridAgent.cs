// Stand-in for the base of the grid agents of the maker's Sage.Windows.Forms library: an agent
// does its part on the organizer's grid when the organizer activates.
namespace Sage.Windows.Forms.AOF
{
    public abstract class GridAgent
    {
        public string InstanceName { get; set; }

        internal protected abstract void Activate(Design.GridAgentOrganizer organizer);
    }
}
