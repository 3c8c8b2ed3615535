/*
 * Declares the COM contract for asking whether the current user has Windows administrator rights,
 * either as a plain query or as a check with optional notification tied to a registry key and a
 * task name.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Security.ComCallableWrappers
{
    using Sage.Configuration;

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("8AE0EF79-EB98-41f3-BE2D-39A50855E340")]
    public interface IUACSecurity
    {
        [DispId(1)]
        bool DoesHaveWindowsAdminRights();
        [DispId(2)]
        bool CheckWindowsAdminRights(bool notify, EstimatingDataRegistryKey keyValue, string taskName);
    }
}
