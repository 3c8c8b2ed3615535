/*
 * Holds the connection point container for the bid event interface; Init looks up that interface's
 * connection point from the container and starts an empty sink helper list, the constructor only
 * stores the container, and Dispose runs Finalize through reflection.
 */
namespace Ost3xLib
{
    internal sealed partial class _IOstBidEvents_EventProvider : _IOstBidEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer
            m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // System.Guid(byte[]) requires exactly 16 bytes, read in the Guid byte-array layout.
            System.Guid IID__IOstBidEvents = new System.Guid(new byte[] { 91, 118, 98, 175, 164, 30, 240, 74, 176, 73, 177, 252, 87, 5, 3, 87 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID__IOstBidEvents, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IOstBidEvents_EventProvider(object container)
        {
            // Throws InvalidCastException if the object does not implement
            // IConnectionPointContainer; null passes here.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Invokes a non-public Finalize method through reflection, then suppresses the garbage
            // collector's own call to it.
            this.GetType().GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
