/*
 * Shows a small modal progress window while UpgradeSecurityThread drives a SecFileConverter
 * through a security upgrade. On load the form creates the converter once, sizes the bar from the
 * converter's user and role counts, starts the thread and begins a half-second timer that polls
 * whether the thread still runs. Progress events move the bar one step per item and show that
 * item's text. Failure events only set a flag. The dialog closes with OK whether or not the run
 * succeeded, so callers must read FailureOccurred after ShowDialog returns.
 */
using System;
using System.Windows.Forms;
using Sage.Diagnostics;
using Sage.AOF;
using Sage.Windows.Forms.Controls;
using Sage.Business.AOF;

namespace Sage.Windows.Forms.ActivitySecurity.STO.Internal
{
    public class UpgradeSecurityProgressBar : Form
    {
        /// <summary>
        /// Created on the first Load and kept for the form's lifetime, so a repeated Load reuses
        /// the same converter and its existing event subscriptions rather than subscribing again.
        /// </summary>
        private Sage.ActivitySecurity.Migration.MINOVIO.SecFileConverter _fileConverter;
        private UpgradeSecurityThread _upgradeThread;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Set to true by the converter's failure event or by a handled exception in Load, and
        /// never set back to false.
        /// </summary>
        private bool _failureOccurred = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label statusLabel;

        public UpgradeSecurityProgressBar()
        {
            InitializeComponent();
        }

        public bool FailureOccurred
        {
            get { return _failureOccurred; }
        }

        private void MigrateSecurityProgressBar_Load(object sender, EventArgs e)
        {
            try
            {
                if (_fileConverter == null)
                {
                    IEntityService entityService = EntityServiceFactory.Create(SessionHelper.RetrieveSession());
                    _fileConverter = new Sage.ActivitySecurity.Migration.MINOVIO.SecFileConverter(entityService);

                    _fileConverter.ProgressUpdate += new EventHandler<Sage.ActivitySecurity.Migration.MINOVIO.MigrationProgressEventArgs>(fileConverter_ProgressUpdate);
                    _fileConverter.FailureOccurred += new EventHandler<EventArgs>(fileConverter_FailureOccurred);
                }

                // The bar gets one step per user and one per role, plus four more. For example, 10
                // users and 3 roles give a maximum of 17, and each ProgressUpdate event adds one
                // step.
                progressBar.Maximum = _fileConverter.NumberOfUsers + _fileConverter.NumberOfRoles + 4;

                _upgradeThread = new UpgradeSecurityThread(_fileConverter);
                _upgradeThread.Invoke();

                // Disposes any timer left from an earlier Load so two timers never poll the same
                // thread.
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                _timer = new System.Timers.Timer(500);
                _timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimeElapsed);
                // Elapsed is raised on this form's thread, so OnTimeElapsed can set DialogResult
                // and call Close directly.
                _timer.SynchronizingObject = this;
                _timer.Enabled = true;
            }
            catch (Exception exception)
            {
                // A handled exception ends the dialog with OK and sets the failure flag. An
                // unhandled exception is traced and rethrown to whoever called ShowDialog.
                bool handled = ReportErrorExceptionHandler.HandleException(exception, Sage.AOF.Constants.DataAccessExceptionHandler, "Configuration Hub", new ReportError(TaskMessageBox.ReportError));

                if (!handled)
                {
                    ErrorTrace.WriteLine(this, "A {0} occurred while migrating security. {1}",
                        exception.GetType().ToString(), exception.Message);
                    throw;
                }

                _failureOccurred = true;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void OnTimeElapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            // Runs every 500 ms. Once the thread has stopped, the timer is disabled and disposed
            // before the form closes, so no further ticks reach a closed form.
            if (!_upgradeThread.ThreadRunning())
            {
                if (_timer != null)
                {
                    _timer.Enabled = false;
                    _timer.Dispose();
                    _timer = null;
                }

                //Close the dialog
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void fileConverter_ProgressUpdate(object sender, Sage.ActivitySecurity.Migration.MINOVIO.MigrationProgressEventArgs e)
        {
            // Converter events may arrive off the UI thread. Such calls are re-queued with
            // BeginInvoke so the label and the bar are only changed on the form's own thread.
            if (this.InvokeRequired)
            {
                EventHandler<Sage.ActivitySecurity.Migration.MINOVIO.MigrationProgressEventArgs> d = new EventHandler<Sage.ActivitySecurity.Migration.MINOVIO.MigrationProgressEventArgs>(fileConverter_ProgressUpdate);
                this.BeginInvoke(d, new object[] { sender, e });
                return;
            }

            statusLabel.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                "{0}", e.CurrentItem);

            progressBar.Increment(1);
        }

        private void fileConverter_FailureOccurred(object sender, EventArgs e)
        {
            _failureOccurred = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(6, 24);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(307, 23);
            this.progressBar.TabIndex = 0;
            // 
            // statusLabel
            // 
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusLabel.Location = new System.Drawing.Point(6, 6);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(307, 13);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = "Preparing to upgrade";
            // 
            // UpgradeSecurityProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 53);
            this.ControlBox = false;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UpgradeSecurityProgressBar";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.Text = "Upgrading Security";
            this.Load += new System.EventHandler(this.MigrateSecurityProgressBar_Load);
            this.ResumeLayout(false);
        }
    }
}
