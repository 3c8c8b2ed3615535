using System;
using Sage.Messaging;
using Sage.ELNETIA.EstimatingInterface.Resources;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// Implements MessageTargetWithReturn to accept messages when importing estimates.
    /// The message is expected to contain the project_id value of the imported project.
    /// </summary>
    public class EstimatingMessageTarget : MarshalByRefObject, IMessageTargetWithReturn
    {
        /// <summary>
        /// The calling dialog is unblocked by a message with this id, so it must match what that
        /// dialog waits for.
        /// </summary>
        private const int userMessageId = 1037;
        private string m_pjID = "";
        private IntPtr m_ownerDialog;
        private IntPtr m_pjMainFrame;

        /// <summary>
        /// Message target constructor.
        /// </summary>
        /// <param name="id">ID (GUID) of the imported project.</param>
        /// <param name="owner">Handle to the calling dialog.</param>
        /// <param name="pjFrame">Handle to the PJ main window frame.</param>
        public EstimatingMessageTarget(string id, IntPtr owner, IntPtr pjFrame)
        {
            m_pjID = id;
            m_ownerDialog = owner;
            m_pjMainFrame = pjFrame;
        }

        /// <summary>
        /// Override method in MarshalByRefObject to ensure infinite lifetime.
        /// </summary>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService()
        {
            // return null for infinite lifetime target.
            return null; 
        }

        #region IMessageTargetWithReturn Members

        /// <summary>
        /// Receives the messages. 
        /// </summary>
        /// <param name="xmlTypeDescriptor"></param>
        /// <param name="argument">Message body containing project_id</param>
        /// <returns></returns>
        public string ReceiveMessage(string xmlTypeDescriptor, object argument)
        {
            // if the message carries our project ID, we can bring the main window forward
            // and unblock the blocking window (the form that launched the project import)
            // by posting message 1037 to it.

            string pjID = (string)argument;
            // Only a message carrying this target's project id acts. Any other id gets an error
            // response and nothing is posted. A non-string argument makes the cast above throw.
            if (pjID == m_pjID)
            {
                bool success = NativeMethods.SetForegroundWindow(m_pjMainFrame);
                if (!success)
                {
                    // try again - sometimes failure since process isn't running the message loop
                    System.Diagnostics.EventLog.WriteEntry("Sage", "PJ FOREGROUND - RETRY", System.Diagnostics.EventLogEntryType.Information);
                    // There is one retry only. If it also fails, that is logged and the dialog is
                    // still unblocked below.
                    success = NativeMethods.SetForegroundWindow(m_pjMainFrame);
                    if (!success)
                        System.Diagnostics.EventLog.WriteEntry("Sage", "PJ FOREGROUND - FAILED", System.Diagnostics.EventLogEntryType.Information);
                }

                // The message is posted rather than sent, so this returns without waiting for the
                // dialog. It runs whether or not the main window came forward.
                NativeMethods.PostMessage(m_ownerDialog, userMessageId, 0, 0);
                SuccessResponse responseClass = new SuccessResponse(Strings.EstMessageId);
                return responseClass.Xml;  
            }

            ErrorResponse errorResponse = new ErrorResponse();
            return errorResponse.Xml;  
        }

        #endregion
    }
}
