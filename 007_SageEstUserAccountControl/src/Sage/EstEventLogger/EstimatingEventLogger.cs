using System;

using Sage.Diagnostics;

namespace Sage.EstEventLogger
{
	/// <summary>
	/// EstimatingEventLogger is a script helper that will write log files to the
	/// NT Event Log using the Sage.Diagnostics.MessageType class.  The
	/// MessageType class is encapsulated in this wrapper class to alleviate
	/// VisualBasic script issues with interfaces.  Visual Basic has a special
	/// class called a GUID Factory that can instantiate objects very easily
	/// that support interfaces.
	/// 
	/// This class enables script to write events. Written a tad contrived so we
	/// can set a breakpoint in this file. Currently we can't apply breakpoints
	/// in .config files for the requested messages.
	/// </summary>
	public class EstimatingEventLogger
	{
		private static string m_dataLayerId = "Data Layer";
		private static string m_debugId = "Debug";
		private static string m_estimatingGeneralId = "Estimating General";
		private static string m_estimatingSettingsId = "Estimating Settings";
		private static string m_estimatingActivationId = "Estimating Activation";
		private static string m_estimatingRegistrationId = "Estimating Registration";
		private static string m_jobCostId = "Job Cost";
		private static string m_sageId = "Sage";
		private static string m_userAccountControlId = "User Account Control";
		private static string m_userAccountControlSetupId = "User Account Control - Setup";
		private static string m_configurationMgrId = "Configuration Manager";
		private static string m_masterBuilderAPIId = "Master Builder API";
		private static string m_estimatingJobCostInterfaceId = "Estimating Job Cost Interface";
		private static string m_sageSystemVerifierId = "Sage System Verifier";
		private static string m_ostIntegratorId = "Estimating OST Integrator";

		/// <summary>
		/// Maps each source to the event-source name it writes under. The names must match sources
		/// already registered in the event log.
		/// </summary>
		internal static string GetRegisteredEventSourceName(EstimatingEventSource eventSourceId)
		{
			string eventSourceName = "";

			switch(eventSourceId)
			{
				case EstimatingEventSource.DataLayer:
					eventSourceName = m_dataLayerId;
					break;

				case EstimatingEventSource.EstimatingActivation:
					eventSourceName = m_estimatingActivationId;
					break;

				case EstimatingEventSource.EstimatingRegistration:
					eventSourceName = m_estimatingRegistrationId;
					break;

				case EstimatingEventSource.EstimatingGeneral:
					eventSourceName = m_estimatingGeneralId;
					break;

				case EstimatingEventSource.EstimatingSettings:
					eventSourceName = m_estimatingSettingsId;
					break;

				case EstimatingEventSource.JobCost:
					eventSourceName = m_jobCostId;
					break;

				case EstimatingEventSource.Sage:
					eventSourceName = m_sageId;
					break;

				case EstimatingEventSource.Debug:
					eventSourceName = m_debugId;
					break;

				case EstimatingEventSource.UserAccountControl:
					eventSourceName = m_userAccountControlId;
					break;

				case EstimatingEventSource.UserAccountControlSetup:
					eventSourceName = m_userAccountControlSetupId;
					break;

				case EstimatingEventSource.ConfigurationManager:
					eventSourceName = m_configurationMgrId;
					break;

				case EstimatingEventSource.MasterBuilderAPI:
					eventSourceName = m_masterBuilderAPIId;
					break;

				case EstimatingEventSource.EstimatingJobCostInterface:
					eventSourceName = m_estimatingJobCostInterfaceId;
					break;

				case EstimatingEventSource.SageSystemVerifier:
					eventSourceName = m_sageSystemVerifierId;
					break;

				case EstimatingEventSource.OstIntegrator:
					eventSourceName = m_ostIntegratorId;
					break;

				default:
					// Unmapped enum values fall back to this name, so a new EstimatingEventSource
					// member needs its own case here.
					eventSourceName = "Application Error";
					break;
			}

			return eventSourceName;
		}

		/// <summary>
		/// Saves the given event message.
		/// </summary>		
		public static void WriteMessage(EstimatingEventSource eventSourceId, string message, MessageType messageType)
        {
			WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, messageType);
		}

		/// <summary>
		/// Write the message to Windows Server 2003 Event Log.
		/// </summary>
		public static void WriteMessage(string eventSource, string message, MessageType messageType)
		{
			// The event source name is passed straight through, so the caller must use a
			// registered source name.
			EventLogger.WriteMessage(eventSource, message, messageType);
		}

		/// <summary>
		/// Write the message to Windows Server 2003 Event Log as an Information Type.
		/// </summary>
		public static void WriteInfoMessage(EstimatingEventSource eventSourceId, string message)
		{
			EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, MessageType.Information);
		}

		/// <summary>
		/// Write the message to Windows Server 2003 Event Log as an Warning Type.
		/// </summary>
		public static void WriteWarningMessage(EstimatingEventSource eventSourceId, string message)
		{
			EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, MessageType.Warning);
		}

		/// <summary>
		/// Write the message to Windows Server 2003 Event Log as an Error Type.
		/// </summary>
		public static void WriteErrorMessage(EstimatingEventSource eventSourceId, string message)
		{
			EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, MessageType.Error);
		}
	}
}
