// Stand-in for Sage.Windows.Forms.Controls.HubControl.WizardTasksBase of the Configuration Hub: the
// hub asks a task whether it is shown, runs it when chosen (checks first), and hears the state it
// reports. The task's id is its type's full name, as the hub registers tasks by type name.
using System;
using Sage.HubService;

namespace Sage.Windows.Forms.Controls.HubControl
{
    public abstract class WizardTasksBase
    {
        private readonly TaskProperties m_taskProperties;

        protected WizardTasksBase()
        {
            m_taskProperties = new TaskProperties { TaskId = GetType().FullName };
        }

        public TaskProperties TaskProperties
        {
            get { return m_taskProperties; }
        }

        /// <summary>Raised with the state the task reports.</summary>
        public event EventHandler<TaskStatusEventArgs> UpdateTasksStatus;

        /// <summary>Whether the hub lists the task.</summary>
        public bool IsTaskDisplayed()
        {
            return DetermineTaskDisplay();
        }

        /// <summary>Runs the task when its checks pass.</summary>
        public bool InvokeTask()
        {
            return PreconditionChecks() && OnInvokeTask();
        }

        protected abstract bool DetermineTaskDisplay();

        protected abstract bool PreconditionChecks();

        protected virtual bool OnInvokeTask()
        {
            return true;
        }

        protected void FireUpdateTasksStatus(object sender, TaskStatusEventArgs e)
        {
            EventHandler<TaskStatusEventArgs> handler = UpdateTasksStatus;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
