/*
 * A user control that hosts a data maintenance frame for browsing task activity and can reload it
 * automatically, at most once per refresh interval. The constructor sets up the frame outside
 * design mode and creates an event manager, and a toolbar button registers or unregisters that
 * manager. UpdateActivityData moves each notification onto the UI thread. It then either refreshes
 * at once, if the interval has passed since the last refresh, or starts a single timer for the
 * time left. RefreshBrowserData discards any pending timer and records the refresh time, so a
 * burst of notifications yields at most one queued reload.
 */
using System;
using System.ComponentModel;
using Sage.AOF;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.ActivitySecurity.MINOVIO.Internal;
using tsShellWindows.Common.Helpers;

namespace Sage.Windows.Forms.ActivitySecurity.MINOVIO
{
	/// <summary>
	/// Provides the ability to browse over and display task activity data
	/// </summary>
	public class TaskActivityDMC : System.Windows.Forms.UserControl, IActivityDMC
	{

		/// <summary>
		/// Thirty seconds becomes 30 * 1000 * 10,000 = 300,000,000 ticks in the constructor.
		/// </summary>
		readonly long _refreshIntervalInSeconds = 30;
		private TaskActivityEventManager _taskActivityEventManager;
		/// <summary>
		/// Starts at zero, so the first notification finds the interval long passed and refreshes
		/// immediately.
		/// </summary>
		private long _ticksAtLastRefresh;
		private readonly long _refreshIntervalInTicks;
		private System.Windows.Forms.Timer _refreshTimer;
		private System.Windows.Forms.ToolStripButton _autoRefreshButton;
		/// <summary>
		/// Starts false, matching the Off text the button is created with.
		/// </summary>
		private bool autoRefresh;
		private System.ComponentModel.IContainer components;
		private DataMaintenanceControl.DataMaintenanceControlFrame dataMaintenanceControlFrame;

		/// <summary>
		/// default constructor
		/// </summary>
		public TaskActivityDMC()
		{
			InitializeComponent();
			
            if (!this.DesignMode)
            {
                this.dataMaintenanceControlFrame.InitializeDMC();                
            }

			_taskActivityEventManager = new TaskActivityEventManager(this);
			_refreshIntervalInTicks = _refreshIntervalInSeconds*1000*TimeSpan.TicksPerMillisecond;
		}


		/// <summary>
		/// This refreshes the browser's data
		/// </summary>
		public void RefreshBrowserData()
		{
			
			// A refresh satisfies any queued one, so the timer is stopped and discarded; nulling
			// it lets UpdateActivityData create a new timer later.
			if (_refreshTimer != null)
			{
				Diagnostics.VerboseTrace.WriteLine(this, "stopping timer");
				_refreshTimer.Stop();
				_refreshTimer.Dispose();
				_refreshTimer = null;
			}

			this.dataMaintenanceControlFrame.RefreshBrowserData();
			
			// Stamped after the frame reloads, so the interval is measured from a completed
			// refresh.
			_ticksAtLastRefresh = DateTime.Now.Ticks;
			Diagnostics.VerboseTrace.WriteLine(this, "reset _ticksAtLastRefresh={0}", _ticksAtLastRefresh);

		}


        /// <summary>
		/// Handler for the DMC request for information so that it can initialize itself.  The control
		/// will return the tasksession that is required to work with the AOF control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataMaintenanceControlFrame_RequiredInformationToInitializeDMC(object sender, DataMaintenanceControl.DMCInitializationEventArgs e)
		{
			// Only requests for this frame's own maintenance name receive a session.
			if (e.CurrentDmcId == this.dataMaintenanceControlFrame.DataMaintenanceName)
			{                
				e.TaskSession = new TaskSession();                
			}
		}


        /// <summary>
        /// Handler for the agent request event.  This handler is where we specify which of the two agents
        /// (One pane or two pane) is to be used and by which bucket name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void dataMaintenanceControlFrame_RequestInformationForAgents(object sender, CompositeControls.SelectionGridAgentInfoEventArgs e)
                {
                    e.RowSelectionMode = RowSelectionModes.MultipleSelect;
                    e.BucketName = this.dataMaintenanceControlFrame.DataMaintenanceName;            
                    GridColumnSuperToolTipAgent djAgent = new GridColumnSuperToolTipAgent();
                    djAgent.SuperToolTipColumnNames.Add("Description");
                    djAgent.SuperToolTipColumnNames.Add("Roles");
                    djAgent.SuperToolTipColumnNames.Add("Users");
                    e.GridAgentCollection.Add(djAgent);
                }


