/*
 * Declares the COM contract for a single setting, the current database, kept as a string on top of
 * the inherited ILegacySettings members.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("6C0EFBD4-1EBF-4ef4-A993-A20631DC366D")]
    public interface IDatabaseSerializationSettings : Sage.EstUserAccountControl.Settings.ComCallableWrappers.ILegacySettings
    {
        [DispId(1)]
        string CurrentDatabase
        {
            get;
            set;
        }
    }
}
