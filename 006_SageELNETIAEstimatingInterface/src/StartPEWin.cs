/*
 * Opens an estimate in the estimating application for a COM caller. It starts that application or
 * brings its existing window to the front, registers a message target under a new id, then sends
 * an XML message naming the estimate and, once the message is accepted, posts a window message
 * telling the application to open it. The window is found by its class name, and both the window
 * search and the send are retried with one-second sleeps. Failures are shown in message boxes
 * instead of being thrown. Dispose removes the target that Start registered, so it belongs after
 * Start.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Xml;
using System.Diagnostics;
using Sage.PInvoke;
using Sage.Messaging;
using Sage.EstUserAccountControl;
using Sage.EstUserAccountControl.Settings;
using Sage.ELNETIA.EstimatingInterface.Resources;
using Sage.Business.ELNETIA;

using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// This class provides an interface for commercial add-ons to launch
    /// the estimating user interface
    /// </summary>
    [Guid("A834B98C-CDF1-4b2f-AE7D-CDBAC35DABD2")]
    [ComVisible(true)]
    [ProgId("StartPEWin")]
    [AutomationProxy(true)]
    public class StartPEWin : IStartPEWin, IDisposable
    {
        const UInt32 PEWIN_MESSAGE_ID = 0x6A7;          // to start PEWIN with a PJ estimate
        const UInt32 PEWIN_MESSAGE_START_ID = 0x6A8;     // Message id to start PE
        const int RESTORE_CMD = 9;

        /// <summary>
        /// Assigned only by Start once the window has been found; Dispose removes this same object
        /// from the running-target cache.
        /// </summary>
        EstimatingMessageTarget mt;
        

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                SystemMessageBoardFactory.LocalMessageBoardTargetCache.RemoveRunningTarget(Strings.EstMessageId, mt);
            }
        }

        #endregion

        /// <summary>
        /// Starts up PEWIN with connection to estimate in estimateToLoad
        /// or brings PEWIN to front if PEWIN is already running
        /// </summary>
        /// <param name="estimateToLoad"></param>
        /// <param name="newEstimate"></param>
        public void Start(string estimateToLoad, bool newEstimate, IntPtr owner, IntPtr frame, string userId, string password)
        {
            try
            {
                bool foundPEWIN = false;

                // Matches any top-level window of this class, whatever its title.
                IntPtr winHandle = User32.FindWindow("PrecisionFrame", null);

                if (winHandle != IntPtr.Zero)
                {
                    foundPEWIN = true;
                }

                if (!foundPEWIN)
                {
                    EstimatingSettings estSettings = EstimatingSettings.Settings;
                    string exePath = estSettings.GetSettingsByName("PEWin").GetFullPathExe();

                    string exeName = Path.GetFileName(exePath);
                    exeName = Path.ChangeExtension(exeName, null);

                    Process PEProcess = new Process();
                    PEProcess.StartInfo.FileName = exePath;

                    // Each value is wrapped in double quotes so that paths with spaces stay one
                    // argument, for example NOCHAIN "u1" "pw" "C:\Est\A.pee".
                    string arguments =
                        ("NOCHAIN \"" + userId +
                        "\" \"" + password +
                        "\" \"" + estimateToLoad + "\"");

                    PEProcess.StartInfo.Arguments = arguments;
                    PEProcess.Start();
                    

                    // Process.Start does not wait for the window to appear, so the search is
                    // repeated up to five more times a second apart, about five seconds in all,
                    // before it gives up.
                    int retryCount = 0;
                    winHandle = User32.FindWindow("PrecisionFrame", null);
                    
                    while (winHandle == IntPtr.Zero && retryCount < 5)
                    {
                        Thread.Sleep(1000);
                        winHandle = User32.FindWindow("PrecisionFrame", null);
                        
                        retryCount++;
                    }
                    foundPEWIN = winHandle != IntPtr.Zero;

                }

                if (foundPEWIN)
                {
                    // Tell PEWIN to start up now that all managed components are prepared.
                    NativeMethods.SendMessage(winHandle, PEWIN_MESSAGE_START_ID, 0, 0);

                    // The window is restored only when it is minimized, and a window that is
                    // already shown keeps its current size.
                    if (NativeMethods.IsIconic(winHandle))
                    {
                        NativeMethods.ShowWindow(winHandle, RESTORE_CMD);
                    }

                    NativeMethods.SetForegroundWindow(winHandle);

                    // A new id on each call; it is registered in the cache and written into the
                    // message with the same value, which ties that message to this target.
                    string targetId = Guid.NewGuid().ToString();
                    mt = new EstimatingMessageTarget(targetId, owner, frame);
                    SystemMessageBoardFactory.LocalMessageBoardTargetCache.AddRunningTarget(Strings.EstMessageId, mt);            

                    XmlDocument estimateDoc = new XmlDocument();
                    // fs is created when the field is declared, so it is ready here without any
                    // setup in Start.
                    string changeRequestCustomDescriptions = this.fs.ReplaceDescriptions(Strings.ChangeRequestCustomDescription);
                    string outerXml = string.Format(CultureInfo.CurrentCulture,
                       Strings.MessageFormat,
                        estimateToLoad,
                        newEstimate ? "true" : "false",
                        changeRequestCustomDescriptions,
                        targetId);
                    // LoadXml rejects a bare ampersand, so an estimate path such as "A&B.pee" must
                    // become "A&amp;B.pee" before parsing.
                    outerXml = ReplaceXMLSpecialCharacters(outerXml);
                    estimateDoc.LoadXml(outerXml);

                    //Send message to PE Win window to let it know there is an estimate to open and its path
                    string retValue;
                    MessageResponseCollection responses;
                    int messageAttempts = 0;
                    // The body runs at least once, and attempts are counted after each send, so
                    // the loop stops after 11 sends without success, with a one-second sleep after
                    // each failed send.
                    do
                    {
                        retValue = SystemMessageBoardFactory.LocalMessageBoardChannel.SendMessage(
                            new MessageTypeDescriptor(Strings.PjMessageId).Xml,
                            estimateDoc.OuterXml);
                        
                        responses = new MessageResponseCollection(retValue);
                        if (responses.SuccessCount == 0)
                        {
                            Thread.Sleep(1000);
                        }
                        messageAttempts++;
                    }
                    while (responses.SuccessCount == 0 && messageAttempts <= 10);

                    // No accepted response after all attempts means the estimate was never handed
                    // over, so the open command is not posted.
                    if (responses.SuccessCount == 0)
                    {
                        MessageBox.Show(
                            Strings.ErrorUnableToStart,
                            Strings.ErrorMsgTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // PostMessage returns at once, and the command is only queued after a
                        // successful send.
                        NativeMethods.PostMessage(winHandle, PEWIN_MESSAGE_ID, 0, 0);
                    }
                    
                }
                else
                {
                    MessageBox.Show(
                        Strings.ErrorUnableToStart,
                        Strings.ErrorMsgTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }

            }
            catch(Exception ex)
            {
                // Any exception is shown with its message and then swallowed, so the COM caller
                // gets a normal return in every case.
                MessageBox.Show(
                    Strings.ErrorUnableToSendMessage + ex.Message,
                    Strings.ErrorMsgTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }           
        }

        /// <summary>
        /// Scans left to right and restarts each search one past the replaced position, which skips
        /// the ampersand just inserted; "a&amp;b&amp;c" becomes "a&amp;amp;b&amp;amp;c".
        /// </summary>
        private static string ReplaceXMLSpecialCharacters(string xmlText)
        {
            int index = 0;
            index = xmlText.IndexOf(("&"));
            while (index != -1)
            {
                xmlText = xmlText.Substring(0, index) 
                    + "&amp;" + xmlText.Substring(index + 1);
                index = xmlText.IndexOf(("&"), index + 1);
            }
            return xmlText;
        }

        FormattingService fs = new FormattingService();
    }
}
