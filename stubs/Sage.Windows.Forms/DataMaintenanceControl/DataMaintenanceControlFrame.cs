// Stand-in for Sage.Windows.Forms.DataMaintenanceControl.DataMaintenanceControlFrame of the maker's
// Sage.Windows.Forms library: a data-maintenance screen. Set up, it asks its owner for the task's
// working set, the grid's selection mode and agents, and the owner's items of its tool strip; the
// shell gives it its data (DataLoader, from the screen's metadata) and its actions; refreshing
// reloads the grid. An action runs on the selected rows and reloads when it asks.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.CompositeControls;
using Sage.Windows.Forms.EntityActions;

namespace Sage.Windows.Forms.DataMaintenanceControl
{
    public class DataMaintenanceControlFrame : UserControl
    {
        public enum ConnectionType
        {
            FullConnection,
            MetadataConnection
        }

        private readonly DataGridView m_grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly ToolStrip m_toolStrip = new ToolStrip { Dock = DockStyle.Top };

        public DataMaintenanceControlFrame()
        {
            Controls.Add(m_grid);
            Controls.Add(m_toolStrip);
        }

        public event EventHandler<DMCInitializationEventArgs> RequiredInformationToInitializeDMC;
        public event EventHandler<SelectionGridAgentInfoEventArgs> RequestInformationForAgents;
        public event EventHandler<ToolStripInitializationInformationEventArgs> SetCustomToolStripItems;

        public ConnectionType DataConnectionType { get; set; }
        public ConnectionType FilterConnectionType { get; set; }
        public ConnectionType MetaDataSource { get; set; }
        public string DataMaintenanceName { get; set; }
        public TaskSession TaskSession { get; private set; }
        public SelectionGridAgentInfoEventArgs AgentInfo { get; private set; }

        /// <summary>Loads the screen's rows; set by the shell from the screen's metadata.</summary>
        public Func<TaskSession, DataTable> DataLoader { get; set; }

        public DataGridView Grid
        {
            get { return m_grid; }
        }

        public void InitializeDMC()
        {
            DMCInitializationEventArgs init = new DMCInitializationEventArgs { CurrentDmcId = DataMaintenanceName };
            RequiredInformationToInitializeDMC?.Invoke(this, init);
            TaskSession = init.TaskSession;
            AgentInfo = new SelectionGridAgentInfoEventArgs();
            RequestInformationForAgents?.Invoke(this, AgentInfo);
            m_grid.MultiSelect = AgentInfo.RowSelectionMode == RowSelectionModes.MultipleSelect;
            SetCustomToolStripItems?.Invoke(this, new ToolStripInitializationInformationEventArgs { ToolStrip = m_toolStrip });
        }

        public void RefreshBrowserData()
        {
            if (DataLoader != null)
            {
                m_grid.DataSource = DataLoader(TaskSession);
            }
        }

        /// <summary>Runs the action on the selected rows.</summary>
        public void PerformAction(BaseActionWithEvents action)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataGridViewRow row in m_grid.SelectedRows)
            {
                rows.Add(((DataRowView)row.DataBoundItem).Row);
            }
            action.RefreshData += (s, e) => RefreshBrowserData();
            action.Perform(new ActionEventArgs(TaskSession, rows));
        }
    }
}
