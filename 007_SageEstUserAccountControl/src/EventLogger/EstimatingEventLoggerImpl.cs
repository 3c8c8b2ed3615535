/*
 * Exposes the estimating event logger to COM clients: each explicit interface method passes its
 * arguments unchanged to the same-named static method of EstimatingEventLogger, and the class
 * keeps no state of its own.
 */
using System;
using System.Runtime.InteropServices;

using Sage.Diagnostics;

using Sage.EstUserAccountControl.EventLogger.ComCallableWrappers;

using EstEventLogger = Sage.EstEventLogger;

namespace Sage.EstUserAccountControl.EventLogger
{
  /// <summary>
  /// The GUID and ProgId register the class for COM, and ClassInterfaceType.None means COM callers
  /// reach it only through IEstimatingEventLogger.
  /// </summary>
  [Guid("23ECFD60-0ED7-49e9-B8EE-DBB8DE867EE6")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Sage.EstimatingEventLogger")]
  public class EstimatingEventLoggerImpl : IEstimatingEventLogger
  {
    #region COM Interface


    void IEstimatingEventLogger.WriteMessage(EstEventLogger.EstimatingEventSource eventSourceId, string message, MessageType messageType)
    {
      EstEventLogger.EstimatingEventLogger.WriteMessage(eventSourceId, message, messageType);
    }

    /// <summary>
    /// Same as the overload above, but it names the event source by a string instead of an
    /// EstimatingEventSource value.
    /// </summary>
    void IEstimatingEventLogger.WriteMessage(string eventSource, string message, MessageType messageType)
    {
      EstEventLogger.EstimatingEventLogger.WriteMessage(eventSource, message, messageType);
    }

    /// <summary>
    /// This and the next two methods take no MessageType; each calls the static method for its own
    /// level.
    /// </summary>
    void IEstimatingEventLogger.WriteInfoMessage(EstEventLogger.EstimatingEventSource eventSourceId, string message)
    {
      EstEventLogger.EstimatingEventLogger.WriteInfoMessage(eventSourceId, message);
    }

    void IEstimatingEventLogger.WriteWarningMessage(EstEventLogger.EstimatingEventSource eventSourceId, string message)
    {
      EstEventLogger.EstimatingEventLogger.WriteWarningMessage(eventSourceId, message);
    }

    void IEstimatingEventLogger.WriteErrorMessage(EstEventLogger.EstimatingEventSource eventSourceId, string message)
    {
      EstEventLogger.EstimatingEventLogger.WriteErrorMessage(eventSourceId, message);
    }
    #endregion 
  }
}
