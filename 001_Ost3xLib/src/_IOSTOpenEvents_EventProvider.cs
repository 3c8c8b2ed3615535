/*
 * Connects the Switch, CloseDatabase and CloseApplication events of _IOSTOpenEvents_Event to a COM
 * connection point. Each subscription creates its own _IOSTOpenEvents_SinkHelper, advises it on
 * the connection point and stores it with its cookie in one list shared by all three events.
 * Unsubscribing finds the matching helper and unadvises it, and when the last helper is removed
 * the connection point is released. The connection point is looked up on the first subscription
 * and again after any release, and every add and remove runs under a lock on the provider
 * instance.
 */
namespace Ost3xLib
{
    internal sealed partial class _IOSTOpenEvents_EventProvider : _IOSTOpenEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Source of the connection point; set once by the constructor and kept so the point can be
        /// looked up again after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;

        /// <summary>
        /// One helper per subscription to any of the three events; null before the first add and
        /// after the last remove, which is why the remove methods test it for null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until Init runs and again after the last helper is removed; the add methods use
        /// this null state to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the event interface with the IID built
        /// below and starts a new, empty helper list. The add methods call it only under the lock
        /// and only while the point is null, so a list that still holds helpers is never replaced.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            System.Guid IID__IOSTOpenEvents = new System.Guid(new byte[] { 200, 191, 3, 24, 180, 145, 218, 75, 139, 137, 224, 239, 91, 46, 4, 24 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID__IOSTOpenEvents, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Switch(_IOSTOpenEvents_SwitchEventHandler handler)
        {
            // Locks on the provider itself, so adds and removes for any of the three events cannot
            // interleave on the shared list and connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                // A new helper is created on every call, so adding the same handler twice yields
                // two helpers with two cookies, and each one needs its own remove.
                _IOSTOpenEvents_SinkHelper eventSinkHelper = new _IOSTOpenEvents_SinkHelper();
                int cookie = 0;

                // Advise registers the sink with the COM source and returns the cookie that
                // Unadvise needs later; if Advise throws, the helper is never added to the list.
                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the Switch slot is filled and the other delegate fields stay null, which
                // lets the remove methods for the other events skip this helper.
                eventSinkHelper.m_SwitchDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Switch(_IOSTOpenEvents_SwitchEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null means nothing is subscribed, either never or after the last helper was
                // removed, so the call does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // This is the count before removal, so the value 1 below means the list is now
                    // empty. For example, with one Switch and one CloseDatabase handler, removing
                    // Switch sees 2 and keeps the point; removing CloseDatabase then sees 1 and
                    // releases it.
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < helperCount; i++)
                    {
                        _IOSTOpenEvents_SinkHelper eventSinkHelper = (_IOSTOpenEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Delegate.Equals compares target and method, so a handler that was never
                        // added, or whose helper was already removed, matches nothing and leaves
                        // the list unchanged.
                        if (eventSinkHelper.m_SwitchDelegate != null && eventSinkHelper.m_SwitchDelegate.Equals(handler))
                        {
                            // Removing and then breaking stops the loop from indexing past the now
                            // shorter list; only the first matching helper is removed.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (helperCount == 1)
                            {
                                // Releases the wrapper around the connection point and clears both
                                // fields, so the next add calls Init again and gets a fresh point
                                // and list.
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

        public void add_CloseDatabase(_IOSTOpenEvents_CloseDatabaseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IOSTOpenEvents_SinkHelper eventSinkHelper = new _IOSTOpenEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the CloseDatabase slot is set, so helpers created here are found only by
                // remove_CloseDatabase.
                eventSinkHelper.m_CloseDatabaseDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_CloseDatabase(_IOSTOpenEvents_CloseDatabaseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < helperCount; i++)
                    {
                        _IOSTOpenEvents_SinkHelper eventSinkHelper = (_IOSTOpenEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Same matching as remove_Switch, but on the CloseDatabase slot; helpers
                        // for the other events have this slot null and are skipped.
                        if (eventSinkHelper.m_CloseDatabaseDelegate != null && eventSinkHelper.m_CloseDatabaseDelegate.Equals(handler))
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

        public void add_CloseApplication(_IOSTOpenEvents_CloseApplicationEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _IOSTOpenEvents_SinkHelper eventSinkHelper = new _IOSTOpenEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                // Only the CloseApplication slot is set, so helpers created here are found only by
                // remove_CloseApplication.
                eventSinkHelper.m_CloseApplicationDelegate = handler;

                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_CloseApplication(_IOSTOpenEvents_CloseApplicationEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int i = 0; i < helperCount; i++)
                    {
                        _IOSTOpenEvents_SinkHelper eventSinkHelper = (_IOSTOpenEvents_SinkHelper) m_aEventSinkHelpers[i];
                        // Matches on the CloseApplication slot; the release below can also be
                        // triggered here when this is the last helper left, whatever events were
                        // subscribed earlier.
                        if (eventSinkHelper.m_CloseApplicationDelegate != null && eventSinkHelper.m_CloseApplicationDelegate.Equals(handler))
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

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer; a null container passes here and fails only when Init
        /// dereferences it.
        /// </summary>
        public _IOSTOpenEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Finds a non-public instance Finalize method on the runtime type through reflection
            // and invokes it directly, then suppresses finalization so the garbage collector does
            // not run it a second time.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Explicit interface implementation: code subscribing through _IOSTOpenEvents_Event
        /// reaches add_Switch and remove_Switch, and so goes through the same lock and shared list.
        /// </summary>
        event _IOSTOpenEvents_SwitchEventHandler _IOSTOpenEvents_Event.Switch
        {
            add { add_Switch(value); }
            remove { remove_Switch(value); }
        }

        event _IOSTOpenEvents_CloseDatabaseEventHandler _IOSTOpenEvents_Event.CloseDatabase
        {
            add { add_CloseDatabase(value); }
            remove { remove_CloseDatabase(value); }
        }

        event _IOSTOpenEvents_CloseApplicationEventHandler _IOSTOpenEvents_Event.CloseApplication
        {
            add { add_CloseApplication(value); }
            remove { remove_CloseApplication(value); }
        }
    }
}
