// Stand-in for Sage.Windows.Forms.EntityActions.ActionEventArgs of the maker's Sage.Windows.Forms
// library: the task's working set and the rows selected when an action runs.
using System;
using System.Collections.Generic;
using System.Data;
using Sage.AOF;

namespace Sage.Windows.Forms.EntityActions
{
    public class ActionEventArgs : EventArgs
    {
        public ActionEventArgs(TaskSession taskSession, List<DataRow> selectedRows)
        {
            TaskSession = taskSession;
            SelectedRows = selectedRows;
        }

        public TaskSession TaskSession { get; private set; }

        public List<DataRow> SelectedRows { get; private set; }
    }
}
