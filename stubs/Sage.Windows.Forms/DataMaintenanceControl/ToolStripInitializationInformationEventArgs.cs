// Stand-in for Sage.Windows.Forms.DataMaintenanceControl.ToolStripInitializationInformationEventArgs of the maker's Sage.Windows.Forms library.
using System;
using System.Windows.Forms;

namespace Sage.Windows.Forms.DataMaintenanceControl
{
    public class ToolStripInitializationInformationEventArgs : EventArgs
    {
        public ToolStrip ToolStrip { get; set; }
    }
}
