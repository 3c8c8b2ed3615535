// Stand-in for Sage.Windows.Forms.Controls.HubControl.TaskStatusEventArgs of the Configuration Hub.
using System;
using Sage.Constants;

namespace Sage.Windows.Forms.Controls.HubControl
{
    public class TaskStatusEventArgs : EventArgs
    {
        public TaskStatusEventArgs(string taskId, HubTaskState state)
        {
            TaskId = taskId;
            State = state;
        }

        public string TaskId { get; private set; }

        public HubTaskState State { get; private set; }
    }
}
