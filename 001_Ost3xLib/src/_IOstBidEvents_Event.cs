namespace Ost3xLib
{
    /// <summary>
    /// Event interface of the bid object's source interface _IOstBidEvents, which declares no
    /// events.
    /// </summary>
    public interface _IOstBidEvents_Event
    {
    }
}
