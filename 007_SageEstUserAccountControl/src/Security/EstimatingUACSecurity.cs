/*
 * Reports the result of PrivilegeHelper's admin-rights check and, on request, tells the user why a
 * task needs more rights. CheckWindowsAdminRights calls DoesHaveWindowsAdminRights first and
 * returns true straight away when rights are present. Otherwise it shows a version-dependent
 * dialog if notify is set, and returns false either way. A shared instance is created on the first
 * read of UACSecurity.
 */
using System;

using System.Runtime.InteropServices;

using Sage.EstUserAccountControl.Security.ComCallableWrappers;
using Sage.Configuration;
using Sage.Security;
using Sage.EstUserAccountControl.Messages;

namespace Sage.EstUserAccountControl.Security
{
    /// <summary>
    /// Part of the facade for accessing Sage Estimating elevated tasks via a COM interfaces for old CTL code and .NET UserInteraction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5E8AA883-C61F-42b7-9C25-B78199ED3AB3"), ProgId("Sage.EstimatingUACSecurity")]
    [ComVisible(true)]
    public class EstimatingUACSecurity : IUACSecurity
    {
        #region Private Data
        private static EstimatingUACSecurity m_uacSecurity;
        #endregion

        #region Public Properties

        /// <summary>
        /// Singleton pattern.
        /// </summary>
        public static EstimatingUACSecurity UACSecurity
        {
            get
            {
                if (m_uacSecurity == null)
                {
                    m_uacSecurity = new EstimatingUACSecurity();
                }
                return m_uacSecurity;
            }
        }

        #endregion

        #region Public Methods

        public bool DoesHaveWindowsAdminRights()
        {
            return PrivilegeHelper.DoesCurrentUserHaveAdminRights();
        }

        /// <summary>
        /// notify only decides whether a dialog appears and never changes the result, so passing
        /// false gives the same answer without any UI.
        /// </summary>
        public bool CheckWindowsAdminRights(bool notify, EstimatingDataRegistryKey keyValue, string taskName)
        {
            if (DoesHaveWindowsAdminRights())
            {
                return true;
            }

            if (notify)
            {
                // On Vista the elevation dialog is shown and on any other version the admin-rights
                // dialog; keyValue and taskName reach either one unchanged.
                if (WindowsVersionHelper.IsWindowsVista())
                {
                    GeneralTaskDialog.ShowRequiresElevationTaskDlg(keyValue, taskName);
                }
                else
                {
                    GeneralTaskDialog.ShowRequiresAdminRightsTaskDlg(keyValue, taskName);
                }
            }

            return false;
        }

        #endregion

    }
}
