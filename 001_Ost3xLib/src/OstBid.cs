using System.Runtime.InteropServices;

namespace Ost3xLib
{
    /// <summary>
    /// Coclass interface of the bid object.
    /// </summary>
    [CoClass(typeof(OstBidClass))]
    public interface OstBid : IOstBid, _IOstBidEvents_Event
    {
    }
}
