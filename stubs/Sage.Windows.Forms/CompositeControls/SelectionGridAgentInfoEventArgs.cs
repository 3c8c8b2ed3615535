// Stand-in for Sage.Windows.Forms.CompositeControls.SelectionGridAgentInfoEventArgs of the maker's
// Sage.Windows.Forms library: the owner tells the grid how rows are selected and which agents it gets.
using System;
using System.Collections.Generic;
using Sage.Windows.Forms.AOF;

namespace Sage.Windows.Forms.CompositeControls
{
    public class SelectionGridAgentInfoEventArgs : EventArgs
    {
        public RowSelectionModes RowSelectionMode { get; set; }
        public string BucketName { get; set; }
        public List<object> GridAgentCollection { get; } = new List<object>();
    }
}
