// Stand-ins for the grid agents of the maker's Sage.Windows.Forms library that keep a user's column
// settings (show/hide, saved layout, indicators): no settings are kept here, so they change nothing.
using System.Drawing;

namespace Sage.Windows.Forms.AOF
{
    public class GridShowHideColumnAgent : GridAgent
    {
        public string ControlColumns { get; set; }
        public string RequiredColumns { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
        }
    }

    public class GridColumnSaverAgent : GridAgent
    {
        public string SettingsCoordinator { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
        }
    }

    public class GridColumnIndicatorsAgent : GridAgent
    {
        public string ControlColumns { get; set; }
        public bool DisplayHiddenColumnIndicator { get; set; }
        public bool DisplayLockColumnIndicator { get; set; }
        public bool DisplayTip { get; set; }
        public Color HiddenIndicatorColor { get; set; }
        public Color LockIndicatorColor { get; set; }

        internal protected override void Activate(Design.GridAgentOrganizer organizer)
        {
        }
    }
}
