using System.Runtime.InteropServices;

namespace Ost3xLib
{
    /// <summary>
    /// Coclass interface of the takeoff application's automation object: what callers declare,
    /// with the events of the object's source interface.
    /// </summary>
    [CoClass(typeof(OSTOpenClass))]
    public interface OSTOpen : IOSTOpen, _IOSTOpenEvents_Event
    {
    }
}
