/*
 * Connects the ReceiveResponse and CloseServer events of _IOstEngineEvents_Event to a COM
 * connection point. Every subscription advises its own _IOstEngineEvents_SinkHelper, and the
 * helper is stored with its cookie in one list shared by both events. Removing a handler unadvises
 * the first matching helper, and removing the last helper releases the connection point, which the
 * next add looks up again through Init. All adds and removes lock on the provider instance.
 */
namespace Ost3xLib
{
    internal sealed partial class _IOstEngineEvents_EventProvider : _IOstEngineEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;

        /// <summary>
        /// Shared by both events; null before the first add and after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init runs and after the last remove; the add methods check it to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Fetches the connection point for the engine event IID from the container and starts an
        /// empty helper list; it is called only under the lock while the point is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID_IOstEngineEvents = new System.Guid(new byte[] { 59, 230, 249, 65, 21, 49, 153, 76, 136, 105, 237, 246, 138, 89, 210, 40 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IOstEngineEvents, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_ReceiveResponse(_IOstEngineEvents_ReceiveResponseEventHandler handler)
        {
            // The lock on this instance keeps ReceiveResponse and CloseServer changes from
            // interleaving on the shared list and point.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IOstEngineEvents_SinkHelper eventSinkHelper = new _IOstEngineEvents_SinkHelper();
                int cookie = 0;

                // The cookie from Advise is what Unadvise needs; if Advise throws, nothing is
                // added to the list.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the ReceiveResponse slot is set, so CloseServer removal skips this helper.
                eventSinkHelper.m_ReceiveResponseDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_ReceiveResponse(_IOstEngineEvents_ReceiveResponseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // This is the count before removal, so 1 means the list is now empty. For
                    // example, with one ReceiveResponse and one CloseServer handler, the first
                    // removal sees 2 and the second sees 1 and releases the point.
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < helperCount; i++)
                    {
                        _IOstEngineEvents_SinkHelper eventSinkHelper = (_IOstEngineEvents_SinkHelper) m_aEventSinkHelpers[i];
                        if (eventSinkHelper.m_ReceiveResponseDelegate != null && eventSinkHelper.m_ReceiveResponseDelegate.Equals(handler))
                        {
                            // Breaking right after RemoveAt keeps the loop from reading past the
                            // shortened list; a duplicate handler needs another remove.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (helperCount == 1)
                            {
                                // Releases the connection point wrapper and clears both fields so
                                // the next add starts over with Init.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void add_CloseServer(_IOstEngineEvents_CloseServerEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IOstEngineEvents_SinkHelper eventSinkHelper = new _IOstEngineEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the CloseServer slot is set, so helpers created here are found only by
                // remove_CloseServer.
                eventSinkHelper.m_CloseServerDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_CloseServer(_IOstEngineEvents_CloseServerEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < helperCount; i++)
                    {
                        _IOstEngineEvents_SinkHelper eventSinkHelper = (_IOstEngineEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Matches on the CloseServer slot; a handler that was never added matches
                        // nothing and nothing changes.
                        if (eventSinkHelper.m_CloseServerDelegate != null && eventSinkHelper.m_CloseServerDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (helperCount == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public _IOstEngineEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException for an object without
            // IConnectionPointContainer; null fails only later, in Init.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Runs Finalize through reflection, then stops the garbage collector from running it
            // again.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Routes the interface's ReceiveResponse event to the locked add and remove methods above.
        /// </summary>
        event _IOstEngineEvents_ReceiveResponseEventHandler _IOstEngineEvents_Event.ReceiveResponse
        {
            add { add_ReceiveResponse(value); }
            remove { remove_ReceiveResponse(value); }
        }

        event _IOstEngineEvents_CloseServerEventHandler _IOstEngineEvents_Event.CloseServer
        {
            add { add_CloseServer(value); }
            remove { remove_CloseServer(value); }
        }
    }
}
