/*
 * Declares the ole32 licensed class factory so that managed code can call it through the object
 * NativeMethods.CoGetClassObject returns. Objects are created with or without a license key.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.ELNETIA.EstimatingInterface
{
    /// <summary>
    /// The COM class factory that creates licensed objects (IClassFactory2 of ole32).
    /// </summary>
    [ComImport]
    [Guid("B196B28F-BAB4-101A-B69C-00AA00341D07")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IClassFactory2
    {
        /// <summary>
        /// Members must stay in this order, because in an IUnknown-based ComImport interface the
        /// declaration order fixes each method's vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [In] ref Guid iid);
        void LockServer(int fLock);
        void GetLicInfo(IntPtr licInfo);
        [return: MarshalAs(UnmanagedType.BStr)]
        string RequestLicKey(int dwReserved);
        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateInstanceLic([MarshalAs(UnmanagedType.IUnknown)] object unkOuter, [MarshalAs(UnmanagedType.IUnknown)] object unkReserved, [In] Guid iid, [MarshalAs(UnmanagedType.BStr)] string key);
    }
}
