using System.Runtime.InteropServices;

namespace Ost3xLib
{
    /// <summary>
    /// Sink advised on the source connection point: each call from the application goes to the
    /// one delegate this helper carries; the other two stay null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IOSTOpenEvents_SinkHelper
    {
        public int m_dwCookie;

        public _IOSTOpenEvents_SwitchEventHandler m_SwitchDelegate;

        public _IOSTOpenEvents_CloseDatabaseEventHandler m_CloseDatabaseDelegate;

        public _IOSTOpenEvents_CloseApplicationEventHandler m_CloseApplicationDelegate;

        public void Switch()
        {
            if (m_SwitchDelegate != null)
                m_SwitchDelegate();
        }

        public void CloseDatabase()
        {
            if (m_CloseDatabaseDelegate != null)
                m_CloseDatabaseDelegate();
        }

        public void CloseApplication()
        {
            if (m_CloseApplicationDelegate != null)
                m_CloseApplicationDelegate();
        }
    }
}
