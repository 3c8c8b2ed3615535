/*
 * Turns an EstimatingEventSource value into a fixed event source name and passes a message, that
 * name and a severity to EventLogger.WriteMessage. Every public method except the string overload
 * finds the name through GetRegisteredEventSourceName first. The string overload passes a name
 * from the caller straight through. The Info, Warning and Error helpers only fix the MessageType.
 * No instance state exists, and the names live in static fields.
 */
using Sage.Diagnostics;

namespace Sage.EstEventLogger
{
    public class EstimatingEventLogger
    {
        /// <summary>
        /// Each field holds the text given to EventLogger as the event source name for one
        /// EstimatingEventSource member, so editing a value changes the source under which those
        /// messages are written.
        /// </summary>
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

        /// <summary>
        /// Maps the enum value to its source name through a switch with fourteen cases. Any other
        /// value, such as a member without a case or an integer cast to the enum, yields
        /// "Application Error", so the result is never null or empty. Example:
        /// EstimatingEventSource.JobCost gives "Job Cost".
        /// </summary>
        internal static string GetRegisteredEventSourceName(EstimatingEventSource eventSourceId)
        {
            string rtnVal = "";
            switch (eventSourceId)
            {
                case (EstimatingEventSource.DataLayer):
                    rtnVal = m_dataLayerId;
                    break;
                case (EstimatingEventSource.EstimatingActivation):
                    rtnVal = m_estimatingActivationId;
                    break;
                case (EstimatingEventSource.EstimatingRegistration):
                    rtnVal = m_estimatingRegistrationId;
                    break;
                case (EstimatingEventSource.EstimatingGeneral):
                    rtnVal = m_estimatingGeneralId;
                    break;
                case (EstimatingEventSource.EstimatingSettings):
                    rtnVal = m_estimatingSettingsId;
                    break;
                case (EstimatingEventSource.JobCost):
                    rtnVal = m_jobCostId;
                    break;
                case (EstimatingEventSource.Sage):
                    rtnVal = m_sageId;
                    break;
                case (EstimatingEventSource.Debug):
                    rtnVal = m_debugId;
                    break;
                case (EstimatingEventSource.UserAccountControl):
                    rtnVal = m_userAccountControlId;
                    break;
                case (EstimatingEventSource.UserAccountControlSetup):
                    rtnVal = m_userAccountControlSetupId;
                    break;
                case (EstimatingEventSource.ConfigurationManager):
                    rtnVal = m_configurationMgrId;
                    break;
                case (EstimatingEventSource.MasterBuilderAPI):
                    rtnVal = m_masterBuilderAPIId;
                    break;
                case (EstimatingEventSource.EstimatingJobCostInterface):
                    rtnVal = m_estimatingJobCostInterfaceId;
                    break;
                case (EstimatingEventSource.SageSystemVerifier):
                    rtnVal = m_sageSystemVerifierId;
                    break;
                // Fallback for unmatched values, so the message is still logged under a generic
                // name instead of the call failing.
                default:
                    rtnVal = "Application Error";
                    break;
            }

            return rtnVal;
        }

        /// <summary>
        /// Resolves the enum to its name and hands off to the string overload, so both overloads
        /// end at the same EventLogger call.
        /// </summary>
        public static void WriteMessage(EstimatingEventSource eventSourceId, string message, Sage.Diagnostics.MessageType messageType)
        {
            WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, messageType);
        }

        /// <summary>
        /// Passes eventSource on unchanged, without mapping or checking it, so a caller may use a
        /// name outside the fixed list.
        /// </summary>
        public static void WriteMessage(string eventSource, string message, Sage.Diagnostics.MessageType messageType)
        {
            EventLogger.WriteMessage(eventSource, message, messageType);
        }

        /// <summary>
        /// This helper and the Warning and Error helpers below call EventLogger directly, not
        /// through WriteMessage, each with a fixed MessageType.
        /// </summary>
        public static void WriteInfoMessage(EstimatingEventSource eventSourceId, string message)
        {
            EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, Sage.Diagnostics.MessageType.Info);
        }

        public static void WriteWarningMessage(EstimatingEventSource eventSourceId, string message)
        {
            EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, Sage.Diagnostics.MessageType.Warning);
        }

        public static void WriteErrorMessage(EstimatingEventSource eventSourceId, string message)
        {
            EventLogger.WriteMessage(GetRegisteredEventSourceName(eventSourceId), message, Sage.Diagnostics.MessageType.Error);
        }
    }
}
