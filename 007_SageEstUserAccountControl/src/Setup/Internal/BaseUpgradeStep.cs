/*
 * Runs one setup upgrade step. A caller invokes Exec, which delegates to the subclass's DoExec.
 * Exec turns any exception into a result: when FailOnException is true (the default), it writes an
 * event-log error and returns false; otherwise it returns true. Subclasses supply Name and
 * Description and log through the injected string writer with the LogMessage overloads.
 */
using System;
using System.IO;

using Sage.IO;
using Sage.EstEventLogger;

namespace Sage.EstUserAccountControl.Setup.Internal
{
    internal abstract class BaseUpgradeStep
    {
        private IStringWriter m_stringWriter;
        
        protected abstract bool DoExec();

        public abstract string Name { get; }
        public abstract string Description { get; }

        public BaseUpgradeStep(IStringWriter stringWriter)
        {
            m_stringWriter = stringWriter;
        }

        #region Properties
        /// <summary>
        /// Overriding this to return false hides exceptions thrown by DoExec: Exec reports success
        /// and writes no event-log entry.
        /// </summary>
        protected virtual bool FailOnException
        {
            get { return true; }
        }

        protected IStringWriter StringWriter
        {
            get { return m_stringWriter; }
        }
        #endregion

        protected bool CreateDirectory(string directory)
        {
            try
            {
                // A directory that already exists counts as success. A creation failure is logged
                // under this step's Name and reported as false rather than rethrown.
                if (!Directory.Exists(directory)) 
                    Directory.CreateDirectory(directory);

                return true;
            }
            catch(Exception ex)
            {
                LogMessage(string.Format("Error while attempting to create directory '{0}' [Msg='{1}']", directory, ex.Message));

                //  --  Failed to create specified directory
                return false;
            }
        }

        protected void LogMessage()
        {
            EstimatingLogfileHelper.WriteToLogFile(StringWriter);
        }

        /// <summary>
        /// Labels the message with this step's Name; the two-argument overload lets a caller log
        /// under a different label.
        /// </summary>
        protected void LogMessage(string message)
        {
            EstimatingLogfileHelper.WriteToLogFile(StringWriter, this.Name, message);
        }

        protected void LogMessage(string customStep, string message)
        {
            EstimatingLogfileHelper.WriteToLogFile(StringWriter, customStep, message);
        }

        public bool Exec()
        {
            try
            {
                return DoExec();
            }
            catch (Exception ex)
            {
                if (FailOnException)
                {
                    EstimatingEventLogger.WriteErrorMessage(EstimatingEventSource.UserAccountControlSetup,
                        string.Format("A serious error occurred while executing step '{0}' [Msg={1}]", this.Name, ex.Message));

                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
