using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sage.Threading;
using Sage.Diagnostics;
using Sage.Windows.Forms.ActivitySecurity.STO.Internal;
using System.Timers;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    /// <summary>
    /// The progress bar that is displayed when the hub task for STO tasks is run.
    /// </summary>
    public class SecurityUpdateProgressBar : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegate used to update the progress bar from the main thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        delegate void UpdateControlDelegate( object sender, EventArgs e );

        /// <summary>
        /// Set only on the UI thread by OnFailureOccurred and never cleared, so one failing task
        /// marks the whole run as failed. The hub task reads it after the dialog closes.
        /// </summary>
        private bool _failureOccurred;
        private SecurableTaskList _secTaskList;
        private SecurityUpdateThread _updateThread;
        /// <summary>
        /// Polls the worker thread so the form can close itself once securing ends.
        /// </summary>
        private System.Timers.Timer _timer;

        #region Windows Designer Members
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        #endregion Windows Designer Members

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityUpdateProgressBar"/> class.
        /// </summary>
        public SecurityUpdateProgressBar()
        {
            InitializeComponent();
        }
        #endregion

        #region Public properties
        /// <summary>
        /// True if a failure occurred in the update process, otherwise false.
        /// </summary>
        public bool FailureOccurred
        {
            get { return _failureOccurred; }
        }
        #endregion

        /// <summary>
        /// Called after the form has loaded. Invokes the main thread used to update tasks.
        /// </summary>
        /// <param name="sender">Contains a reference to the control/object that raised the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void SecurityUpdateProgressBar_Load( object sender, EventArgs e )
        {
            try
            {
                // The list is built only once per form instance. If Load runs again, the existing
                // list is reused, so no handlers are attached a second time.
                if (_secTaskList == null)
                {
                    // Each task's handlers are attached inside its Create method before it is
                    // added here.
                    _secTaskList = new SecurableTaskList();
                    _secTaskList.AddTask(CreatePJMoveJobsTask());
                    _secTaskList.AddTask(CreateGLMoveNewToNewTask());
                    // This task and the next set only an UpgradeTaskId and attach no handlers, so
                    // they raise nothing to this form.
                    _secTaskList.AddTask(RemoveFSSettingsTask());
                    _secTaskList.AddTask(UpdatePJFinalizeFieldReports());
                    _secTaskList.AddTask(CreatePJFieldReportsSendTimeToPRTask());
                    _secTaskList.AddTask(CreateDMManageOverridesTask());
                    _secTaskList.AddTask(CreatePRFederalEfileTask());
                    _secTaskList.AddTask(CreatePRStateEfileTask());
                    _secTaskList.AddTask(CreatePRCanadianEfileTask());   
                    _secTaskList.AddTask(CreateAP1099EfileTask());
                    _secTaskList.AddTask(CreateAPT5018EfileTask());
                    _secTaskList.AddTask(CreatePM1099EfileTask());
                }

                // One bar unit per step of every task, because each ProgressUpdate adds exactly 1.
                // For example, 12 tasks with a NumberOfSteps of 4 give a Maximum of 48.
                progressBar.Maximum = _secTaskList.NumberOfTasks * SecurableTask.NumberOfSteps;

                // The list is handed to a separate foreground thread so the dialog keeps pumping
                // messages while securing runs.
                _updateThread = new SecurityUpdateThread( _secTaskList );
                _updateThread.Invoke();

                // Dispose of any prior running timer
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                // A 1000 ms interval, so the dialog closes up to about a second after the worker
                // thread ends.
                _timer = new System.Timers.Timer(1000);
                _timer.Elapsed += OnTimeElapsed;
                // Marshals Elapsed onto the form's thread, so OnTimeElapsed can set DialogResult
                // and call Close directly.
                _timer.SynchronizingObject = this;
                // Started only after the thread is invoked. If the thread has already finished,
                // the first tick closes the form.
                _timer.Enabled = true;
            }
            catch( Exception ex )
            {
                // The exception is traced and then rethrown, so the caller still sees it.
                ErrorTrace.WriteLine( this, "A {0} occurred while updating Security. {1}",
                    ex.GetType().ToString(), ex.Message );
                throw;
            }
        }

        /// <summary>
        /// Tasks related to removing outdated log settings from the application.
        /// </summary>
        /// <returns></returns>
        private SecurableTask UpdateLogTypeFilter()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 3;

            return secTask;
        }

        /// <summary>
        /// Only UpgradeTaskId is set. No activity fields or handlers are filled in, unlike the
        /// UpgradeTaskId 0 tasks.
        /// </summary>
        private SecurableTask RemoveFSSettingsTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 2;

            return secTask;
        }

        /// <summary>
        /// Only UpgradeTaskId is set, with no activity fields or handlers.
        /// </summary>
        private SecurableTask UpdatePJFinalizeFieldReports()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 1;

            return secTask;
        }

        /// <summary>
        /// Tasks related to STO in PJ.
        /// </summary>
        private SecurableTask CreatePJMoveJobsTask()
        {
            SecurableTask secTask = new SecurableTask();
            // UpgradeTaskId 0 goes with a full description of a new activity and its category. The
            // tasks with a non-zero id set nothing else.
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PJ";
            secTask.NewTaskID = "7010";
            secTask.NewActivityName = "PJ > Move Jobs";
            secTask.NewActivityDisplayName = "Move [16IP]";
            secTask.NewActivityDescription = "PJ > Move Jobs";
            secTask.ApplicationActivityCategoryName = "Project Management Application";
            secTask.NewActivityCategoryName = "Project Management Move Jobs";
            secTask.NewActivityCategoryDisplayName = "Move [16IP]";
            secTask.NewActivityCategoryDescription = "Project Management Move Jobs";
            // Orders the new category among the categories under ParentActivityCategoryName.
            secTask.NewActivityCategoryRelativeOrdering = 1;
            secTask.ParentActivityCategoryName = "Project Management Tools";
            // Both events are raised on the worker thread. The handlers marshal themselves onto
            // the UI thread before touching the form.
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;
        }

        /// <summary>
        /// Tasks related to STO in GL.
        /// </summary>
        private SecurableTask CreateGLMoveNewToNewTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "GL";
            secTask.NewTaskID = "7008";
            secTask.NewActivityName = "GL > Move Transactions > New to New";
            secTask.NewActivityDisplayName = "New to New";
            secTask.NewActivityDescription = "GL > Move Transactions > New to New";
            secTask.ApplicationActivityCategoryName = "General Ledger Application";
            secTask.NewActivityCategoryName = "General Ledger New to New";
            secTask.NewActivityCategoryDisplayName = "New to New";
            secTask.NewActivityCategoryDescription = "General Ledger New to New";
            secTask.NewActivityCategoryRelativeOrdering = 1;
            secTask.ParentActivityCategoryName = "General Ledger Move Transactions";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;
        }

        /// <summary>
        /// Tasks related to STO in PJ.
        /// </summary>
        private SecurableTask CreatePJFieldReportsSendTimeToPRTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PJ";
            secTask.NewTaskID = "3420";
            secTask.NewActivityName = "Send Time to Payroll";
            secTask.NewActivityDisplayName = "Send Time to Payroll";
            secTask.NewActivityDescription = "PJ > Field Reports > Send Time to Payroll";
            secTask.ApplicationActivityCategoryName = "Project Management Application";
            secTask.NewActivityCategoryName = "Project Management Send Time to Payroll";
            secTask.NewActivityCategoryDisplayName = "Send Time to Payroll";
            secTask.NewActivityCategoryDescription = "Project Management Send Time to Payroll";
            secTask.NewActivityCategoryRelativeOrdering = 1;
            secTask.ParentActivityCategoryName = "Project Management Field Reports";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;
        }    

        /// <summary>
        /// Tasks related to STO in PR.
        /// </summary>
        private SecurableTask CreatePRStateEfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PR";
            secTask.NewTaskID = "3129";
            secTask.NewActivityName = "PR > State eFile and Reporting";
            secTask.NewActivityDisplayName = "State eFile and Reporting";
            secTask.NewActivityDescription = "PR > State eFile and Reporting";
            secTask.ApplicationActivityCategoryName = "Payroll Application";
            secTask.NewActivityCategoryName = "Payroll State eFile and Reporting";
            secTask.NewActivityCategoryDisplayName = "State eFile and Reporting";
            secTask.NewActivityCategoryDescription = "State eFile and Reporting";
            // The three PR tasks share the parent "Payroll Tasks" and use orderings 12, 15 and 16.
            secTask.NewActivityCategoryRelativeOrdering = 12; 
            secTask.ParentActivityCategoryName = "Payroll Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;
        }

        /// <summary>
        /// Tasks related to STO in PR and PR Federal.
        /// </summary>
        private SecurableTask CreatePRFederalEfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PR";
            secTask.NewTaskID = "3149";
            secTask.NewActivityName = "PR > Federal eFile and Reporting";
            secTask.NewActivityDisplayName = "Federal eFile and Reporting";
            secTask.NewActivityDescription = "PR > Federal eFile and Reporting";
            secTask.ApplicationActivityCategoryName = "Payroll Application";
            secTask.NewActivityCategoryName = "Payroll Federal eFile and Reporting";
            secTask.NewActivityCategoryDisplayName = "Federal eFile and Reporting";
            secTask.NewActivityCategoryDescription = "Federal eFile and Reporting";
            secTask.NewActivityCategoryRelativeOrdering = 15;
            secTask.ParentActivityCategoryName = "Payroll Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;
        }

        /// <summary>
        /// Tasks related to STO in PR.
        /// </summary>
        private SecurableTask CreatePRCanadianEfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PR";
            secTask.NewTaskID = "3148";
            secTask.NewActivityName = "PR > eFile and Reporting";
            secTask.NewActivityDisplayName = "eFile and Reporting";
            secTask.NewActivityDescription = "PR > eFile and Reporting";
            secTask.ApplicationActivityCategoryName = "Payroll Application";
            secTask.NewActivityCategoryName = "Payroll Canadian eFile and Reporting";
            secTask.NewActivityCategoryDisplayName = "Canadian eFile and Reporting";
            secTask.NewActivityCategoryDescription = "Canadian eFile and Reporting";
            secTask.NewActivityCategoryRelativeOrdering = 16;
            secTask.ParentActivityCategoryName = "Payroll Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;    
        }   

        /// <summary>
        /// Tasks related to STO in AP.
        /// </summary>
        private SecurableTask CreateAP1099EfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "AP";
            secTask.NewTaskID = "3133";
            secTask.NewActivityName = "AP > eFile Form 1099 (USA)";
            secTask.NewActivityDisplayName = "eFile Form 1099 (USA)";
            secTask.NewActivityDescription = "AP > eFile Form 1099 (USA)";
            secTask.ApplicationActivityCategoryName = "Accounts Payable Application";
            secTask.NewActivityCategoryName = "Accounts Payable eFile Form 1099 (USA)";
            secTask.NewActivityCategoryDisplayName = "eFile Form 1099 (USA)";
            secTask.NewActivityCategoryDescription = "eFile Form 1099 (USA)";
            // Both AP tasks share the parent "Accounts Payable Tasks" and use orderings 15 and 16.
            secTask.NewActivityCategoryRelativeOrdering = 15;
            secTask.ParentActivityCategoryName = "Accounts Payable Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;    
        }   
         
        private SecurableTask CreateAPT5018EfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "AP";
            secTask.NewTaskID = "3135";
            secTask.NewActivityName = "AP > eFile Form T5018 (CAN)";
            secTask.NewActivityDisplayName = "eFile Form T5018 (CAN)";
            secTask.NewActivityDescription = "AP > eFile Form T5018 (CAN)";
            secTask.ApplicationActivityCategoryName = "Accounts Payable Application";
            secTask.NewActivityCategoryName = "Accounts Payable eFile Form T5018 (CAN)";
            secTask.NewActivityCategoryDisplayName = "eFile Form T5018 (CAN)";
            secTask.NewActivityCategoryDescription = "eFile Form T5018 (CAN)";
            secTask.NewActivityCategoryRelativeOrdering = 16;
            secTask.ParentActivityCategoryName = "Accounts Payable Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;      
        }    

        private SecurableTask CreatePM1099EfileTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "PM";
            secTask.NewTaskID = "3490";
            secTask.NewActivityName = "PM > eFile Form 1099";
            secTask.NewActivityDisplayName = "eFile Form 1099";
            secTask.NewActivityDescription = "PM > eFile Form 1099";
            secTask.ApplicationActivityCategoryName = "Property Management Application";
            secTask.NewActivityCategoryName = "Property Management eFile Form 1099";
            secTask.NewActivityCategoryDisplayName = "eFile Form 1099";
            secTask.NewActivityCategoryDescription = "[400I] Management eFile Form 1099";
            secTask.NewActivityCategoryRelativeOrdering = 13;
            secTask.ParentActivityCategoryName = "Property Management Tasks";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;    
        }   

        private SecurableTask CreateDMManageOverridesTask()
        {
            SecurableTask secTask = new SecurableTask();
            secTask.UpgradeTaskId = 0;
            secTask.ApplicationAbbreviation = "DM";
            // NewTaskID is a string. This DM activity uses "1" rather than a four-digit id like
            // the other applications.
            secTask.NewTaskID = "1";
            secTask.NewActivityName = "DM > Rules Based Routing > Manage Overrides";
            secTask.NewActivityDisplayName = "Manage Overrides";
            secTask.NewActivityDescription = "DM > Rules Based Routing > Manage Overrides";
            secTask.ApplicationActivityCategoryName = "Document Management";
            secTask.NewActivityCategoryName = "DM Manage Overrides";
            secTask.NewActivityCategoryDisplayName = "Manage Overrides";
            secTask.NewActivityCategoryDescription = "Document Management Manage Overrides";
            secTask.NewActivityCategoryRelativeOrdering = 5;
            secTask.ParentActivityCategoryName = "Document Management";
            secTask.ProgressUpdate += OnProgressUpdate;
            secTask.FailureOccurred += OnFailureOccurred;

            return secTask;    
        }   

        /// <summary>
        /// When all tasks have been completed close the progress bar.
        /// </summary>
        /// <param name="sender">Contains a reference to the control/object that raised the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnTimeElapsed( object sender, System.Timers.ElapsedEventArgs e )
        {
            // Runs on the UI thread through SynchronizingObject. Nothing happens until the worker
            // thread has ended.
            if( _updateThread.ThreadRunning() == false )
            {
                // A tick queued before disposal can still run, so _timer may already be null here.
                if (_timer != null)
                {
                    _timer.Enabled = false;
                    _timer.Dispose();
                    _timer = null;
                }

                // The hub task reports Complete or Fail only when the result is OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Called each time the task list updates its progress. Updates the progress bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProgressUpdate( object sender, EventArgs e )
        {
            //since the UpdateTaskList method will be invoked in a separate thread, we need to make sure any
            // access to the "UI context" is made from that context.
            if( this.progressBar.InvokeRequired )
            {
                // Re-enters this same handler on the UI thread. Invoke blocks the worker until the
                // increment is done. It is the progress bar's Invoke, whose thread was tested: the
                // form's handle (and thread) may not be set yet while Load runs, and then the
                // form's Invoke would call this handler again on the worker, without end.
                UpdateControlDelegate updateLabelDelegate = new UpdateControlDelegate( OnProgressUpdate );
                this.progressBar.Invoke( updateLabelDelegate, new object[] { sender, e } );
                return;
            }
            // One unit per reported step, matching the Maximum set in Load.
            this.progressBar.Increment( 1 );
        }

        /// <summary>
        /// Called when a failure has occurred updating a task. It's like OnProgressUpdate, but we need
        /// to set a failure flag so the updated hub task can be tagged as 'Fail'
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFailureOccurred(object sender, EventArgs e)
        {
            //since the UpdateTaskList method will be invoked in a separate thread, we need to make sure any
            // access to the "UI context" is made from that context.
            if (this.progressBar.InvokeRequired)
            {
                // Same marshalling as OnProgressUpdate, so the flag is written only on the UI
                // thread.
                UpdateControlDelegate updateLabelDelegate = new UpdateControlDelegate(OnFailureOccurred);
                this.progressBar.Invoke(updateLabelDelegate, new object[] { sender, e });
                return;
            }
            // Only ever set to true, never reset during the run.
            this._failureOccurred = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusLabel.Location = new System.Drawing.Point( 6, 6 );
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size( 307, 13 );
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Updating";
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point( 6, 24 );
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size( 307, 23 );
            this.progressBar.TabIndex = 0;
            // 
            // SecurityUpdateProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 319, 53 );
            this.ControlBox = false;
            this.Controls.Add( this.progressBar );
            this.Controls.Add( this.statusLabel );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SecurityUpdateProgressBar";
            this.Padding = new System.Windows.Forms.Padding( 6 );
            this.Text = "Updating Tasks in Security";
            this.Load += new System.EventHandler( this.SecurityUpdateProgressBar_Load );
            this.ResumeLayout( false );

        }
        #endregion

    }

}

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    /// <summary>
    /// The thread used to update the tasks in security.
    /// </summary>
    internal class SecurityUpdateThread : ThreadManager
    {
        /// <summary>
        /// This instantiation allows for an arbitrary amount of data to be sent to this thread.
        /// </summary>
        /// <param name="Object"></param>
        public SecurityUpdateThread( object Object )
            : base( Object )
        {
        }

        /// <summary>
        /// Creates the thread that does the securable task list updating.
        /// </summary>
        /// <param name="Object"></param>
        protected override void CreateThread( object Object )
        {
            // Object must be a SecurableTaskList. Anything else makes taskList null, and the next
            // line then throws.
            SecurableTaskList taskList = Object as SecurableTaskList;
            // The thread body is the list's SecureTasks, which runs every task added in the form's
            // Load.
            _thread = new System.Threading.Thread( taskList.SecureTasks );
            _thread.Name = "SecurityUpdateThread";
            // A foreground thread, so the process does not exit while tasks are still being
            // secured, even if the form has gone.
            _thread.IsBackground = false;
        }
    }
}