		public void UpdateActivityData(object sender, EventArgs e)
		{
		    try
		    {
		        // BeginInvoke re-posts the same call to the UI thread without blocking the caller,
		        // so the timer and frame are only touched from that thread.
		        if (this.InvokeRequired)
		        {
		            Diagnostics.VerboseTrace.WriteLine(this, "InvokeRequired;  time since last refresh is {0} seconds", (DateTime.Now.Ticks - _ticksAtLastRefresh)/1000/TimeSpan.TicksPerMillisecond);
		            this.BeginInvoke(new EventHandler(UpdateActivityData), sender, e);
		        }
		        else
		        {
		            // Example: last refresh 10 seconds ago gives 100,000,000 elapsed ticks, below
		            // 300,000,000, so the refresh is queued instead.
		            if (DateTime.Now.Ticks - _ticksAtLastRefresh >= _refreshIntervalInTicks)
		            {
		                //Refresh this dmc if it is time
		                Diagnostics.VerboseTrace.WriteLine(this, "ready for refresh:  ticks={0}, _ticksAtLastRefresh={1}", DateTime.Now.Ticks, _ticksAtLastRefresh);
		                RefreshBrowserData();
		            }
		            else
		            {
		                //queue the dmc to refresh, if it isn't already queued
		                Diagnostics.VerboseTrace.WriteLine(this, "queue refresh:  ticks={0}, _ticksAtLastRefresh={1}", DateTime.Now.Ticks, _ticksAtLastRefresh);
		                // An existing timer already covers the pending refresh, so extra
		                // notifications are dropped.
		                if (_refreshTimer == null)
		                {
		                    _refreshTimer = new System.Windows.Forms.Timer();
		                    // The tick re-enters this method. By then the interval has passed, so
		                    // RefreshBrowserData runs and disposes the timer, and it fires once.
		                    _refreshTimer.Tick += new EventHandler(UpdateActivityData);
		                    // Remaining time in milliseconds: (300,000,000 - 100,000,000) / 10,000
		                    // = 20,000 ms for the example above.
		                    _refreshTimer.Interval = (int) ((_refreshIntervalInTicks - (DateTime.Now.Ticks - _ticksAtLastRefresh))/TimeSpan.TicksPerMillisecond);
		                    _refreshTimer.Start();
		                    Diagnostics.VerboseTrace.WriteLine(this, "creating timer;  will fire in {0} seconds", (_refreshTimer.Interval/1000));
		                }
		                else
		                {
		                    Diagnostics.VerboseTrace.WriteLine(this, "refresh already pending;  do nothing");
		                }
		            }
		        }
		    }
		    catch (System.Runtime.Remoting.RemotingException)
		    {
		        //ignore!
		    }
		}


		private void dataMaintenanceControlFrame_SetCustomToolStripItems(object sender, DataMaintenanceControl.ToolStripInitializationInformationEventArgs e)
		{
			// Auto refresh starts off; the button switches it on and off.
			_autoRefreshButton = new System.Windows.Forms.ToolStripButton(AutoRefreshButtonHelper.AutoRefreshOffText);
			// Clicks toggle auto refresh through button_Click.
			_autoRefreshButton.Click += new EventHandler(button_Click);
			e.ToolStrip.Items.Add(_autoRefreshButton);
		}

        private void button_Click(object sender, EventArgs e)
        {
            // Switching off unregisters the event manager; switching on registers it, and the flag
            // and text follow the new state.
            if (autoRefresh)
            {
                _autoRefreshButton.Text = AutoRefreshButtonHelper.AutoRefreshOffText;
                _taskActivityEventManager.Unregister();
                autoRefresh = false;

            }
            else
            {
                _autoRefreshButton.Text = AutoRefreshButtonHelper.AutoRefreshOnText;
                _taskActivityEventManager.Register();
                autoRefresh = true;
            }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The event manager is disposed and cleared along with the designer components when
			// the control is disposed.
			if (disposing && _taskActivityEventManager != null)
			{
				_taskActivityEventManager.Dispose();
				_taskActivityEventManager = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.dataMaintenanceControlFrame = new Sage.Windows.Forms.DataMaintenanceControl.DataMaintenanceControlFrame();
            this.SuspendLayout();

            this.dataMaintenanceControlFrame.DataConnectionType = Sage.Windows.Forms.DataMaintenanceControl.DataMaintenanceControlFrame.ConnectionType.FullConnection;
            this.dataMaintenanceControlFrame.DataMaintenanceName = "TaskActivityDMC";
            this.dataMaintenanceControlFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataMaintenanceControlFrame.FilterConnectionType = Sage.Windows.Forms.DataMaintenanceControl.DataMaintenanceControlFrame.ConnectionType.MetadataConnection;
            this.dataMaintenanceControlFrame.Location = new System.Drawing.Point(0, 0);
            this.dataMaintenanceControlFrame.MetaDataSource = Sage.Windows.Forms.DataMaintenanceControl.DataMaintenanceControlFrame.ConnectionType.MetadataConnection;
            this.dataMaintenanceControlFrame.Name = "dataMaintenanceControlFrame";
            this.dataMaintenanceControlFrame.Size = new System.Drawing.Size(488, 445);
            this.dataMaintenanceControlFrame.TabIndex = 0;
            this.dataMaintenanceControlFrame.RequiredInformationToInitializeDMC += new System.EventHandler<Sage.Windows.Forms.DataMaintenanceControl.DMCInitializationEventArgs>(this.dataMaintenanceControlFrame_RequiredInformationToInitializeDMC);
            this.dataMaintenanceControlFrame.RequestInformationForAgents += new System.EventHandler<Sage.Windows.Forms.CompositeControls.SelectionGridAgentInfoEventArgs>(this.dataMaintenanceControlFrame_RequestInformationForAgents);
            this.dataMaintenanceControlFrame.SetCustomToolStripItems += new System.EventHandler<Sage.Windows.Forms.DataMaintenanceControl.ToolStripInitializationInformationEventArgs>(this.dataMaintenanceControlFrame_SetCustomToolStripItems);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataMaintenanceControlFrame);
			this.Name = "TaskActivityDMC";
			this.Size = new System.Drawing.Size(488, 445);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
