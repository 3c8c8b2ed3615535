// Stand-in for Sage.Windows.Forms.DataMaintenanceControl.DMCInitializationEventArgs of the maker's
// Sage.Windows.Forms library: the screen being set up asks its owner for the task's working set.
using System;
using Sage.AOF;

namespace Sage.Windows.Forms.DataMaintenanceControl
{
    public class DMCInitializationEventArgs : EventArgs
    {
        public string CurrentDmcId { get; set; }
        public TaskSession TaskSession { get; set; }
    }
}
