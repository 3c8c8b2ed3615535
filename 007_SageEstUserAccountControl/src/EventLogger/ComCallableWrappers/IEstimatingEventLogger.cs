/*
 * COM clients write event log messages through this dual interface. The source is either an
 * EstimatingEventSource value or a free-form name, and the severity comes from MessageType or from
 * the Info, Warning or Error method chosen.
 */
#region

using System.Runtime.InteropServices;
using Sage.Diagnostics;
using Sage.EstEventLogger;

#endregion

namespace Sage.EstUserAccountControl.EventLogger.ComCallableWrappers
{
    [ComVisible(true),
    Guid("2520E449-9053-4dd5-A4D2-60CE8219996D"),
    InterfaceType(ComInterfaceType.InterfaceIsDual),
    AutomationProxy(true)]
    public interface IEstimatingEventLogger
    {
        [DispId(1)]
        void WriteMessage(EstimatingEventSource eventSourceId, string message, MessageType messageType);

        /// <summary>
        /// This overload shares its name with DispId 1. Type library export gives one of the pair a
        /// decorated name, so COM callers tell them apart by DispId.
        /// </summary>
        [DispId(2)]
        void WriteMessage(string eventSource, string message, MessageType messageType);

        [DispId(3)]
        void WriteInfoMessage(EstimatingEventSource eventSourceId, string message);

        [DispId(4)]
        void WriteWarningMessage(EstimatingEventSource eventSourceId, string message);

        [DispId(5)]
        void WriteErrorMessage(EstimatingEventSource eventSourceId, string message);
    }
}
