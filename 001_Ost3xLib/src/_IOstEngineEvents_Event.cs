/*
 * Declares the delegates and event interface for the engine's two callbacks: ReceiveResponse,
 * which carries one BSTR response string, and CloseServer, which carries none.
 */
namespace Ost3xLib
{
    public delegate void _IOstEngineEvents_ReceiveResponseEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrResponse);

    public delegate void _IOstEngineEvents_CloseServerEventHandler();

    /// <summary>
    /// Events of the takeoff engine's source interface IOstEngineEvents.
    /// </summary>
    public interface _IOstEngineEvents_Event
    {
        event _IOstEngineEvents_ReceiveResponseEventHandler ReceiveResponse;

        event _IOstEngineEvents_CloseServerEventHandler CloseServer;
    }
}
