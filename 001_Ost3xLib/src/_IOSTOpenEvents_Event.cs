namespace Ost3xLib
{
    public delegate void _IOSTOpenEvents_SwitchEventHandler();

    public delegate void _IOSTOpenEvents_CloseDatabaseEventHandler();

    public delegate void _IOSTOpenEvents_CloseApplicationEventHandler();

    /// <summary>
    /// Events the takeoff application raises through its source interface _IOSTOpenEvents.
    /// </summary>
    public interface _IOSTOpenEvents_Event
    {
        event _IOSTOpenEvents_SwitchEventHandler Switch;

        event _IOSTOpenEvents_CloseDatabaseEventHandler CloseDatabase;

        event _IOSTOpenEvents_CloseApplicationEventHandler CloseApplication;
    }
}
