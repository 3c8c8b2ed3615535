/*
 * Declares the COM contract for the address book wizard's settings: a server path, a has-been-run
 * flag, and an indexed list of database paths that can be cleared, added to and read back.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    using Sage.EstUserAccountControl.PathChecker.ComCallableWrappers;
    using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
    using System;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("A53C14E2-2904-4fa5-ABEA-BEE473F83F41")]
    public interface IAddressBookWizardSettings : Sage.EstUserAccountControl.Settings.ComCallableWrappers.ILegacySettings
    {
        [DispId(1)]
        string ServerPath
        {
            get;
            set;
        }

        [DispId(2)]
        bool HasBeenRun
        {
            get;
            set;
        }

        [DispId(3)]
        void ClearDatabases();
        /// <summary>
        /// Returns a bool and passes the path back through the out parameter; AddDatabase writes to
        /// the same index space.
        /// </summary>
        [DispId(4)]
        bool GetDatabase(int dbIndex, out string fullPathDatabase);
        [DispId(5)]
        void AddDatabase(int dbIndex, string fullPathDatabase);
    }
}
