using System.Runtime.InteropServices;

namespace Ost3xLib
{
    /// <summary>
    /// Sink advised on the engine's connection point; forwards each call to the one delegate it
    /// carries.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IOstEngineEvents_SinkHelper
    {
        public int m_dwCookie;

        public _IOstEngineEvents_ReceiveResponseEventHandler m_ReceiveResponseDelegate;

        public _IOstEngineEvents_CloseServerEventHandler m_CloseServerDelegate;

        public void ReceiveResponse(string bstrResponse)
        {
            if (m_ReceiveResponseDelegate != null)
                m_ReceiveResponseDelegate(bstrResponse);
        }

        public void CloseServer()
        {
            if (m_CloseServerDelegate != null)
                m_CloseServerDelegate();
        }
    }
}
